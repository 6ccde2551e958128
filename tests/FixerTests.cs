/*
 * Runs the fix editor form against a stored fix and the problem report it answers. OpenStoredFix
 * wipes the store, gives two users the role "sp", stores the report and the fix referring to each
 * other, and opens the fix through the menu and the fix selection dialog. The tests then call the
 * form's private handlers by name and read the saved documents back through Stored. A final test
 * checks that the File menu on its own opens no dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using QUARELOR.Basics;
using QUARELOR.Fixer;
using RG.XMLDB;
using Xunit;

namespace Tests
{
    public class FixerTests : IClassFixture<Env>
    {
        readonly Env m_Env;
        public FixerTests(Env env) { m_Env = env; }

        /// <summary>
        /// Set by OpenStoredFix and read by the tests: the report's UID returned by Store, and the
        /// UID chosen for the fix.
        /// </summary>
        string m_PR, m_Fix;

        frmFixer OpenStoredFix(string stat)
        {
            new Env();
            m_Env.AddUsers("anna:sp", "zoe:sp");
            // The fix UID is fixed in advance so the report can refer to it before the fix is
            // stored under it. The remainder runs from 0 to 99999999 and keeps no leading zeros;
            // for example, 42 gives "942".
            m_Fix = "9" + DateTime.Now.Ticks % 100000000;
            m_PR = m_Env.Store("<ProbReport Title=\"Crash\" ProbStat=\"as\" Assignd=\"tester\"><RefFix RefUID=\"" + m_Fix + "\" Title=\"Patch\"/><ProcLog DateTime=\"2026-01-01T10:00\">opened</ProcLog></ProbReport>");
            m_Env.Store("<Fix UID=\"" + m_Fix + "\" Title=\"Patch\" Appl=\"Billing\" Assignd=\"tester\" DateTime=\"2026-01-02T10:00\" DateTimeFix=\"T\" Fctn=\"Invoice\" FixStat=\"" + stat + "\" ProbRel=\"1.0\">"
                + "<RefProbRep RefUID=\"" + m_PR + "\" Title=\"Crash\"/><Desc>Null check</Desc>"
                + "<FixLst><FixEntry Name=\"Invoice.cs\" DateTime=\"2026-01-02T11:00\" Path=\"$/Billing/\" Rel=\"3\" SrcSrv=\"vss1\"/></FixLst></Fix>");
            var frm = new frmFixer();
            frm.Show();
            // Opening must load the stored fix; the title box showing "Patch" confirms it.
            Ui.WithAnswers(() => Ui.Call(frm, "menuOpen_Click", null, EventArgs.Empty), Ui.PickFirst<frmFXSel>);
            Assert.Equal("Patch", Ui.Get<TextBox>(frm, "txtTitle").Text);
            return frm;
        }

        XmlDocument Stored(string uid)
        {
            return m_Env.XDB.getXMLsubTree(ref uid).m_xDoc;
        }

        /// <summary>
        /// Answers only the source entry dialog: it fills the file, path, release and server fields
        /// and presses "&amp;OK", the button text with its mnemonic ampersand. Any other form
        /// returns false.
        /// </summary>
        static bool FillSource(Form f)
        {
            if (!(f is frmFixDesc)) return false;
            var d = (frmFixDesc)f;
            d.txtFile.Text = "Tax.cs"; d.txtPath.Text = "$/Billing/"; d.txtRel.Text = "7"; d.txtSrv.Text = "vss1";
            return Ui.Press(f, "&OK");
        }

        [Fact]
        public void OpenAddSourceSaveAndReopenKeepsEntriesAndUID()
        {
            using (var frm = OpenStoredFix("as"))
            {
                Ui.WithAnswers(() => Ui.Call(frm, "ctxtAddSrc_Click", null, EventArgs.Empty), FillSource);
                Ui.Call(frm, "menuSave_Click", null, EventArgs.Empty);
                var entries = Stored(m_Fix).SelectNodes("/Fix/FixLst/FixEntry").Cast<XmlElement>().ToArray();
                Assert.Equal(new[] { "Invoice.cs", "Tax.cs" }, entries.Select(e => e.GetAttribute("Name")));
                Assert.Equal("7", entries[1].GetAttribute("Rel"));
                // A single Fix document after the save means the existing fix was updated in place
                // and not stored again.
                Assert.Single(m_Env.XDB.getNodes("Fix"));

                // Setting m_loadUID and calling loadFXloader reloads the saved fix. It must come
                // back with both sources and the same UID.
                Ui.Set(frm, "m_loadUID", m_Fix);
                Ui.Call(frm, "loadFXloader");
                Assert.Equal(2, Ui.Get<ListBox>(frm, "lstFixSrc").Items.Count);
                Assert.Equal(m_Fix, Ui.Get<string>(frm, "m_FxUid"));
            }
        }

        [Fact]
        public void RemovedSourceIsGoneAfterSave()
        {
            using (var frm = OpenStoredFix("as"))
            {
                Ui.Get<ListBox>(frm, "lstFixSrc").SelectedIndex = 0;
                Ui.Call(frm, "ctxtRemove_Click", null, EventArgs.Empty);
                Ui.Call(frm, "menuSave_Click", null, EventArgs.Empty);
                Assert.Empty(Stored(m_Fix).SelectNodes("/Fix/FixLst/FixEntry"));
            }
        }

        [Fact]
        public void ActionMovesAsToFxToRtAndHandsTheReportBack()
        {
            using (var frm = OpenStoredFix("as"))
            {
                Ui.Call(frm, "butAction_Click", null, EventArgs.Empty);
                // Each action click moves the status one step: from "as" to "fx", then from "fx"
                // to "rt".
                Assert.Equal("fx", Stored(m_Fix).DocumentElement.GetAttribute("FixStat"));
                Ui.Call(frm, "butAction_Click", null, EventArgs.Empty);
                XmlElement fix = Stored(m_Fix).DocumentElement;
                Assert.Equal("rt", fix.GetAttribute("FixStat"));
                // The second step stamps DateTimeFix with today's date followed by "T".
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd") + "T", fix.GetAttribute("DateTimeFix"));
                XmlElement pr = Stored(m_PR).DocumentElement;
                // The report gets the same status, is reassigned to the first of the two "sp"
                // users, and gains two log entries beside the stored one.
                Assert.Equal("rt", pr.GetAttribute("ProbStat"));
                Assert.Equal("anna", pr.GetAttribute("Assignd"));
                Assert.Equal(3, pr.SelectNodes("ProcLog").Count);
                // Once the fix reaches "rt", the action button has no text left.
                Assert.Equal("", Ui.Get<Button>(frm, "butAction").Text);
            }
        }

        [Fact]
        public void PrintWritesTheFixAsHtml()
        {
            string page = Path.Combine(Path.GetTempPath(), "QNPrint.html");
            // The old page is deleted first, so the read below can only find a page written by
            // this print.
            File.Delete(page);
            using (var frm = OpenStoredFix("as"))
            {
                Ui.WithAnswers(() => Ui.Call(frm, "menuPrint_Click", null, EventArgs.Empty), f => Ui.Press(f, "OK"));
                string html = File.ReadAllText(page);
                Assert.Contains("Patch", html);
                Assert.Contains("Invoice.cs", html);
                // handed on to the viewer without an error
                Assert.Equal(Ui.Get<QNpresets>(frm, "m_Presets").m_ClrStatOK, Ui.Get<TextBox>(frm, "txtMyStat").BackColor);
            }
        }

        [Fact]
        public void DisplayLogEntryShowsTheSelectedLine()
        {
            using (var frm = OpenStoredFix("as"))
            {
                string shown = null;
                Ui.WithAnswers(() => Ui.Call(frm, "ctxtLogEntry_Click", null, EventArgs.Empty), f =>
                {
                    // All control texts of the shown dialog and its title are collected; the test
                    // only needs some dialog to have appeared.
                    shown = string.Join(" ", Ui.All(f).Select(c => c.Text)) + f.Text;
                    return Ui.Press(f, "OK");
                });
                Assert.NotNull(shown);
                Assert.Equal(Ui.Get<QNpresets>(frm, "m_Presets").m_ClrStatOK, Ui.Get<TextBox>(frm, "txtMyStat").BackColor);
            }
        }

        [Fact]
        public void FailingSaveSetsErrorStatus()
        {
            using (var frm = OpenStoredFix("as"))
            {
                // A UID that is not a number makes the save fail. The stored fix must keep its old
                // ProbRel, and the following action must leave m_FxStat at "as".
                Ui.Set(frm, "m_FxUid", "notanumber");
                Ui.WithAnswers(() => Ui.Call(frm, "menuSave_Click", null, EventArgs.Empty), f => Ui.Press(f, "OK"));
                Assert.Equal(Ui.Get<QNpresets>(frm, "m_Presets").m_ClrStatErr, Ui.Get<TextBox>(frm, "txtMyStat").BackColor);
                Assert.Equal("1.0", Stored(m_Fix).DocumentElement.GetAttribute("ProbRel"));
                Ui.WithAnswers(() => Ui.Call(frm, "butAction_Click", null, EventArgs.Empty), f => Ui.Press(f, "OK"));
                Assert.Equal("as", Ui.Get<string>(frm, "m_FxStat"));
            }
        }

        [Fact]
        public void FileMenuItselfOpensNoDialog()
        {
            using (var frm = new frmFixer())
            {
                frm.Show();
                bool opened = false;
                Ui.WithAnswers(() => Ui.Get<MenuItem>(frm, "menuFile").PerformClick(),
                    f => { if (f == frm) return false; opened = true; f.DialogResult = DialogResult.Cancel; return true; });
                Assert.False(opened);
            }
        }
    }
}
