/*
 * Runs the problem report form and the source selection dialogs. Opening a stored report through
 * its selection dialog must fill the form's text boxes. The fix button opens a source tree dialog
 * and, for each chosen file, a version dialog. The source tree dialog is also tested alone,
 * reading the source database named by the presets' m_VSSDBIniPath and rejecting a path that does
 * not exist.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QUARELOR.Basics;
using QUARELOR.ProbTrk;
using Xunit;

namespace Tests
{
    public class ProbTrkTests : IClassFixture<Env>
    {
        readonly Env m_Env;
        public ProbTrkTests(Env env) { m_Env = env; }

        [Fact]
        public void OpenedReportShowsItsValues()
        {
            new Env();
            // The title "&amp;" is decoded by XML parsing. The DateTime is split between the date
            // and time boxes, and the test case box shows the title from the RefTCEx reference.
            m_Env.Store("<ProbReport Title=\"Crash &amp; burn\" Appl=\"Billing\" Assignd=\"tester\" Author=\"tester\" DateTime=\"2026-12-01T09:30\" Fctn=\"Invoice\" ProbCode=\"A\" ProbStat=\"op\" PVCSNum=\"17\" SoftRel=\"1.0\">"
                + "<Desc>Saving crashes.</Desc><RefTCEx RefUID=\"5\" Title=\"Run 1\"/><SysConfigRef>Standard</SysConfigRef></ProbReport>");
            using (var frm = new frmProbRep())
            {
                frm.Show();
                Ui.WithAnswers(() => Ui.Call(frm, "menuOpenPR_Click", null, EventArgs.Empty), Ui.PickFirst<frmPRSel>);
                Assert.Equal("Crash & burn", Ui.Get<TextBox>(frm, "txtProbTitle").Text);
                Assert.Equal("2026-12-01", Ui.Get<TextBox>(frm, "txtDate").Text);
                Assert.Equal("09:30", Ui.Get<TextBox>(frm, "txtTime").Text);
                Assert.Equal("Saving crashes.", Ui.Get<TextBox>(frm, "txtDesc").Text);
                Assert.Equal("Run 1", Ui.Get<TextBox>(frm, "txtTC").Text);
                Assert.Equal("Standard", Ui.Get<TextBox>(frm, "txtSysConfig").Text);
                Assert.Equal("17", Ui.Get<TextBox>(frm, "txtPVCSNum").Text);
            }
        }

        /// <summary>Answers frmVSSSel: chooses version <paramref name="ver"/> of each file, then Select.</summary>
        static Func<Form, bool> ChooseFixes(string[] files, int ver)
        {
            // next is shared by every call of the returned callback. Each time the tree dialog
            // comes up, it takes the next file; once all files are used it presses Select, or
            // Cancel when no files were given.
            int next = 0;
            return f =>
            {
                if (f is frmVSSVerSel)
                {
                    // Version dialogs are answered the same way every time, by choosing row ver.
                    Ui.Get<ListBox>(f, "lstVerLst").SelectedIndex = ver;
                    Ui.Get<Button>(f, "butSelect").PerformClick();
                    return true;
                }
                if (!(f is frmVSSSel)) return false;
                if (next == files.Length)
                {
                    Ui.Get<Button>(f, files.Length == 0 ? "butCancel" : "butSelect").PerformClick();
                    return true;
                }
                TreeView tree = Ui.Get<TreeView>(f, "treeView");
                // A path such as "Billing/Invoice.cs" is walked one name per level below the root
                // node. First throws if a name is missing.
                string[] path = files[next++].Split('/');
                TreeNode node = tree.Nodes[0];
                foreach (string p in path) node = node.Nodes.Cast<TreeNode>().First(n => n.Text == p);
                tree.SelectedNode = node;
                // posted, so that the version dialog it opens is answered by a later tick
                f.BeginInvoke(new Action(() => Ui.Call(f, "menuSel_Click", null, EventArgs.Empty)));
                return true;
            };
        }

        [Fact]
        public void SelectedFixesAreListedAndCancelKeepsTheList()
        {
            using (var frm = new frmProbRep())
            {
                frm.Show();
                TextBox fixes = Ui.Get<TextBox>(frm, "txtFixLst");
                Ui.WithAnswers(() => Ui.Call(frm, "butFix_Click", null, EventArgs.Empty), ChooseFixes(new[] { "Billing/Invoice.cs", "Portal/Login.cs" }, 0));
                // Each listed fix joins path, file name, version and date with " - ". Blank lines
                // are ignored.
                Assert.Equal(new[] { "$/Billing/ - Invoice.cs - 3 - 2026-12-02", "$/Portal/ - Login.cs - 1 - 2026-09-12" },
                    fixes.Lines.Where(l => l != ""));
                string before = fixes.Text;
                // With no files, the tree dialog is cancelled and the list must stay exactly as it
                // was.
                Ui.WithAnswers(() => Ui.Call(frm, "butFix_Click", null, EventArgs.Empty), ChooseFixes(new string[0], 0));
                Assert.Equal(before, fixes.Text);
            }
        }

        [Fact]
        public void VersionDialogRowBecomesTheResultRow()
        {
            var m_Presets = new QNpresets(new QNTools());
            using (var dial = new frmVSSSel(m_Presets.m_VSSDBIniPath, "tester"))
            {
                Assert.Equal(new[] { "Billing", "Portal" }, dial.Controls.OfType<TreeView>().Single().Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Ui.WithAnswers(() =>
                {
                    TreeView tree = Ui.Get<TreeView>(dial, "treeView");
                    // This picks the second file under the root's first folder, "Billing".
                    tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[1];
                    Ui.Call(dial, "menuSel_Click", null, EventArgs.Empty);
                }, f =>
                {
                    if (!(f is frmVSSVerSel)) return false;
                    Ui.Get<ListBox>(f, "lstVerLst").SelectedIndex = 1;
                    // The select button is pressed by its own text, so the answer does not depend
                    // on its label.
                    return Ui.Press(f, Ui.Get<Button>(f, "butSelect").Text);
                });
                // The chosen version row becomes one string array in m_RsltLst: path, file,
                // version, date, time and user.
                Assert.Equal(new[] { "$/Billing/", "Tax.cs", "1", "2026-10-05", "08:00", "anna" }, (string[])dial.m_RsltLst[0]);
                Assert.True(Ui.Get<Button>(dial, "butSelect").Enabled);
            }
            // An ini path that does not exist leaves the dialog in a failed state and does not
            // throw.
            using (var bad = new frmVSSSel("nowhere/srcsafe.ini", "tester"))
                Assert.True(bad.notOK());
        }
    }
}
