/*
 * Holds two public flags that code in the same assembly can read or set directly.
 */
using RG.XMLDB;
using QUARELOR.DataMiner;
using RG.Basics;
using System.Windows.Forms;

namespace Campaigns
{
    internal class TCSInfo
    {
        public bool m_isErr;
        public bool m_isAllEx;

        public TCSInfo()
        {
            m_isErr = false;
            // Starts true, unlike the error flag.
            m_isAllEx = true;
        }
    }
}
