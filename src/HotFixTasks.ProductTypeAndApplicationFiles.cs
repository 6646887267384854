/*
 * Installs a hotfix's files from the working directory into an installed product.
 * ProcessFilesinCurrentFolder turns the "_win" or "_web" variants in the current folder into plain
 * .dll names for the product in sProductType and deletes the other product's variants.
 * CopyApplicationFiles then copies each listed file into sInstallPath, picking a variant source
 * for act!.exe, QlmLicenseWizard.exe and the Outlook add-ins from sInstalledProduct and the
 * installed .NET release. Both methods log to swLog, set bFailed on errors, and resolve relative
 * source names against the current directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace HotFixWrapper
{
    internal partial class HotFixTasks
    {
        /// <summary>
        /// Returns true once every file is handled; on the first exception it logs, sets bFailed
        /// and returns false, leaving earlier files already renamed and later ones untouched.
        /// </summary>
        public bool ProcessFilesinCurrentFolder()
        {
            string sCurrentPath = System.IO.Directory.GetCurrentDirectory();
            // GetFiles is not recursive, so only files directly in the current folder are
            // considered.
            String[] fileEntries = Directory.GetFiles(sCurrentPath);

            foreach (string fileName in fileEntries)
            {
                //Copy all the files of the same product type using the copy_prod.ext naming convention 
                //and delete the .dlls for the alternate product type in the process.
                try
                {
                    if (Path.GetFileName(fileName).Contains("_win") && sProductType == "WINDOWS")
                    {
                        // Everything from the last "_win" onward, extension included, is replaced
                        // by ".dll", e.g. "C:\fix\Act.Data_win.dll" becomes "C:\fix\Act.Data.dll";
                        // an existing file of that name is overwritten before the variant is
                        // deleted.
                        string tmpWin = fileName.Remove(fileName.LastIndexOf("_win")) + ".dll"; 
                        System.IO.File.Copy(fileName, tmpWin, true);
                        System.IO.File.Delete(fileName);
                    }
                    else if (Path.GetFileName(fileName).Contains("_web") && sProductType == "WEB")
                    {
                        string tmpWeb = fileName.Remove(fileName.LastIndexOf("_web")) + ".dll"; 
                        System.IO.File.Copy(fileName, tmpWeb, true);
                        System.IO.File.Delete(fileName);
                    }
                    else
                    {
                        // Reached when the marker belongs to the other product, or when
                        // sProductType is neither "WINDOWS" nor "WEB", in which case every marked
                        // file is deleted.
                        if (Path.GetFileName(fileName).Contains("_web") || Path.GetFileName(fileName).Contains("_win"))
                        {
                            System.IO.File.Delete(fileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    swLog.WriteLine(fileName + " failed to copy.\r\n" + ex.Message);
                    bFailed = true;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Each entry has its own try, so a failed copy is logged and sets bFailed but the loop
        /// goes on. Destinations are sInstallPath plus the bare name, so sInstallPath needs a
        /// trailing separator, e.g. "C:\Act\" + "Act.Core.dll".
        /// </summary>
        private void CopyApplicationFiles(System.Array applicationFiles)
        {
            string applicationFileString = string.Empty;
            for (int i = 0; i < applicationFiles.Length; i++)
            {
                try
                {
                    applicationFileString = applicationFiles.GetValue(i).ToString();
                    // The source is chosen by the first of "web", "standard" or "premium" found in
                    // sInstalledProduct; if none is found, act!.exe is neither copied nor logged.
                    if (applicationFileString.ToLower() == "act!.exe")//Copy the correct act!.exe file
                    {
                        if (sInstalledProduct.ToLower().Contains("web"))
                        {
                            System.IO.File.Copy("web_act!.exe", sInstallPath + applicationFileString, true);
                            swLog.WriteLine("Copied " + sInstallPath + "web_act!.exe");
                        }
                        else if (sInstalledProduct.ToLower().Contains("standard"))
                        {
                            System.IO.File.Copy("standard_act!.exe", sInstallPath + applicationFileString, true);
                            swLog.WriteLine("Copied " + sInstallPath + "standard_act!.exe");
                        }
                        else if (sInstalledProduct.ToLower().Contains("premium"))
                        {
                            System.IO.File.Copy("premium_act!.exe", sInstallPath + applicationFileString, true);
                            swLog.WriteLine("Copied " + sInstallPath + "premium_act!.exe");
                        }
                    }
                    else if (applicationFileString.ToLower() == "qlmlicensewizard.exe")
                    {
                        swLog.WriteLine("QlmLicenseWizard.exe detected...");
                        string sNetVersion = "";

                        RegistryKey key;
                        // If the key is missing, OpenSubKey returns null, the GetValue call below
                        // throws, the catch logs it, and sNetVersion stays empty.
                        key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full", false);
                        try
                        {
                            sNetVersion = key.GetValue("Release", "").ToString();
                            key.Close();
                            swLog.WriteLine(".NET version: " + sNetVersion);
                        }
                        catch (Exception exNetVer)
                        {
                            swLog.WriteLine("Exception getting .NET version from the registry. " + exNetVer.ToString());
                        }

                        // The comparison is on strings, which matches numeric order for six-digit
                        // values. Only a non-empty release below "379893" uses the copy in the
                        // current folder; an empty or unreadable value falls through to the
                        // Licensing_4.5.2 subfolder.
                        if (sNetVersion.CompareTo("379893") < 0 && sNetVersion != "")
                        {
                            System.IO.File.Copy(applicationFileString, sInstallPath + applicationFileString, true);
                            swLog.WriteLine("Copied: " + applicationFileString);
                        }
                        else
                        {
                            System.IO.File.Copy("Licensing_4.5.2\\"  + applicationFileString, sInstallPath + applicationFileString, true);
                            swLog.WriteLine("Copied: Licensing_4.5.2\\" + applicationFileString);
                        }
                    }
                    else if (applicationFileString.ToLower().Contains("actoutlookaddin") && sInstalledProduct.ToLower().Contains("standard"))//Pro tier detection - ActOutlookAddin.dll
                    {
                        swLog.WriteLine("Pro tier found. Looking for Pro ActOutlookAddin...");
                        if (System.IO.File.Exists("ProAddin\\" + applicationFileString))
                        {
                            swLog.WriteLine("Pro addin. Patching it in: " + sInstallPath + applicationFileString);
                            System.IO.File.Copy("ProAddin\\" + applicationFileString, sInstallPath + applicationFileString, true);
                        }
                    }
                    else if (applicationFileString.ToLower() == "act.office.outlook.addin.dll" && sInstalledProduct.ToLower().Contains("standard"))//Pro tier detection - Act.Office.Outlook.Addin.dll
                    {
                        swLog.WriteLine("Pro tier found. Looking for Pro Act.Office.Outlook.Addin.dll...");
                        if (System.IO.File.Exists("ProAddin\\Act.Office.Outlook.Addin.dll"))
                        {
                            swLog.WriteLine("Pro addin. Patching it in: " + sInstallPath + applicationFileString);
                            System.IO.File.Copy("ProAddin\\" + applicationFileString, sInstallPath + applicationFileString, true);
                        }
                    }
                    else if (applicationFileString.ToLower() == "act.outlook.service.desktop.dll" && sInstalledProduct.ToLower().Contains("standard"))//Pro tier detection - act.outlook.service.desktop.dll
                    {
                        swLog.WriteLine("Pro tier found. Looking for Pro act.outlook.service.desktop.dll...");
                        if (System.IO.File.Exists("ProAddin\\act.outlook.service.desktop.dll"))
                        {
                            swLog.WriteLine("Pro addin. Patching it in: " + sInstallPath + applicationFileString);
                            System.IO.File.Copy("ProAddin\\" + applicationFileString, sInstallPath + applicationFileString, true);
                        }
                    }
                    else if (applicationFileString == "")//Skip this nonsense!
                    {
                        swLog.WriteLine("Empty file list detected. Skipping Application patching...");
                    }
                    else
                    {
                        System.IO.File.Copy(applicationFileString, sInstallPath + applicationFileString, true);
                        swLog.WriteLine("Copied " + sInstallPath + applicationFileString);
                    }

                }
                catch (Exception ex)
                {
                    swLog.WriteLine(applicationFileString + " failed to copy.\r\n" + ex.Message);
                    bFailed = true;
                }
            }

            // Runs after the loop whether or not any copy failed, so adal.dll is removed from the
            // install folder in every case where it exists.
            if (File.Exists(sInstallPath + "adal.dll"))
            {
                File.Delete(sInstallPath + "adal.dll");
                swLog.WriteLine("Deleted " + sInstallPath + "adal.dll");
            }
            // Flushes the buffered log so these lines reach the file even though swLog stays open.
            swLog.Flush();
        }
    }
}
