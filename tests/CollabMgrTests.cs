/*
 * Runs the collaboration manager form's export and import buttons against the shared store, then
 * checks the files written to a fresh temp folder, the message log and the colour of the status
 * box. Each dialog a button opens is handed to the callback given to Ui.WithAnswers, which picks
 * the first campaign, accepts the folder or presses OK. The form's preset export path is set to
 * the temp folder before any click. A bare new Env() wipes the store without closing the form, so
 * one form can export, lose its store and then import the files back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUARELOR.Basics;
using QUARELOR.CollabMgr;
using Xunit;

namespace Tests
{
    public class CollabMgrTests : IClassFixture<Env>
    {
        readonly Env m_Env;
        public CollabMgrTests(Env env) { m_Env = env; }

        /// <summary>A campaign with a set, two cases, an execution, its report and the report's fix.</summary>
        string[] StoreCampaign()
        {
            string set = m_Env.Store("<TCSet Title=\"Set\"/>");
            string tc1 = m_Env.Store("<TestCase Title=\"TC one\"/>");
            string tc2 = m_Env.Store("<TestCase Title=\"TC two\"/>");
            string ex = m_Env.Store("<TCExec Title=\"Run\" DateTime=\"2026-01-02T10:00\"/>");
            string pr = m_Env.Store("<ProbReport Title=\"Crash\"><RefTCEx RefUID=\"" + ex + "\" Title=\"Run\"/></ProbReport>");
            string fx = m_Env.Store("<Fix Title=\"Patch\"><RefProbRep RefUID=\"" + pr + "\" Title=\"Crash\"/></Fix>");
            string cm = m_Env.Store("<Cmpgn Title=\"Camp\" Appl=\"Billing\" Author=\"tester\" SoftRel=\"1.0\" Status=\"op\"><Desc>d</Desc><TCSList>"
                + "<CmpgnTCSet RefUID=\"" + set + "\" Title=\"Set\" Assignd=\"tester\">"
                + "<RefCTC RefUID=\"" + tc1 + "\" Title=\"TC one\" Assignd=\"tester\"><RefTCExec RefUID=\"" + ex + "\" DateTime=\"2026-01-02T10:00\" ExCode=\"fl\" ExcDur=\"5\"/></RefCTC>"
                + "<RefCTC RefUID=\"" + tc2 + "\" Title=\"TC two\" Assignd=\"tester\"/>"
                + "</CmpgnTCSet></TCSList></Cmpgn>");
            // The campaign comes last at index 6, which the export test reads as uids[6]. Every
            // other UID is linked from the campaign, either directly or through the execution,
            // report and fix references built above.
            return new[] { set, tc1, ex, pr, fx, tc2, cm };
        }

        /// <summary>
        /// The GUID in "N" form has 32 hex digits and no dashes. This gives each call a fresh,
        /// empty folder, so a test that compares the whole folder listing sees only its own files.
        /// </summary>
        static string NewDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "qn-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        [Fact]
        public void ExportWritesEveryLinkedDocumentCampaignLastAndImportStoresThem()
        {
            string[] uids = StoreCampaign();
            string dir = NewDir();
            using (var frm = new frmCollabMgr())
            {
                frm.Show();
                Ui.Get<QNpresets>(frm, "m_Presets").m_ExpPth = dir;
                Ui.WithAnswers(() => Ui.Get<Button>(frm, "butExpCmpg").PerformClick(), f => Ui.PickFirst<frmCmpSel>(f) || Ui.AcceptFolder(f));
                var log = Ui.Get<TextBox>(frm, "txtMsg").Text;
                // One file per document, named by its UID plus ".xml". Both sides are sorted, so
                // the order in which files are written does not matter here.
                Assert.Equal(uids.Select(u => u + ".xml").OrderBy(x => x), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(x => x));
                // Lines holding " (" are taken as one exported document each. There must be seven,
                // and the last must name the campaign, which shows the campaign is written after
                // the documents it links to.
                var exported = log.Split('\n').Where(l => l.Contains(" (")).ToArray();
                Assert.Equal(7, exported.Length);
                Assert.Contains("(Cmpgn " + uids[6] + ")", exported.Last());

                // into an empty store
                new Env();
                // The store was just emptied, so a document found here can only have come back
                // from the files in the folder.
                Ui.WithAnswers(() => Ui.Get<Button>(frm, "butImpDat").PerformClick(), Ui.AcceptFolder);
                foreach (string u in uids)
                {
                    // hasDoc takes its argument by ref, and a foreach variable cannot be passed by
                    // ref, so it is copied first.
                    string uid = u;
                    Assert.True(m_Env.XDB.hasDoc(ref uid), u);
                }
                Assert.Equal(Ui.Get<QNpresets>(frm, "m_Presets").m_ClrStatOK, Ui.Get<TextBox>(frm, "txtStat").BackColor);
            }
        }

        [Fact]
        public void CampaignWithoutSetsExportsItselfAloneAndAMissingSetFails()
        {
            // The store is wiped, so the folder listing below can only hold the campaign.
            new Env(); // only this campaign
            string cm = m_Env.Store("<Cmpgn Title=\"Lonely\" Author=\"tester\"/>");
            string dir = NewDir();
            using (var frm = new frmCollabMgr())
            {
                frm.Show();
                Ui.Get<QNpresets>(frm, "m_Presets").m_ExpPth = dir;
                Ui.WithAnswers(() => Ui.Get<Button>(frm, "butExpCmpg").PerformClick(), f => Ui.PickFirst<frmCmpSel>(f) || Ui.AcceptFolder(f));
                Assert.Equal(new[] { cm + ".xml" }, Directory.GetFiles(dir).Select(Path.GetFileName));

                // a linked set missing from the store fails the export
                new Env();
                m_Env.Store("<Cmpgn Title=\"Missing set\" Author=\"tester\"><TCSList><CmpgnTCSet RefUID=\"424299\" Title=\"Gone\"/></TCSList></Cmpgn>");
                // The extra Press of "OK" answers the message shown when the export fails.
                Ui.WithAnswers(() => Ui.Get<Button>(frm, "butExpCmpg").PerformClick(), f => Ui.PickFirst<frmCmpSel>(f) || Ui.AcceptFolder(f) || Ui.Press(f, "OK"));
                Assert.Equal(Ui.Get<QNpresets>(frm, "m_Presets").m_ClrStatErr, Ui.Get<TextBox>(frm, "txtStat").BackColor);
            }
        }

        [Fact]
        public void FailingFileStopsTheImportWithAnError()
        {
            string dir = NewDir();
            // "bad.xml" sorts before the "good" names and carries a UID that is not a number. If
            // the files are read in name order, the failure comes before any good file.
            File.WriteAllText(Path.Combine(dir, "bad.xml"), "<TCSet UID=\"notanumber\" Title=\"bad\"/>");
            for (int i = 0; i < 4; i++)
                File.WriteAllText(Path.Combine(dir, "good" + i + ".xml"), "<TCSet UID=\"42424" + i + "\" Title=\"good\"/>");
            using (var frm = new frmCollabMgr())
            {
                frm.Show();
                Ui.Get<QNpresets>(frm, "m_Presets").m_ExpPth = dir;
                Ui.WithAnswers(() => Ui.Get<Button>(frm, "butImpDat").PerformClick(), f => Ui.AcceptFolder(f) || Ui.Press(f, "OK"));
                string log = Ui.Get<TextBox>(frm, "txtMsg").Text;
                // The last "Importing" line must name the bad file, so the import stopped there
                // instead of going on to the four good files.
                string lastImport = log.Split('\n').Last(l => l.StartsWith("Importing '"));
                Assert.Contains("bad.xml", lastImport);
                Assert.Equal(Ui.Get<QNpresets>(frm, "m_Presets").m_ClrStatErr, Ui.Get<TextBox>(frm, "txtStat").BackColor);
            }
        }
    }
}
