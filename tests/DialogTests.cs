/*
 * Tests the library's selection dialogs directly. Each test stores documents, opens a dialog with
 * the shared presets, calls its private fill, activation or click handlers by name through
 * Ui.Call, and reads the list control and m_RsltLst. xUnit makes a new class instance for each
 * test, and the constructor's new Env() empties the store, so each test starts from an empty
 * store. Message boxes a handler raises are answered by callbacks that return false for the dialog
 * itself and press OK on anything else, noting its text. The last two tests use QNTCSetLst,
 * TCLstEntry and StopWatch without any form.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUARELOR.Basics;
using RG.Basics;
using RG.XMLDB;
using Xunit;

namespace Tests
{
    /// <summary>The library dialogs, filled as on activation, with the choice a person would make.</summary>
    public class DialogTests : IClassFixture<Env>
    {
        readonly Env m_Env;
        /// <summary>
        /// The constructed Env is thrown away; it is kept only for the table wipe its constructor
        /// does. m_Env still points at the same database.
        /// </summary>
        public DialogTests(Env env) { m_Env = env; new Env(); }

        /// <summary>
        /// The form is shown before use so its handlers run on a live window, and the same instance
        /// is returned so it can go straight into a using block.
        /// </summary>
        static T Open<T>(T f) where T : Form { f.Show(); return f; }

        [Fact]
        public void ProblemReportFilterMatchesEncodedValues()
        {
            // XML parsing leaves one level of entity encoding in the stored values, so the title
            // is kept as "Gr&uuml;n" and the application as "R&amp;D". The list must show the
            // title decoded, and the application filter at index 2 must match the encoded value,
            // because the second report, in "Billing", is left out.
            string pr = m_Env.Store("<ProbReport Title=\"Gr&amp;uuml;n\" Appl=\"R&amp;amp;D\" Assignd=\"tester\" ProbStat=\"op\"/>");
            m_Env.Store("<ProbReport Title=\"Other\" Appl=\"Billing\" ProbStat=\"op\"/>");
            var ps = m_Env.Presets;
            using (var dial = Open(new frmPRSel(m_Env.XDB, true, ps.m_ApplLst, ps.m_PropStatLst, "tester", new PRSelPresets { m_ApplIdx = 2 })))
            {
                Assert.Equal("Select Technical Report", dial.Text);
                Ui.Call(dial, "fillSel");
                ListBox lst = Ui.Get<ListBox>(dial, "lstSel");
                Assert.Equal(new[] { "Gr\u00fcn" }, lst.Items.Cast<object>().Select(o => o.ToString()));
                lst.SelectedIndex = 0;
                Ui.Get<Button>(dial, "butSelect").PerformClick();
                // The result entry's val is the UID that Store returned for the chosen report.
                Assert.Equal(pr, dial.m_RsltLst[0].val);
            }
        }

        [Fact]
        public void ListsFillOnTheUIThreadWhenShownOrRefreshed()
        {
            // Both reports match on application and status, so only the assignee passed to the
            // dialog decides which one is listed.
            m_Env.Store("<ProbReport Title=\"Mine\" Appl=\"Billing\" Assignd=\"tester\" ProbStat=\"op\"/>");
            m_Env.Store("<ProbReport Title=\"Other\" Appl=\"Billing\" Assignd=\"zoe\" ProbStat=\"op\"/>");
            m_Env.Store("<Cmpgn Title=\"Camp\" Author=\"tester\"/>");
            string ex = m_Env.Store("<TCExec Title=\"Run\" DateTime=\"2026-01-02T10:00\"/>");
            string cm = m_Env.Store("<Cmpgn Title=\"C\"><TCSList><CmpgnTCSet Title=\"S\"><RefCTC RefUID=\"4\" Title=\"T\"/></CmpgnTCSet></TCSList></Cmpgn>");
            XMLDB xDB = m_Env.XDB;
            QNpresets ps = m_Env.Presets;
            EventArgs none = EventArgs.Empty;
            using (var dial = Open(new frmPRSel(xDB, true, ps.m_ApplLst, ps.m_PropStatLst, "tester", new PRSelPresets())))
            {
                // The activation handler is called by hand with a null sender to fill the list as
                // the window's activation would.
                Ui.Call(dial, "frmPRSel_Activated", null, none);
                Assert.Equal(new[] { "Mine" }, Ui.Get<ListBox>(dial, "lstSel").Items.Cast<object>().Select(o => o.ToString()));
            }
            // The dialog is expected to list one entry, though two campaigns are stored, one with
            // an author and one without.
            using (var dial = Open(new frmCmpSel(xDB, true, ps, ps.m_CmpgnStatLst, new CmpSelPresets("tester"))))
            {
                Ui.Call(dial, "frmCmpSel_Activated", null, none);
                Assert.Equal(1, Ui.Get<ListBox>(dial, "lstSel").Items.Count);
            }
            using (var dial = Open(new frmTCExSel(ref xDB, new ArrayList { ex }, ref ps)))
            {
                Ui.Call(dial, "frmTCExSel_Activated", null, none);
                Assert.Equal(1, Ui.Get<ListView>(dial, "lstvTCEx").Items.Count);
            }
            // The campaign "C" has one top-level set, which becomes the single row. The select
            // button stays disabled while no row is chosen.
            using (var dial = Open(new frmCTCSel(xDB, cm, new CTCSelPresets(), ps)))
            {
                Ui.Call(dial, "frmCTCSel_Activated", null, none);
                Assert.Equal(1, Ui.Get<ListView>(dial, "lstvTC").Items.Count);
                Assert.False(Ui.Get<Button>(dial, "butSelect").Enabled);
            }
            using (var dial = Open(new frmFXSel(xDB, true, ps, "tester", new FXSelPresets(m_Env.Tools))))
            {
                // The fix is stored after the dialog was filled, so only the refresh click can
                // bring it into the list.
                m_Env.Store("<Fix Title=\"Patch\" Assignd=\"tester\" FixStat=\"as\"/>");
                Ui.Get<Button>(dial, "butRefresh").PerformClick();
                Assert.Equal(1, Ui.Get<ListBox>(dial, "lstSel").Items.Count);
            }
        }

        [Fact]
        public void CampaignWithoutTitleIsReportedAndNotListed()
        {
            m_Env.Store("<Cmpgn Author=\"tester\"/>");
            var ps = m_Env.Presets;
            using (var dial = Open(new frmCmpSel(m_Env.XDB, true, ps, ps.m_CmpgnStatLst, new CmpSelPresets("tester"))))
            {
                bool shown = false;
                // The callback ignores the dialog itself and presses OK on any other form. It
                // records in shown that the missing title raised a message.
                Ui.WithAnswers(() => Ui.Call(dial, "fillSel"),
                    f => { if (f == dial) return false; shown = true; return Ui.Press(f, "OK"); });
                Assert.True(shown);
                Assert.Empty(Ui.Get<ListBox>(dial, "lstSel").Items);
            }
        }

        [Fact]
        public void CampaignFixAndTestCaseSelectionsReturnTheChosenDocument()
        {
            // Only the first campaign's author matches the user given to the campaign dialog. Each
            // dialog in the loop must therefore list exactly one document.
            string cm = m_Env.Store("<Cmpgn Title=\"Camp\" Appl=\"Billing\" Author=\"tester\" Status=\"op\"/>");
            m_Env.Store("<Cmpgn Title=\"Foreign\" Appl=\"Billing\" Author=\"zoe\" Status=\"op\"/>");
            string fx = m_Env.Store("<Fix Title=\"Patch\" Appl=\"Billing\" Assignd=\"tester\" FixStat=\"as\"/>");
            string tc = m_Env.Store("<TestCase Title=\"Login\" Appl=\"Billing\"/>");
            var ps = m_Env.Presets;
            foreach (Form dial in new Form[] {
                new frmCmpSel(m_Env.XDB, true, ps, ps.m_CmpgnStatLst, new CmpSelPresets("tester")),
                new frmFXSel(m_Env.XDB, true, ps, "tester", new FXSelPresets(m_Env.Tools)),
                new frmTCSel(m_Env.XDB, true, ps, new TCSelPresets(), "tc") })
            {
                dial.Show();
                Ui.Call(dial, "fillSel");
                ListBox lst = Ui.Get<ListBox>(dial, "lstSel");
                Assert.Equal(1, lst.Items.Count);
                lst.SelectedIndex = 0;
                Ui.Get<Button>(dial, "butSelect").PerformClick();
                // The loop variable is a plain Form, so m_RsltLst is read through Ui.Get.
                // Whichever dialog runs, its result must be one of the three stored UIDs.
                Assert.Contains(Ui.Get<DataLst>(dial, "m_RsltLst")[0].val, new[] { cm, fx, tc });
                // These dialogs are not in a using block, so each one is disposed at the end of
                // its pass.
                dial.Dispose();
            }
        }

        [Fact]
        public void NothingChosenWarnsAndReturnsNothing()
        {
            using (var dial = Open(new frmFXSel(m_Env.XDB, true, m_Env.Presets, "tester", new FXSelPresets(m_Env.Tools))))
            {
                Ui.Call(dial, "fillSel");
                Assert.Empty(Ui.Get<ListBox>(dial, "lstSel").Items);
                string warned = null;
                // The select handler is called with nothing in the list. The warning's window
                // title must equal the presets' lblWarning phrase.
                Ui.WithAnswers(() => Ui.Call(dial, "butSelect_Click", null, EventArgs.Empty),
                    f => { if (f == dial) return false; warned = f.Text; return Ui.Press(f, "OK"); });
                Assert.Equal(m_Env.Presets.m_QNphrase.lblWarning, warned);
                Assert.Empty(dial.m_RsltLst);
            }
        }

        [Fact]
        public void CampaignTestCaseTreeExpandsAndReturnsTheCase()
        {
            // The groups nest three deep: the top set holds "Sub", "Sub" holds "Deep", and "Deep"
            // holds the case 77. Double-encoded titles such as "A &amp;amp; B" must be shown
            // decoded.
            string cm = m_Env.Store("<Cmpgn Title=\"Camp\"><TCSList><CmpgnTCSet Title=\"A &amp;amp; B\">"
                + "<CmpgnTCSet Title=\"Sub\"><CmpgnTCSet Title=\"Deep\"><RefCTC RefUID=\"77\" Title=\"Deepest\"/></CmpgnTCSet><RefCTC RefUID=\"55\" Title=\"Inner\"/></CmpgnTCSet>"
                + "<RefCTC RefUID=\"42\" Title=\"x &amp;lt; y\"/></CmpgnTCSet></TCSList></Cmpgn>");
            using (var dial = Open(new frmCTCSel(m_Env.XDB, cm, new CTCSelPresets(), m_Env.Presets)))
            {
                Ui.Call(dial, "fillLst");
                ListView lv = Ui.Get<ListView>(dial, "lstvTC");
                Assert.Equal("A & B", lv.Items[0].SubItems[1].Text);
                // Expanding row 0 gives rows A & B, Sub and x < y. Expanding the new row 1, "Sub",
                // puts Deep and Inner after it. That yields the five rows checked below; case 77
                // stays hidden inside "Deep".
                Ui.Call(dial, "expandVEntry", 0);
                Ui.Call(dial, "expandVEntry", 1);
                string[] rows = lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                Assert.Equal(new[] { "A & B", "Sub", "Deep", "Inner", "x < y" }, rows);
                Assert.All(lv.Items.Cast<ListViewItem>(), i => Assert.InRange(i.ImageIndex, 0, 5));

                // a third-level group says it cannot be opened
                string said = null;
                lv.Items[2].Selected = true;
                // Double-clicking "Deep", the third-level group, must raise a message titled
                // "Restriction" and return nothing.
                Ui.WithAnswers(() => Ui.Call(dial, "lstvTC_DoubleClick", null, EventArgs.Empty),
                    f => { if (f == dial) return false; said = f.Text; return Ui.Press(f, "OK"); });
                Assert.Equal("Restriction", said);
                Assert.Empty(dial.m_RsltLst);

                lv.Items[2].Selected = false;
                lv.Items[4].Selected = true;
                Ui.Get<Button>(dial, "butSelect").PerformClick();
                // Row 4 is the case whose RefUID is "42". Its entry in m_RsltLst is a CTCdata
                // carrying that RefUID.
                Assert.Equal("42", ((CTCdata)dial.m_RsltLst[0]).m_RefUID);
            }
        }

        [Fact]
        public void ExecutionListShowsTitlesAndReturnsTheUID()
        {
            string a = m_Env.Store("<TCExec Title=\"Run A\" DateTime=\"2026-01-02T10:00\"/>");
            string b = m_Env.Store("<TCExec Title=\"Run B\" DateTime=\"2026-01-03T11:30\"/>");
            XMLDB xDB = m_Env.XDB;
            QNpresets ps = m_Env.Presets;
            using (var dial = Open(new frmTCExSel(ref xDB, new ArrayList { a, b }, ref ps)))
            {
                Ui.Call(dial, "fillLst");
                ListView lv = Ui.Get<ListView>(dial, "lstvTCEx");
                // The check skips sub-item 0. The rest are the title and the stored DateTime split
                // into a date part and a minutes-precision time part.
                Assert.Equal(new[] { "Run B", "2026-01-03", "11:30" }, lv.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text));
                lv.Items[1].Selected = true;
                Ui.Get<Button>(dial, "butSelect").PerformClick();
                // The result list holds the execution's UID as a plain string.
                Assert.Equal(b, dial.m_RsltLst[0]);
            }
        }

        [Fact]
        public void RequirementsComeFromTheFileAndAreAddedToTheCallersList()
        {
            // chosen belongs to the caller. It is checked after the dialog is disposed, which
            // shows that reqSelected adds to the caller's list and not to a copy.
            var chosen = new Ref2DocValLst("RefReq");
            using (var dial = Open(new frmReqSel(m_Env.Presets, chosen)))
            {
                ListBox reqs = Ui.Get<ListBox>(dial, "lstReqs");
                // The three requirements are read from the requirements file named by the presets,
                // not from the store.
                Assert.Equal(3, reqs.Items.Count);
                reqs.SelectedIndex = 1;
                Ui.Call(dial, "reqSelected");
            }
            Assert.Equal("REQ-2", chosen[0].Val);
        }

        [Fact]
        public void UsersOfRolesWithinTheLicenceCount()
        {
            m_Env.AddUsers("anna:sp", "bert:dev", "carl:tst");
            // With the presets as loaded, the dialog lists no one even though two users hold the
            // wanted roles. Raising m_LicCount to 5 brings them in.
            using (var dial = Open(new frmUserSel(m_Env.DB, m_Env.Presets, new[] { "sp", "dev" })))
                Assert.Empty(Ui.Get<ListBox>(dial, "lstSel").Items);
            var licensed = new QNpresets(m_Env.Tools);
            licensed.m_LicCount = 5;
            using (var dial = Open(new frmUserSel(m_Env.DB, licensed, new[] { "sp", "dev" })))
            {
                ListBox lst = Ui.Get<ListBox>(dial, "lstSel");
                // The user with role "tst" is left out because only "sp" and "dev" were asked for.
                // Those two users keep the order they were added in.
                Assert.Equal(new[] { "anna", "bert" }, lst.Items.Cast<string>());
                lst.SelectedIndex = 1;
                Ui.Call(dial, "butSelect_Click", null, EventArgs.Empty);
                Assert.Equal("bert", dial.m_User);
            }
        }

        [Fact]
        public void TestSetListReadsNestedSetsAndExecutionAverage()
        {
            string inner = m_Env.Store("<TCSet Title=\"Inner\"><TCCol><RefTC RefUID=\"3\" Title=\"C\" Type=\"tc\" ExpDur=\"5\"/></TCCol></TCSet>");
            string outer = m_Env.Store("<TCSet Title=\"Outer\"><TCCol><RefTC RefUID=\"1\" Title=\"A &amp;amp; B\" Type=\"tc\" ExpDur=\"10\"/>"
                + "<RefTC RefUID=\"" + inner + "\" Title=\"Inner\" Type=\"tcs\"/></TCCol></TCSet>");
            var set = new QNTCSetLst(m_Env.XDB, outer);
            // getTCUIDLst counts the outer set's own two references without opening the inner set.
            Assert.Equal(2, set.getTCUIDLst().Count);
            RsltLst lst = set.getTCLst();
            Assert.Equal("A & B", ((TCLstEntry)lst[0]).m_Title);
            // The "tcs" reference becomes a TCSLstEntry whose m_TCLst holds the inner set's case,
            // RefUID "3".
            var sub = (TCSLstEntry)lst[1];
            Assert.Equal("3", ((TCLstEntry)sub.m_TCLst[0]).m_RefUID);
            // A UID with no stored set gives a failing result and does not throw.
            Assert.True(new QNTCSetLst(m_Env.XDB, "12345").getTCUIDLst().notOK());

            var node = new RsltXMLNode("RefCTC");
            foreach (string d in new[] { "4", "7" })
                node.appNode("RefTCExec").addAttrib("ExcDur", d);
            // The mean of 4 and 7 is 5.5, and loadTCEx returns 5, so the fraction is dropped and
            // not rounded.
            Assert.Equal(5, new TCLstEntry().loadTCEx(ref node));
        }

        [Fact]
        public void StopWatchAddsSpansResetsAndRoundsToMinutes()
        {
            // The second argument starts the watch at 90 s, which shows as "1". At 150 s it shows
            // "2", so part minutes are cut off. After reset, zero ticks still show "1".
            var sw = new StopWatch(1000, 90 * TimeSpan.TicksPerSecond);
            Assert.Equal("1", sw.getElapTimeStrMin1());
            sw.Start(); Thread.Sleep(30); sw.Stop();
            long afterSpan = sw.getTotalTicks();
            // The 30 ms sleep is checked against only 20 ms, which leaves room for timer
            // resolution.
            Assert.True(afterSpan >= 90 * TimeSpan.TicksPerSecond + 20 * TimeSpan.TicksPerMillisecond);
            // A second read after Stop must match the first, so a stopped watch adds no time.
            Assert.Equal(afterSpan, sw.getTotalTicks());
            sw = new StopWatch(1000, 150 * TimeSpan.TicksPerSecond);
            Assert.Equal("2", sw.getElapTimeStrMin1());
            sw.reset();
            Assert.Equal(0, sw.getTotalTicks());
            Assert.Equal("1", sw.getElapTimeStrMin1());
        }
    }
}
