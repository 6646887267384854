using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HotFixWrapper.Tests
{
    /// <summary>
    /// A hotfix folder and an installed product recorded in the registry, in a new temporary folder.
    /// Paths the code builds with backslashes are single file names here, as on Linux they are.
    /// </summary>
    internal sealed class HotFixFolder : IDisposable
    {
        public readonly string Root;
        public readonly string Folder;
        /// <summary>
        /// Ends with '/', so names are appended straight to it; the same string is stored as
        /// InstallPath.
        /// </summary>
        public readonly string Install;

        static HotFixFolder()
        {
            // Mono keeps HKEY_LOCAL_MACHINE and HKEY_CLASSES_ROOT in files under this folder; it reads the setting once.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"));
        }

        /// <summary>
        /// Each instance clears the shared registry keys and sets ProgramFiles(x86) process-wide,
        /// which is why test parallelization is disabled.
        /// </summary>
        public HotFixFolder(string sProduct = "Act! Premium (Web)", string sLocale = "", string sFolderName = "hotfix")
        {
            Root = Path.Combine(Path.GetTempPath(), "hfw" + Guid.NewGuid().ToString("N"));
            Folder = Directory.CreateDirectory(Path.Combine(Root, sFolderName)).FullName;
            Install = Directory.CreateDirectory(Path.Combine(Root, "install")).FullName + "/";
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", Path.Combine(Root, "pf"));
            // Passing false means no exception when the key is absent, as on a fresh registry.
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            Registry.ClassesRoot.DeleteSubKeyTree("Outlook.Application", false);
            // A null product leaves no install recorded, so the code finds no product.
            if (sProduct != null)
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ACT\Install");
                key.SetValue("InstallPath", Install);
                key.SetValue("Product", sProduct);
                key.SetValue("Locale", sLocale);
                key.Close();
            }
        }

        /// <summary>The Outlook integration folder the code builds from ProgramFiles(x86).</summary>
        public string OutlookInt
        {
            get { return Path.Combine(Root, "pf") + @"\ACT\ACT for Web\ClientSrvs\Office\Outlook\"; }
        }

        public string Log
        {
            // ReadAllText throws if the run wrote no HotFix.log, and tests evaluate this after
            // every Run.
            get { return File.ReadAllText(Path.Combine(Folder, "HotFix.log")); }
        }

        public void Config(string sIni)
        {
            File.WriteAllText(Path.Combine(Folder, "HotFixConfig.ini"), sIni);
        }

        /// <summary>Writes files in the hotfix folder; the content of each is its name.</summary>
        public void Add(params string[] sNames)
        {
            foreach (string sName in sNames)
            {
                File.WriteAllText(Path.Combine(Folder, sName), sName);
            }
        }

        /// <summary>Writes a file at a path, creating its folder.</summary>
        public static void Write(string sPath, string sContent)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            File.WriteAllText(sPath, sContent);
        }

        /// <summary>
        /// Puts a stand-in of stubs/ (RegAsm.exe, gacutil.exe) where the code starts it, and returns the path of its log.
        /// Mono turns the backslashes of a program's path into separators before it starts it.
        /// </summary>
        public static string Stub(string sName, string sPath)
        {
            sPath = sPath.Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs", sName), sPath);
            // Tests read the arguments of each call from this file, one call per line.
            return sPath + ".log";
        }

        /// <summary>
        /// Windows absolute paths such as c:\Users\Public\Desktop are relative names on Linux, so
        /// files the code writes there land inside Folder.
        /// </summary>
        public string InFolder(string sName)
        {
            return Path.Combine(Folder, sName);
        }

        public bool Run()
        {
            // The code reads its config and files from the current directory, so it is restored
            // even when the run throws.
            string sCurrent = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Folder);
            try
            {
                return new HotFixTasks().RunHotFix();
            }
            finally
            {
                Directory.SetCurrentDirectory(sCurrent);
            }
        }

        public void Dispose()
        {
            // This removes the hotfix and install folders. Registry values stay until the next
            // constructor clears them.
            Directory.Delete(Root, true);
        }
    }
}
