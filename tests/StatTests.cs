/*
 * Drives the statistics form end to end. The constructor stores problem reports, change requests,
 * an issue, a fix and a campaign in the shared database, shows the form and makes a fresh output
 * folder. Each test then invokes one of the form's non-public export methods by reflection and
 * parses the semicolon-separated tables it wrote. Spec names the output prefix and extension, and
 * Rows reads a table back with the header as row 0. Two tests instead set controls directly, or
 * start the form with command-line arguments as an unattended run would.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUARELOR.Basics;
using QUARELOR.Stat;
using RG.Basics;
using Xunit;

namespace Tests
{
    public class StatTests : IClassFixture<Env>, IDisposable
    {
        readonly Env m_Env;
        readonly frmStat m_Frm;
        readonly string m_Dir;
        string m_Cmpgn, m_PR1, m_Fix;

        public StatTests(Env env)
        {
            m_Env = env;
            new Env();
            // The title contains a semicolon, which the first test expects to come out as a comma
            // so it cannot split a row. The two ProcLog entries become two rows of the log table.
            m_PR1 = m_Env.Store("<ProbReport Title=\"Crash; hard\" Appl=\"Billing\" DateTime=\"2026-01-10T10:00\" ProbStat=\"op\">"
                + "<RefTCEx RefUID=\"4711\" Title=\"Run\"/><ProcLog DateTime=\"2026-01-10T10:00\">opened</ProcLog><ProcLog DateTime=\"2026-01-11T08:00\">assigned</ProcLog></ProbReport>");
            // Closed and dated in March, so it is left out of the active-only export and is the
            // only report inside the March span.
            m_Env.Store("<ProbReport Title=\"Old\" Appl=\"Billing\" DateTime=\"2026-03-05T09:00\" ProbStat=\"cl\"><ProcLog DateTime=\"2026-03-05T09:00\">closed</ProcLog></ProbReport>");
            m_Env.Store("<ChgReq Title=\"More\" DateTime=\"2026-02-01T10:00\" CRStat=\"cl\"/>");
            m_Env.Store("<ChgReq Title=\"Less\" DateTime=\"2026-02-02T10:00\" CRStat=\"op\"/>");
            m_Env.Store("<IssReport Title=\"Slow\" DateTime=\"2026-02-03T10:00\" IssStat=\"op\"/>");
            // Each FixEntry becomes one row of the fix's file table, carrying its Name, Rel and
            // the fix's UID.
            m_Fix = m_Env.Store("<Fix Title=\"Patch\" DateTime=\"2026-01-12T10:00\" FixStat=\"fx\"><FixLst><FixEntry Name=\"A.cs\" Rel=\"2\" DateTime=\"2026-01-12T11:00\"/><FixEntry Name=\"B.cs\" Rel=\"5\" DateTime=\"2026-01-12T12:00\"/></FixLst></Fix>");
            string tc = m_Env.Store("<TestCase Title=\"TC\"><RefReq RefUID=\"REQ-1\" Title=\"Login\"/></TestCase>");
            string set = m_Env.Store("<TCSet Title=\"Set\"/>");
            // Both RefCTC entries point to the same test case. The first one's execution has
            // RefUID 4711, the same value as the first report's RefTCEx, and that link puts the
            // report into the campaign's TR table.
            m_Cmpgn = m_Env.Store("<Cmpgn Title=\"Camp\" Author=\"tester\"><TCSList><CmpgnTCSet RefUID=\"" + set + "\" Title=\"Set\">"
                + "<RefCTC RefUID=\"" + tc + "\" Title=\"TC\"><RefTCExec RefUID=\"4711\" DateTime=\"2026-01-10T09:00\" ExCode=\"fl\"/></RefCTC>"
                + "<RefCTC RefUID=\"" + tc + "\" Title=\"TC again\"/></CmpgnTCSet></TCSList></Cmpgn>");
            // Showing the window raises its Load event before any export method is called through
            // reflection.
            m_Frm = new frmStat(new string[0]);
            m_Frm.Show();
            // A GUID in "N" format keeps repeated runs from writing into the same folder.
            m_Dir = Path.Combine(Path.GetTempPath(), "qs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose() { m_Frm.Dispose(); }

        /// <summary>
        /// The export methods take a path prefix followed by an extension, and append "-Data",
        /// "-Log" and similar table names between the two.
        /// </summary>
        SetList Spec(string name)
        {
            var s = new SetList();
            s.Add(Path.Combine(m_Dir, name));
            s.Add(".txt");
            return s;
        }

        string[][] Rows(string file)
        {
            // Every written table is split on ';', so row 0 is the header and the tests skip it to
            // reach the data.
            return File.ReadAllLines(Path.Combine(m_Dir, file)).Select(l => l.Split(';')).ToArray();
        }

        [Fact]
        public void ProblemReportsAllActiveAndInASpan()
        {
            // With true, closed reports are included: 3 rows are the header plus both reports, and
            // the 4 log rows are the header plus the three ProcLog entries.
            Ui.Call(m_Frm, "getStat4TRs", Spec("all"), "2026-12-01T00:00", true, "", "");
            string[][] data = Rows("all-Data.txt");
            Assert.Equal(new[] { "UID", "Title", "Appl", "Assignd", "Author", "Date", "Time", "Fctn", "ProbCode", "ProbStat", "PVCSNum", "SoftRel" }, data[0]);
            Assert.Equal(3, data.Length);
            // The stored "2026-01-10T10:00" is split into separate Date and Time columns.
            Assert.Contains(data, r => r[0] == m_PR1 && r[1] == "Crash, hard" && r[5] == "2026-01-10" && r[6] == "10:00");
            Assert.Equal(4, Rows("all-Log.txt").Length);
            Assert.Contains(Rows("all-Log.txt"), r => r[0] == m_PR1 && r[3] == "assigned");

            // With false, only the report whose ProbStat is "op" remains.
            Ui.Call(m_Frm, "getStat4TRs", Spec("act"), "2026-12-01T00:00", false, "", "");
            Assert.Equal(new[] { m_PR1 }, Rows("act-Data.txt").Skip(1).Select(r => r[0]));

            // Only "Old", dated 2026-03-05, falls between the given start and end.
            Ui.Call(m_Frm, "getStat4TRs", Spec("span"), "2026-12-01T00:00", true, "2026-03-01T00:00", "2026-03-31T23:59");
            Assert.Equal(new[] { "Old" }, Rows("span-Data.txt").Skip(1).Select(r => r[1]));
        }

        [Fact]
        public void ChangeRequestsAndIssues()
        {
            // Active-only keeps "Less" (CRStat "op") and drops the closed "More".
            Ui.Call(m_Frm, "getStat4CRs", Spec("cr"), "2026-12-01T00:00", false, "", "");
            Assert.Equal(new[] { "Less" }, Rows("cr-Data.txt").Skip(1).Select(r => r[1]));
            Ui.Call(m_Frm, "getStat4Iss", Spec("iss"), "2026-12-01T00:00", true, "", "");
            Assert.Equal(new[] { "Slow" }, Rows("iss-Data.txt").Skip(1).Select(r => r[1]));
        }

        [Fact]
        public void FixesAndTheirSourceFiles()
        {
            Ui.Call(m_Frm, "getStat4Fix", Spec("fix"), "2026-12-01T00:00", "", "");
            Assert.Equal(new[] { "Patch" }, Rows("fix-Data.txt").Skip(1).Select(r => r[1]));
            string[][] files = Rows("fix-Files.txt");
            Assert.Equal(new[] { "UID", "Name", "Path", "Rel", "Date", "Time", "SrcSrv", "FixUID" }, files[0]);
            // Column 1 is the file name, column 3 the Rel value and column 7 the UID of the owning
            // fix.
            Assert.Equal(new[] { "A.cs|2|" + m_Fix, "B.cs|5|" + m_Fix }, files.Skip(1).Select(r => r[1] + "|" + r[3] + "|" + r[7]));
        }

        [Fact]
        public void CampaignWritesSixTables()
        {
            Ui.Call(m_Frm, "getStat4Cmpgn", "Camp", m_Cmpgn, Spec("cm"), "2026-12-01T00:00");
            Assert.Equal("Camp", Rows("cm-Cmpgn.txt")[1][1]);
            // Two rows: the header plus the single set.
            Assert.Equal(2, Rows("cm-TCSets.txt").Length);
            Assert.Equal(new[] { "TC", "TC again" }, Rows("cm-TCs.txt").Skip(1).Select(r => r[2]));
            // Both campaign entries reference the same test case, so its requirement may appear
            // more than once. Distinct reduces the rows to the one REQ-1.
            Assert.Equal(new[] { "REQ-1" }, Rows("cm-TC2Req.txt").Skip(1).Select(r => r[1]).Distinct());
            Assert.Equal("fl", Rows("cm-TCEx.txt")[1][4]);
            string[][] trs = Rows("cm-TRs.txt");
            // The report row's last column holds the execution reference 4711 that joins it to the
            // campaign.
            Assert.Equal(new[] { m_PR1 + "|4711" }, trs.Skip(1).Select(r => r[0] + "|" + r.Last()));
        }

        [Fact]
        public void TimeSpanCoversWholeDays()
        {
            Ui.Get<CheckBox>(m_Frm, "chkWTimeSpan").Checked = true;
            Ui.Get<DateTimePicker>(m_Frm, "dtpStart").Value = new DateTime(2026, 3, 1, 15, 30, 0);
            Ui.Get<DateTimePicker>(m_Frm, "dtpEnd").Value = new DateTime(2026, 3, 5, 8, 0, 0);
            // The start time 15:30 is cut back to midnight of the first day, and the 08:00 end is
            // pushed to 23:59 of the last day.
            Assert.Equal("2026-03-01T00:00", Ui.Call(m_Frm, "getTSSDat"));
            Assert.Equal("2026-03-05T23:59", Ui.Call(m_Frm, "getTSEDat"));
        }

        [Fact]
        public void CommandLineWritesIntoStatsPathAndUnknownModeSaysSo()
        {
            string stats = Ui.Get<QNpresets>(m_Frm, "m_Presets").m_StatsPth;
            // The stats folder is emptied first, so only files written by this run are counted
            // below.
            foreach (string f in Directory.GetFiles(stats)) File.Delete(f);
            // as Main runs it: the unattended run starts once the window is shown and closes it
            var run = new frmStat(new[] { "AllFix", "2026-01-01T00:00" });
            // Application.Run returns only after the form has done the AllFix run and closed
            // itself.
            Application.Run(run);
            Assert.True(run.IsDisposed);
            // One fix export writes exactly two tables, told apart by the text after their last
            // '-'.
            Assert.Equal(new[] { "-Data.txt", "-Files.txt" }, Directory.GetFiles(stats).Select(f => f.Substring(f.LastIndexOf('-'))).OrderBy(x => x));
            Assert.All(Directory.GetFiles(stats), f => Assert.StartsWith("Fix-Stats-", Path.GetFileName(f)));

            using (var frm = new frmStat(new string[0]))
            {
                // The argument is set after construction and autoStart is called by hand, so the
                // unknown mode is handled without running a message loop.
                Ui.Set(frm, "m_StrtArgs", new[] { "Bogus" });
                Ui.Call(frm, "autoStart");
                Assert.Contains("not supported", Ui.Get<TextBox>(frm, "txtMonitor").Text);
            }
        }
    }
}
