/*
 * Exercises the XML database layer through the shared fixture. The tests store documents and read
 * them back, query nodes by element type and attribute, walk up to the top or typed ancestor node,
 * and cover empty lookups and refused input. They also check file records and binary storage,
 * attribute updates, the user list by role, reading presets, parsing definition lists and drawing
 * UIDs. Most tests call Env.Store, which returns the new document's UID, and then query through
 * m_Env.XDB.
 */
using System.IO;
using System.Linq;
using QUARELOR.Basics;
using RG.Basics;
using RG.UniqueID;
using RG.XMLDB;
using Xunit;

namespace Tests
{
    public class XMLDBTests : IClassFixture<Env>
    {
        readonly Env m_Env;
        public XMLDBTests(Env env) { m_Env = env; }

        [Fact]
        public void StoredDocumentReadsBackWithAttributesTextAndOrder()
        {
            // The escaped ampersand must read back decoded, the returned UID must be written onto
            // the root as its UID attribute, and the three RefTC children must keep their stored
            // order.
            string uid = m_Env.Store("<TCSet Title=\"Set &amp; one\"><Desc>text</Desc><TCCol><RefTC RefUID=\"1\"/><RefTC RefUID=\"2\"/><RefTC RefUID=\"3\"/></TCCol></TCSet>");
            XMLDBNode n = m_Env.XDB.getXMLsubTree(ref uid);
            Assert.True(n.isOK());
            Assert.Equal("Set & one", n.m_xDoc.DocumentElement.GetAttribute("Title"));
            Assert.Equal(uid, n.m_xDoc.DocumentElement.GetAttribute("UID"));
            Assert.Equal("text", n.m_xDoc.SelectSingleNode("/TCSet/Desc").InnerText);
            var refs = n.m_xDoc.SelectNodes("//RefTC").Cast<System.Xml.XmlElement>().Select(e => e.GetAttribute("RefUID"));
            Assert.Equal(new[] { "1", "2", "3" }, refs);
        }

        [Fact]
        public void NodesByTypeAndAttributeAndTheirTopNodes()
        {
            string pr = m_Env.Store("<ProbReport Title=\"a\"><RefTCEx RefUID=\"77\" Title=\"x\"/></ProbReport>");
            m_Env.Store("<Fix Title=\"b\"><RefProbRep RefUID=\"77\" Title=\"x\"/></Fix>");
            // Each element type occurs once in this class's data, so the two counts add up to 2.
            Assert.Equal(2, m_Env.XDB.getNodes("RefTCEx").Count + m_Env.XDB.getNodes("RefProbRep").Count);
            // Each row of the array is a name/value pair that a matching node must carry.
            var attrs = new Rslt2DArray(2);
            attrs.Add(new[] { "RefUID", "77" });
            SetList found = m_Env.XDB.getNodesByAttr("RefTCEx", attrs);
            Assert.Single(found);
            SetList tops = m_Env.XDB.getTopNodesByAttr("ProbReport", "RefTCEx", attrs);
            Assert.Equal(new[] { pr }, tops.ToArray());
            // A typed lookup fails when no ancestor has that type: this RefTCEx sits under a
            // ProbReport, not under a Fix. Without a type, the lookup returns the document root.
            Assert.True(m_Env.XDB.getTopNode("Fix", found[0]).notOK());
            Assert.Equal(pr, m_Env.XDB.getTopNode(found[0]).theString);
        }

