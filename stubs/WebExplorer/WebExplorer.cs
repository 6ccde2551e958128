// Stand-in for the web explorer that shows a document of the QUARELOR web service, which is not to
// be had: a window that shows the address it was given (and prints it to standard output).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Stubs
{
    public static class WebExplorer
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string url = string.Join(" ", args);
            Console.WriteLine(url);
            var frm = new Form { Text = "Web explorer stand-in", ClientSize = new Size(600, 60) };
            frm.Controls.Add(new TextBox { Text = url, ReadOnly = true, Dock = DockStyle.Top });
            Application.Run(frm);
        }
    }
}
