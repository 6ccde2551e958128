using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.Collections;
using System.IO;
using System.Text;

using RG.Basics;
using RG.SQL;
using System.Diagnostics;

namespace QUARELOR.Basics
{
    /// <summary>
    /// Service for Basic GUI-Tasks
    /// </summary>
    public class QNGUIservice
    {
        private QNphrase m_QNphrase;

        #region constructor
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_QNphrase"></param>
        public QNGUIservice(QNphrase p_QNphrase)
        {
            m_QNphrase = p_QNphrase;
        } // end constructor
        #endregion constructor

        /// <summary>
        /// Displays Exception in Message Box
        /// </summary>
        /// <param name="p_Excp">Exception</param>
        public void dispExcp(Exception p_Excp)
        {
            // The text window is modal and topmost so the exception stays in front of the calling
            // dialogs.
            frmTxtWin wTxtWin = new frmTxtWin(false);
            wTxtWin.Text = m_QNphrase.lblException;
            wTxtWin.addLine("");
            wTxtWin.addLine(
                "Exception '"
                    + p_Excp.GetType().ToString()
                    + "'");
            // TargetSite can be null, for example for an exception that was never thrown;
            // concatenation then leaves the quotes empty.
            wTxtWin.addLine(
                "  at '"
                    + p_Excp.TargetSite
                    + "':");
            wTxtWin.addLine(
                "'"
                    + p_Excp.Message
                    + "'");
            wTxtWin.addLine(
                "Stack: ");
            // StackTrace is null for an exception that was never thrown; the line is then added as
            // null.
            wTxtWin.addLine(
                p_Excp.StackTrace);
            
            wTxtWin.TopMost = true;
            wTxtWin.ShowDialog();
            wTxtWin.Dispose();
        } // end dispExcp

    
        /// <summary>
        /// Displays Error Messages in Message Box
        /// </summary>
        /// <param name="p_Res">Error Result</param>
        public void dispError(IRslt p_Res)
        {
            int i, n;
            ArrayList wStrLst;
            frmTxtWin wTxtWin = new frmTxtWin(false);
            wTxtWin.Text = m_QNphrase.lblErr;
            wTxtWin.addLine("");
            wTxtWin.addLine(
                m_QNphrase.lblErr
                    + ": ");
            // Every additional info entry is cast to string, so a non-string entry in the list
            // throws InvalidCastException here.
            wStrLst = p_Res.getRsltAddInfo();
            n = wStrLst.Count;
            for (i = 0; i < n; i++)
            {
                wTxtWin.addLine(
                    (string)wStrLst[i]);
            } // end for i

            wTxtWin.addLine(
                m_QNphrase.lblStatus
                    + ": "
                    + p_Res.getRsltStatVal());
            wTxtWin.TopMost = true;
            wTxtWin.ShowDialog();
            wTxtWin.Dispose();
        } // end dispError

        /// <summary>
        /// Prints XML-Document
        /// </summary>
        /// <param name="p_XDoc">XML - Document</param>
        /// <param name="p_XSLTFileName">File name of XSLT - file</param>
        /// <param name="p_Title">Document title</param>
        /// <returns>Result Status</returns>
        public Rslt printXDoc(XmlDocument p_XDoc, ref string p_XSLTFileName, ref string p_Title)
        {
            // Starts as success; only an exception in loading, transforming or printing turns it
            // into an error.
            Rslt wRetVal = new Rslt(true);
            try
            {
                byte[] wBuffer;
                string wOut, wTitle;

                wTitle = p_Title;
                XslTransform wXL = new XslTransform();

                // Any load or transform failure is caught below and returned in the result rather
                // than thrown to the caller.
                wXL.Load(p_XSLTFileName);
                MemoryStream wStrm = new MemoryStream();
                // A null resolver stops the stylesheet from pulling in external documents during
                // the transform.
                wXL.Transform(p_XDoc, null, wStrm, null);
                wBuffer = wStrm.ToArray();
                // The output bytes are read as UTF-8, which assumes the stylesheet writes UTF-8.
                wOut = Encoding.UTF8.GetString(wBuffer);

                wRetVal = printHtml(ref wTitle, ref wOut);

            } // end try 
            catch (Exception exc)
            {
                wRetVal.setRsltByExcp(exc);
            } // end catch
            return wRetVal;
        } // end printXDoc

        /// <summary>
        /// Prints out HTML - Document
        /// </summary>
        /// <param name="p_Title">Document title</param>
        /// <param name="p_Cont">HTML - Content</param>
        /// <returns>Result Status</returns>
        private Rslt printHtml(ref string p_Title, ref string p_Cont)
        {
            // The page goes to a file that QNTools.openFile hands on to be printed; failures are
            // caught by printXDoc. The content brings its own byte-order mark.
            Rslt retVal = new Rslt(true);
            string wFile = Path.Combine(Path.GetTempPath(), "QNPrint.html");
            File.WriteAllText(wFile, p_Cont);
            new QNTools().openFile(wFile, "print");
            return retVal;
        } // end printHtml

        /// <summary>
        /// Prints out HTML - Document
        /// </summary>
        /// <param name="p_Str">HTML - Content</param>
        /// <returns>Result Status</returns>
        private Rslt printHtml(TextWriter p_Str)
        {
            Rslt retVal = new Rslt(true);
            return retVal;
        } // end printHtml

    } // end class QNGUIservice


} // end namespace QN.Basics