        [Fact]
        public void TopNodeOfATypeBelowTheRootAndTopNodesSkipOtherDocuments()
        {
            m_Env.Store("<Cmpgn><TCSList><CmpgnTCSet RefUID=\"5\"><RefCTC RefUID=\"6\"/></CmpgnTCSet></TCSList></Cmpgn>");
            var set = new Rslt2DArray(2);
            set.Add(new[] { "RefUID", "5" });
            var ctc = new Rslt2DArray(2);
            ctc.Add(new[] { "RefUID", "6" });
            string setUid = m_Env.XDB.getNodesByAttr("CmpgnTCSet", set)[0];
            // The typed lookup stops at the nearest CmpgnTCSet ancestor rather than climbing to
            // the Cmpgn root.
            Assert.Equal(setUid, m_Env.XDB.getTopNode("CmpgnTCSet", m_Env.XDB.getNodesByAttr("RefCTC", ctc)[0]).theString);

            string tc = m_Env.Store("<TestCase Title=\"n\"><RefTC RefUID=\"9\"/></TestCase>");
            m_Env.Store("<TCSet><TCCol><RefTC RefUID=\"9\"/></TCCol></TCSet>");
            var next = new Rslt2DArray(2);
            next.Add(new[] { "RefUID", "9" });
            // RefUID 9 occurs under both a TestCase and a TCSet. Only the TestCase is returned
            // because the top type filters the result.
            SetList tops = m_Env.XDB.getTopNodesByAttr("TestCase", "RefTC", next);
            Assert.Equal(new[] { tc }, tops.ToArray());
            Assert.False(tops.notOKorEmpty());
        }

        [Fact]
        public void MissingNameOrValueIsEmptyAndMixedContentIsRefused()
        {
            string uid = m_Env.Store("<Fix><Desc/></Fix>");
            string desc = m_Env.XDB.getUIDLstByParent("Desc", uid)[0];
            Assert.Equal(RsltStatVal.isEmpty, m_Env.XDB.getNodeVal(ref desc).getRsltStatVal());
            // Both an element with no content and a UID with no stored node give isEmpty rather
            // than an error.
            Assert.Equal(RsltStatVal.isEmpty, m_Env.XDB.getNodeName("424242").getRsltStatVal());
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<Fix><Desc>text <b>bold</b></Desc></Fix>");
            // Desc mixes text with a child element, and the import reports notOK instead of
            // storing it.
            Assert.True(m_Env.XDB.importXML(ref doc).notOK());
        }

        [Fact]
        public void DeletedDocumentTakesItsFileRecord()
        {
            File.WriteAllText("doc.xml", "<Fix Title=\"t\"><Desc>d</Desc></Fix>");
            string uid = m_Env.XDB.importXMLFile("doc.xml").theString;
            // Importing from a file records one row of file information for the new document, and
            // deleting the document removes that row.
            Assert.Equal(1, m_Env.XDB.getFileInfo(uid).getRowNum());
            Assert.True(m_Env.XDB.deleteXML(ref uid).isOK());
            Assert.Equal(0, m_Env.XDB.getFileInfo(uid).getRowNum());
        }

        [Fact]
        public void FailedBlobReadLeavesTheConnectionUsable()
        {
            // The FileData row has a NULL Size and points at node 1. Reading it must fail, and the
            // later query on node 1 shows the connection still answers.
            string q = "INSERT INTO FileData (UID, UIDpNode, Name, Size) VALUES (9901, 1, 'n', NULL)";
            Assert.True(m_Env.DB.execNoData2(ref q).isOK());
            string dst = Path.GetFullPath("blob.null");
            Assert.True(m_Env.XDB.retrieveFile("9901", ref dst).notOK());
            Assert.True(m_Env.XDB.getFileInfo("1").isOK());
        }

        [Fact]
        public void SetAttrValChangesStoredValue()
        {
            string uid = m_Env.Store("<Fix FixStat=\"as\"/>");
            Assert.True(m_Env.XDB.setAttrVal(uid, "FixStat", "fx").isOK());
            Assert.Equal("fx", m_Env.XDB.getAttrVal(uid, "FixStat").theString);
        }

        [Fact]
        public void SavedFileComesBackByteForByte()
        {
            string src = Path.GetFullPath("blob.bin"), dst = Path.GetFullPath("blob.out");
            byte[] data = { 0, 1, 2, 255, 10, 13 };
            File.WriteAllBytes(src, data);
            string parent = m_Env.Store("<Doc/>");
            // saveFile attaches the file under the stored Doc node and returns the new file
            // record's UID, which retrieveFile then writes to dst.
            RsltString saved = m_Env.XDB.saveFile("", ref parent, ref src);
            Assert.True(saved.isOK());
            Assert.True(m_Env.XDB.retrieveFile(saved.theString, ref dst).isOK());
            Assert.Equal(data, File.ReadAllBytes(dst));
        }

