// Example host of the library dialogs of QUARELOR.Basics and QUARELOR.TCEdit: it joins presets,
// database and XML store as the programs do, opens the dialog named on the command line with its
// real arguments and prints what a caller reads back after ShowDialog.
//   DialogExample <dialog> [arguments]
//   frmCmpSel | frmPRSel | frmFXSel | frmVSSSel | frmReqSel | frmTSys | frmReqSrc
//   frmTCSel tc|tcs          (filtered)        frmTCSel <test case UID>   ("next" mode)
//   frmCTCSel <campaign UID>                   frmTCExSel <execution UID>...
//   frmUserSel <role>...                       frmTxtWin <text>
//   frmVSSVerSel "<path>;<version>;<date>;<time>;<user>"...
using System;
using System.Collections;
using System.Windows.Forms;
using QUARELOR.Basics;
using QUARELOR.TCEdit;
using RG.SQL;
using RG.XMLDB;

namespace QUARELOR.DialogExample
{
    /// <summary>
    /// Main returns 2 for a missing or unknown dialog name, 1 when the presets or the database
    /// cannot be set up, and 0 once a dialog has been shown, whether it ended with OK or Cancel.
    /// </summary>
    public static class DialogExample
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: DialogExample <dialog> [arguments]");
                return 2;
            }
            QNTools tools = new QNTools();
            QNpresets presets = new QNpresets(tools);
            // Presets must load before anything else: the database location, name, user and
            // password, the UID service location and the lists passed to the dialogs all come from
            // them.
            if (presets.notOK())
            {
                Console.WriteLine("presets: " + presets.getRsltLastMsg());
                return 1;
            }
            RGSQL2 db = new RGSQL2(presets.m_DBloc, presets.m_DBname, presets.m_DBuser, presets.m_DBpw);
            if (db.notOK())
            {
                Console.WriteLine("database: " + db.getRsltLastMsg());
                return 1;
            }
            // The XML store works over this open connection; frmUserSel is given the connection
            // itself instead.
            XMLDB xDB = new XMLDB(db, presets.m_UIDsrvLoc);
            // arg is the first argument after the dialog name, or "" when there is none, and rest
            // holds all of them. For "frmTCExSel 7 9", arg is "7" and rest is {"7", "9"}; with the
            // name alone, rest is empty and the copy moves nothing.
            string arg = args.Length > 1 ? args[1] : "";
            string[] rest = new string[Math.Max(0, args.Length - 1)];
            Array.Copy(args, 1, rest, 0, rest.Length);

            Form dial;
            // Each case builds a closure over its own dialog, so the fields are read only when
            // result is called after the dialog has closed, not at construction.
            Func<string[]> result;
            switch (args[0])
            {
                case "frmCmpSel":
                    frmCmpSel cmp = new frmCmpSel(xDB, true, presets, presets.m_CmpgnStatLst, new CmpSelPresets(presets.m_Author));
                    dial = cmp; result = () => entries(cmp.m_RsltLst);
                    break;
                case "frmTCSel":
                    // "tc" or "tcs" selects the filtered constructor in that mode; any other
                    // argument, including "", is passed to the second constructor as a test case
                    // UID.
                    frmTCSel tcs = arg == "tc" || arg == "tcs"
                        ? new frmTCSel(xDB, true, presets, new TCSelPresets(), arg)
                        : new frmTCSel(xDB, arg, presets);
                    dial = tcs; result = () => entries(tcs.m_RsltLst);
                    break;
                case "frmCTCSel":
                    frmCTCSel ctc = new frmCTCSel(xDB, arg, new CTCSelPresets(), presets);
                    dial = ctc;
                    // One line per selected entry: its RefUID, a space, then its UID.
                    result = () => { var r = new ArrayList(); foreach (CTCdata c in ctc.m_RsltLst) r.Add(c.m_RefUID + " " + c.m_UID); return (string[])r.ToArray(typeof(string)); };
                    break;
                case "frmPRSel":
                    frmPRSel pr = new frmPRSel(xDB, true, presets.m_ApplLst, presets.m_PropStatLst, presets.m_Author, new PRSelPresets());
                    dial = pr; result = () => entries(pr.m_RsltLst);
                    break;
                case "frmFXSel":
                    frmFXSel fx = new frmFXSel(xDB, true, presets, presets.m_Author, new FXSelPresets(tools));
                    dial = fx; result = () => entries(fx.m_RsltLst);
                    break;
                case "frmTCExSel":
                    frmTCExSel ex = new frmTCExSel(ref xDB, new ArrayList(rest), ref presets);
                    dial = ex; result = () => (string[])ex.m_RsltLst.ToArray(typeof(string));
                    break;
                case "frmReqSel":
                    Ref2DocValLst reqs = new Ref2DocValLst("RefReq");
                    // reqs is handed to the dialog and read back through this host's own
                    // reference, one line per item of RefUID, Title and Val.
                    dial = new frmReqSel(presets, reqs);
                    result = () => { var r = new ArrayList(); for (int i = 0; i < reqs.Count; i++) r.Add(reqs[i].RefUID + " " + reqs[i].Title + " " + reqs[i].Val); return (string[])r.ToArray(typeof(string)); };
                    break;
                case "frmUserSel":
                    // Every argument after the dialog name is passed on as a role.
                    frmUserSel usr = new frmUserSel(db, presets, rest);
                    dial = usr; result = () => new[] { usr.m_User };
                    break;
                case "frmTxtWin":
                    frmTxtWin txt = new frmTxtWin(true, ref presets);
                    // The arguments after the name, joined by single spaces, become the text
                    // shown.
                    txt.setText(string.Join(" ", rest));
                    dial = txt; result = () => new[] { txt.m_Text };
                    break;
                case "frmVSSSel":
                    frmVSSSel vss = new frmVSSSel(presets.m_VSSDBIniPath, presets.m_Author);
                    dial = vss;
                    result = () => { var r = new ArrayList(); foreach (string[] row in vss.m_RsltLst) r.Add(string.Join(" | ", row)); return (string[])r.ToArray(typeof(string)); };
                    break;
                case "frmVSSVerSel":
                    // Each argument is one row split at ';'. Missing fields stay null and fields
                    // past the fifth are dropped, so "a;1" gives {"a", "1", null, null, null}.
                    string[,] rows = new string[rest.Length, 5];
                    for (int i = 0; i < rest.Length; i++)
                    {
                        string[] f = rest[i].Split(';');
                        for (int j = 0; j < 5 && j < f.Length; j++) rows[i, j] = f[j];
                    }
                    frmVSSVerSel ver = new frmVSSVerSel(rows);
                    // Only the index the dialog reports is printed, not the row it points to.
                    dial = ver; result = () => new[] { ver.m_Idx.ToString() };
                    break;
                case "frmTSys":
                    frmTSys sys = new frmTSys(ref presets);
                    // The typed values are read straight from the dialog's public text boxes.
                    dial = sys; result = () => new[] { sys.txtSys.Text };
                    break;
                case "frmReqSrc":
                    frmReqSrc src = new frmReqSrc(ref presets);
                    dial = src; result = () => new[] { src.txtTitle.Text, src.txtLoc.Text };
                    break;
                default:
                    Console.WriteLine("unknown dialog '" + args[0] + "'");
                    return 2;
            }
            // ShowDialog blocks until the dialog closes; its DialogResult is printed first, then
            // the reader's lines, which are printed after Cancel too.
            DialogResult dr = dial.ShowDialog();
            Console.WriteLine(dr);
            foreach (string line in result())
                Console.WriteLine(line);
            // Disposal waits until the reader has run, because the reader still reads the dialog's
            // fields.
            dial.Dispose();
            db.close();
            return 0;
        }

        /// <summary>
        /// Turns a DataLst into "label = val" lines in list order; an empty list gives an empty
        /// array.
        /// </summary>
        static string[] entries(DataLst p_Lst)
        {
            var r = new ArrayList();
            for (int i = 0; i < p_Lst.Count; i++)
                r.Add(p_Lst[i].label + " = " + p_Lst[i].val);
            return (string[])r.ToArray(typeof(string));
        }
    }
}
