// Stand-in for the source-control host (a COM server, not rebuilt here) that frmVSSSel browses.
// It serves a database from a folder: the folder of the ini file is the root project "$", its
// sub-folders are projects, and every other file is a source file whose lines are its version
// history, one version a line: "version;yyyy-mm-dd;HH:MM;user;comment".
using System;
using System.Collections.Generic;
using System.IO;

namespace SourceSafeTypeLib
{
    public class VSSDatabase
    {
        string m_Root;

        /// <summary>Opens the database whose ini file is given; the user is taken as given.</summary>
        public void Open(string p_IniPath, string p_User, string p_Password)
        {
            if (!File.Exists(p_IniPath))
                throw new FileNotFoundException("No source-control database at '" + p_IniPath + "'.");
            m_Root = Path.GetDirectoryName(Path.GetFullPath(p_IniPath));
        }

        /// <summary>The item of a path such as "$/" or "$/Proj/File.cs".</summary>
        public VSSItem get_VSSItem(string p_Spec, bool p_Deleted)
        {
            string path = Path.Combine(m_Root, p_Spec.TrimStart('$').Trim('/').Replace('/', Path.DirectorySeparatorChar));
            if (!Directory.Exists(path) && !File.Exists(path))
                throw new ArgumentException("No item '" + p_Spec + "'.");
            return new VSSItem(path, p_Spec);
        }
    }

    public class VSSItem
    {
        readonly string m_Path;

        internal VSSItem(string p_Path, string p_Spec)
        {
            m_Path = p_Path;
            Spec = p_Spec;
        }

        public string Spec { get; private set; }
        public string Name { get { return Path.GetFileName(m_Path); } }
        /// <summary>0 for a project, 1 for a file.</summary>
        public int Type { get { return Directory.Exists(m_Path) ? 0 : 1; } }

        /// <summary>The projects, then the files of a project, by name; the ini file is left out.</summary>
        public List<VSSItem> Items
        {
            get
            {
                var items = new List<VSSItem>();
                var dirs = Directory.GetDirectories(m_Path);
                var files = Directory.GetFiles(m_Path);
                Array.Sort(dirs, StringComparer.Ordinal);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string d in dirs)
                    items.Add(new VSSItem(d, Spec.TrimEnd('/') + "/" + Path.GetFileName(d)));
                foreach (string f in files)
                    if (!f.EndsWith(".ini"))
                        items.Add(new VSSItem(f, Spec.TrimEnd('/') + "/" + Path.GetFileName(f)));
                return items;
            }
        }

        /// <summary>The version history of a file, newest first.</summary>
        public List<VSSVersion> Versions
        {
            get
            {
                var vers = new List<VSSVersion>();
                foreach (string line in File.ReadAllLines(m_Path))
                {
                    string[] f = line.Split(new[] { ';' }, 5);
                    if (f.Length == 5)
                        vers.Insert(0, new VSSVersion(int.Parse(f[0]), DateTime.Parse(f[1] + " " + f[2]), f[3], f[4]));
                }
                return vers;
            }
        }
    }

    public class VSSVersion
    {
        internal VSSVersion(int p_Number, DateTime p_Date, string p_User, string p_Comment)
        {
            VersionNumber = p_Number;
            Date = p_Date;
            Username = p_User;
            Comment = p_Comment;
        }

        public int VersionNumber { get; private set; }
        public DateTime Date { get; private set; }
        public string Username { get; private set; }
        public string Comment { get; private set; }
    }
}
