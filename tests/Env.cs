/*
 * Builds the start-up objects the programs use: tools, presets read from the working directory,
 * the RGSQL2 connection and the XMLDB store. Each construction empties the tables behind the
 * store, so a bare new Env() in a test wipes the shared store. Store imports a document given as
 * text and returns its UID. AddUsers writes role rows straight into UserRoles.
 */
using System;
using System.Xml;
using QUARELOR.Basics;
using RG.Basics;
using RG.SQL;
using RG.XMLDB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The programs' own start-up: presets from the working directory, RGSQL2, XMLDB; the
    /// store is emptied for each test class.</summary>
    public class Env
    {
        public QNTools Tools;
        public QNpresets Presets;
        public RGSQL2 DB;
        public XMLDB XDB;

        public Env()
        {
            Tools = new QNTools();
            Presets = new QNpresets(Tools);
            Assert.True(Presets.isOK(), Presets.getRsltLastMsg());
            DB = new RGSQL2(Presets.m_DBloc, Presets.m_DBname, Presets.m_DBuser, Presets.m_DBpw);
            Assert.True(DB.isOK(), DB.getRsltLastMsg());
            // These are the tables emptied; UserRoles is among them, so users added by AddUsers
            // last only until the next Env.
            foreach (string t in new[] { "Node", "Attrib", "NodeVal", "XMLFile", "FileData", "UserRoles" })
            {
                string q = "DELETE FROM " + t;
                Assert.True(DB.execNoData2(ref q).isOK());
            }
            XDB = new XMLDB(DB, Presets.m_UIDsrvLoc);
        }

        /// <summary>Stores a document given as text and returns its root UID.</summary>
        public string Store(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            RsltString r = XDB.importXML(ref doc);
            // A failed import stops the test, with the result's added messages joined into the
            // assertion message.
            Assert.True(r.isOK(), string.Join(" | ", r.getRsltAddInfo().ToArray()));
            return r.theString;
        }

        /// <summary>Gives users roles ("name:role" each), as an administrator would.</summary>
        public void AddUsers(params string[] p_NameRoles)
        {
            string cs = "server=" + Presets.m_DBloc + ";uid=" + Presets.m_DBuser + ";pwd=" + Presets.m_DBpw + ";database=" + Presets.m_DBname + ";";
            using (var con = new MySql.Data.MySqlClient.MySqlConnection(cs))
            {
                con.Open();
                foreach (string nr in p_NameRoles)
                {
                    // Each "name:role" pair is split at the colon and sent as command parameters.
                    var cmd = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO UserRoles (Name, Role) VALUES (@n, @r)", con);
                    cmd.Parameters.AddWithValue("@n", nr.Split(':')[0]);
                    cmd.Parameters.AddWithValue("@r", nr.Split(':')[1]);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
