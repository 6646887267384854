// Stand-in for Shell32, the Windows Shell's COM objects ("Microsoft Shell Controls And Automation"),
// which only Windows provides. It holds only the members HotFixWrapper calls. A shortcut here is a
// plain text file of Key=Value lines (e.g. Target=..., IconLocation=...); SetIconLocation and Save
// really change the icon location recorded in that file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Shell32
{
    public class Shell
    {
        public Folder NameSpace(object vDir)
        {
            return new Folder(vDir.ToString());
        }
    }

    public class Folder
    {
        private readonly string sPath;

        internal Folder(string sPath)
        {
            this.sPath = sPath;
        }

        public FolderItems Items()
        {
            return new FolderItems(sPath);
        }
    }

    public class FolderItems
    {
        private readonly string sFolderPath;

        internal FolderItems(string sFolderPath)
        {
            this.sFolderPath = sFolderPath;
        }

        public FolderItem Item(object index)
        {
            return new FolderItem(Path.Combine(sFolderPath, index.ToString()));
        }
    }

    public class FolderItem
    {
        private readonly string sPath;

        internal FolderItem(string sPath)
        {
            this.sPath = sPath;
        }

        public object GetLink
        {
            get { return new ShellLinkObject(sPath); }
        }
    }

    public class ShellLinkObject
    {
        private readonly string sPath;
        private readonly List<KeyValuePair<string, string>> lines;

        internal ShellLinkObject(string sPath)
        {
            this.sPath = sPath;
            lines = File.ReadAllLines(sPath)
                .Where(l => l.Contains("="))
                .Select(l => new KeyValuePair<string, string>(l.Substring(0, l.IndexOf('=')), l.Substring(l.IndexOf('=') + 1)))
                .ToList();
        }

        public void SetIconLocation(string bs, int iIcon)
        {
            lines.RemoveAll(l => l.Key == "IconLocation");
            lines.Add(new KeyValuePair<string, string>("IconLocation", bs + "," + iIcon));
        }

        public void Save()
        {
            File.WriteAllLines(sPath, lines.Select(l => l.Key + "=" + l.Value));
        }
    }
}