        [Fact]
        public void UserListByRolesHonoursMaximum()
        {
            // Each entry is "name:role". dora's role is not among those asked for, and the
            // remaining three come back sorted by name.
            m_Env.AddUsers("carl:sp", "anna:dev", "bert:sp", "dora:tst");
            var srv = new QNDBSrvc(m_Env.DB);
            RsltTable all = srv.getUserLst(new[] { "sp", "dev" });
            Assert.Equal(new[] { "anna", "bert", "carl" }, Enumerable.Range(0, all.getRowNum()).Select(i => (string)all.getCell(0, i)));
            // The second argument caps the row count, so 2 of the 3 matching users are returned.
            Assert.Equal(2, srv.getUserLst(new[] { "sp", "dev" }, 2).getRowNum());
        }

        [Fact]
        public void PresetsReadConfigAndTheStandInGrantsNoLicence()
        {
            // These values come from the configuration the fixture loaded. m_LicCount is expected
            // to be 0.
            Assert.Equal("tester", m_Env.Presets.m_Author);
            Assert.Contains(m_Env.Presets.m_FixStatLst.Cast<DatLstEntry>(), e => e.val == "rt");
            Assert.Equal(0, m_Env.Presets.m_LicCount);
        }

        [Fact]
        public void MalformedDefinitionsAreReportedNotThrown()
        {
            string cwd = Directory.GetCurrentDirectory(), dir = Path.Combine(cwd, "badcfg");
            Directory.CreateDirectory(dir);
            // The config files are copied into a scratch folder, so breaking them there leaves the
            // originals in the working directory untouched.
            foreach (string f in new[] { "QNConfig.xml", "QNDefs.xml", "QNProjDat.xml" })
                File.Copy(f, Path.Combine(dir, f), true);
            try
            {
                Directory.SetCurrentDirectory(dir);
                foreach (string f in new[] { "QNDefs.xml", "QNProjDat.xml" })
                {
                    // Only one file is broken at a time and it is restored before the next, so
                    // each notOK is caused by that file alone. The finally block restores the
                    // working directory, because other tests read files relative to it.
                    File.WriteAllText(f, "<Broken>");
                    Assert.True(new QNpresets(m_Env.Tools).notOK());
                    File.Copy(Path.Combine(cwd, f), f, true);
                }
            }
            finally { Directory.SetCurrentDirectory(cwd); }

            var doc = new RsltXMLDoc();
            doc.m_xDoc.LoadXml("<L><Def><Lbl>a</Lbl><Val>1</Val></Def><Def><Lbl>b</Lbl></Def></L>");
            // The second Def has no Val. The list reports notOK but still keeps the one complete
            // entry.
            DataLst lst = m_Env.Tools.getXDefLst(ref doc, "/L/Def");
            Assert.True(lst.notOK());
            Assert.Single(lst);
            var combo = new System.Windows.Forms.ComboBox();
            DataLst one = new DataLst();
            one.Add(new DatLstEntry("a", "1"));
            m_Env.Tools.fillUpCombo(ref combo, ref one, 0);
            // Removing by value "1" takes out the single entry that fillUpCombo added, which
            // leaves the combo empty.
            m_Env.Tools.remByDataLstVal(ref combo, ref one, "1");
            Assert.Equal(0, combo.Items.Count);
        }

        [Fact]
        public void UIDsAreDistinctDigits()
        {
            var c = new UIDClient(m_Env.Presets.m_UIDsrvLoc);
            Assert.True(c.isOK());
            string a = c.getUID().theString, b = c.getUID().theString;
            // A UID is all digits with no leading zero, and two consecutive calls must return
            // different values.
            Assert.Matches("^[1-9][0-9]+$", a);
            Assert.NotEqual(a, b);
        }
    }
}
