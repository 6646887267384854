/*
 * Applies a hotfix's locale, 64-bit and plugin payloads to an existing install, using
 * comma-separated file lists that AccessINI reads from sections of the INI file at ConfigFile.
 * Sources are named relative to the process working directory: locale folders, x64, Plugins and
 * loose files. They are written under sInstallPath, into the system directories, or onto desktop
 * shortcuts. Each method logs to swLog and catches failures item by item, setting the shared
 * bFailed flag so the remaining items still run. Copyx64Files stores a registry Bitness value in
 * sBitness, and Copyx64LocaleSpecificFiles and GACx64Files act only when that field holds "x64",
 * so they rely on it being set first.
 */
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Linq;

namespace HotFixWrapper
{
      partial class HotFixTasks{
		
		#region Privates
		
		/// <summary>
        /// Copies the locale-specific web files to their respective install directories.
        /// </summary>
        private void CopyLocaleSpecificFilesWeb()
        {
            // Most log writes here are flushed at once, so the log on disk stays current even if a
            // later step ends the process.
            swLog.WriteLine("Starting CopyLocaleSpecificFilesWeb...");
            swLog.Flush();

            // Declared outside the loop so the catch handlers below can name the entry that was
            // being processed when the exception occurred.
            string sFileName = "";
            string sSourcePath, sLocaleLC;
            string sDestinationPath = "";

            sLocaleLC = "";
            // Both mobile targets start as the shared Mobile folder and the switch moves only
            // Mobile1 into a locale subfolder. A matched locale therefore gets the script in two
            // places, while an unmatched one writes the same file twice to the shared folder.
            string sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\";
            string sDestinationPathMobile2 = "APFW\\JavaScript\\Mobile\\";
            string sMobileJS = "ACTMobile.min.js";
            string sLayoutEditor = "CustomTables_LayoutEditor.zip";

            // Maps the install locale code to a culture folder name and to locale-specific source
            // file names. For example, "DE" gives "de-DE", "ACTMobileDE.min.js" and
            // "CustomTables_LayoutEditor.de.zip". An unmatched code leaves sLocaleLC empty, which
            // skips the bin copy below, but the mobile-script and layout-editor steps still run
            // with their default names.
            switch (sInstallLocale)
            {
                case "FR": sLocaleLC = "fr-FR";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\FR\\";
                    sMobileJS = "ACTMobileFR.min.js";
                    sLayoutEditor = "CustomTables_LayoutEditor.fr.zip";
                    break;
                case "CF": sLocaleLC = "fr-CA";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\CF\\";
                    sMobileJS = "ACTMobileCF.min.js";
                    sLayoutEditor = "CustomTables_LayoutEditor.fr.zip";
                    break;
                case "DE": sLocaleLC = "de-DE";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\DE\\";
                    sMobileJS = "ACTMobileDE.min.js";
                    sLayoutEditor = "CustomTables_LayoutEditor.de.zip";
                    break;
                // This case and those after it set no layout-editor name, so they keep the default
                // zip.
                case "AU": sLocaleLC = "en-au";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\AU\\";
                    sMobileJS = "ACTMobileAU.min.js";
                    break;
                case "CA": sLocaleLC = "en-ca";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\CA\\";
                    sMobileJS = "ACTMobileCA.min.js";
                    break;
                case "EU": sLocaleLC = "en-ie";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\EU\\";
                    sMobileJS = "ACTMobileEU.min.js";
                    break;
                case "UK": sLocaleLC = "en-gb";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\UK\\";
                    sMobileJS = "ACTMobileUK.min.js";
                    break;
                case "LA": sLocaleLC = "en-jm";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\LA\\";
                    sMobileJS = "ACTMobileLA.min.js";
                    break;
                case "ES": sLocaleLC = "es-ES";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\ES\\";
                    sMobileJS = "ACTMobileES.min.js";
                    break;
                case "PT": sLocaleLC = "pt-PT";
                    sDestinationPathMobile1 = "APFW\\JavaScript\\Mobile\\ES\\";
                    sMobileJS = "ACTMobilePT.min.js";
                    break;
            }

            // This folder is relative to the working directory. For "DE" it is
            // "de-DE_assembly_web"; for an unmatched locale it is "_assembly_web", which is never
            // used because the copy loop requires a culture.
            sSourcePath = sLocaleLC + "_assembly_web";
            swLog.WriteLine("Locale specific assembly web folder: " + sSourcePath);
            swLog.Flush();

            // Each method in this file opens the config file read-only and parses it afresh. The
            // reader is positioned at the start before AccessINI consumes it.
            FileStream file = new FileStream(ConfigFile, FileMode.Open, FileAccess.Read);
            StreamReader objStreamReader = new StreamReader(file);
            objStreamReader.BaseStream.Seek(0, SeekOrigin.Begin);
            swLog.WriteLine("Config stream reader created.");
            swLog.Flush();

            AccessINI cINI = new AccessINI(objStreamReader);
            // Entries are used exactly as split: spaces around commas become part of the name, and
            // an empty entry never matches a source file, so it is skipped.
            string sfileList = cINI.GetValue("LocaleSpecificAPFW", "Files");
            swLog.WriteLine("File list obtained.");
            swLog.Flush();


            if (sfileList.Length > 0)
            {
                char[] delimiter = new char[] { ',' };
                Array sfiles = sfileList.Split(delimiter);
                swLog.WriteLine("Created array of files.");
                swLog.Flush();

                if (sLocaleLC != "")
                {
                    // sInstallPath is joined without a separator, so it is expected to end in a
                    // backslash. When the expected culture folder is missing, the search below
                    // looks for another culture-style folder under bin.
                    if (!Directory.Exists(sInstallPath + "APFW\\bin\\" + sLocaleLC))
                    {
                        // we need to find the right one
                        try
                        {
                            // Scans bin subfolders whose names contain a hyphen and keeps one that
                            // holds the web UI resources assembly named in the check. If several
                            // qualify, the last one enumerated wins, because each match overwrites
                            // sDestinationPath.
                            foreach (var d in Directory.GetDirectories(sInstallPath + "\\APFW\\bin\\", "*-*"))
                            {
                                if (File.Exists(d + "\\Act.UI.Web.resources.dll"))
                                {
                                    sDestinationPath = d;
                                    swLog.WriteLine("Target path for locale specific files is " +sDestinationPath);
                                    swLog.Flush();
                                }
                            }
                        }
                        catch(Exception eSearch)
                        {
                            // A failed search is only logged; sDestinationPath stays empty and the
                            // fallback below applies.
                            swLog.WriteLine("Couldn't verify language directory.");
                            swLog.Flush();

                        }

                            swLog.WriteLine("Couldn't verify directory " + sInstallPath + "APFW\\bin" + sLocaleLC);
                            swLog.Flush();
                    }

                    // Falls back to the expected culture folder when no search ran or nothing
                    // matched. If that folder does not exist, each copy fails with
                    // DirectoryNotFoundException, which is caught per file.
                    if(sDestinationPath == "")
                        sDestinationPath = sInstallPath + "APFW\\bin\\" + sLocaleLC;
                    swLog.WriteLine("Target path: " + sDestinationPath);
                    swLog.Flush();

                    // A listed file is copied only if it exists in the source folder, overwriting
                    // the target. A missing source is skipped without being counted as a failure.
                    for (int i = 0; i < sfiles.Length; i++)
                    {
                        try
                        {
                            sFileName = sfiles.GetValue(i).ToString();
                            if (File.Exists(sSourcePath + "\\" + sFileName))
                            {
                                File.Copy(sSourcePath + "\\" + sFileName, sDestinationPath + "\\" + sFileName, true);
                                swLog.WriteLine("Copied " + sSourcePath + "\\" + sFileName + " to " + sDestinationPath + "\\" + sFileName);
                                swLog.Flush();
                            }
                        }
                        catch (UnauthorizedAccessException uex)
                        {
                            // Every handler logs the file name with the exception type, sets
                            // bFailed and lets the loop continue. PathTooLong, DirectoryNotFound
                            // and FileNotFound derive from IOException, so they must be listed
                            // before it, and Exception must come last.
                            swLog.WriteLine(sFileName + "UnauthorizedAccessException.\r\n" + uex.Message);
                            swLog.Flush();
                            bFailed = true;
                        }
                        catch (ArgumentNullException anex)
                        {
                            swLog.WriteLine(sFileName + "ArgumentNullException.\r\n" + anex.Message);
                            swLog.Flush();
                            bFailed = true;
                        }
                        catch (PathTooLongException ptex)
                        {
                            swLog.WriteLine(sFileName + "PathTooLongException.\r\n" + ptex.Message);
                            swLog.Flush();
                            bFailed = true;
                        }
                        catch (DirectoryNotFoundException dex)
                        {
                            swLog.WriteLine(sFileName + "DirectoryNotFoundException.\r\n" + dex.Message);
                            swLog.Flush();
                            bFailed = true;
                        }
                        catch (FileNotFoundException notFex)
                        {
                            swLog.WriteLine(sFileName + "FileNotFoundException.\r\n" + notFex.Message);
                            swLog.Flush();
                            bFailed = true;
                        }
                        catch (IOException iex)
                        {
                            swLog.WriteLine(sFileName + "IOException.\r\n" + iex.Message);
                            swLog.Flush();
                            bFailed = true;
                        }
                        catch (Exception rex)
                        {
                            swLog.WriteLine(sFileName + "Exception.\r\n" + rex.Message);
                            swLog.Flush();
                            bFailed = true;
                        }
                    }
                }
            }

            // Runs whether or not the file list is empty or the locale matched. The source is
            // renamed to the generic script name at both targets: for "FR", ACTMobileFR.min.js
            // becomes Mobile\FR\ACTMobile.min.js and Mobile\ACTMobile.min.js.
            if (File.Exists(sMobileJS))
            {
                // One try covers both copies, so a failure on the first target also skips the
                // second.
                try
                {
                    File.Copy(sMobileJS, sInstallPath + sDestinationPathMobile1 + "ACTMobile.min.js", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sMobileJS + " to: " + sInstallPath + sDestinationPathMobile1 + "ACTMobile.min.js");

                    File.Copy(sMobileJS, sInstallPath + sDestinationPathMobile2 + "ACTMobile.min.js", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sMobileJS + " to: " + sInstallPath + sDestinationPathMobile2 + "ACTMobile.min.js");
                }
                catch (Exception lsex)
                {
                    swLog.WriteLine(sFileName + " failed to copy locale specific files.\r\n" + lsex.Message);
                    bFailed = true;
                }
            }

            // FR and CF share the French zip, DE has its own, and all other locales use the
            // default name. Whichever file exists is written under the fixed name
            // CustomTables_LayoutEditor.zip, replacing the installed one.
            if (File.Exists(sLayoutEditor))
            {
                try
                {
                    File.Copy(sLayoutEditor, sInstallPath + "APFW\\T4AControls\\Files\\CustomTables_LayoutEditor.zip", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sLayoutEditor + " to: " + sInstallPath + "APFW\\T4AControls\\Files\\CustomTables_LayoutEditor.zip");
                }
                catch (Exception lsex)
                {
                    swLog.WriteLine(sFileName + " failed to copy locale specific files.\r\n" + lsex.Message);
                    bFailed = true;
                }
            }

            swLog.WriteLine("Ending CopyLocaleSpecificFilesWeb...");
            swLog.Flush();
        }
		
		/// <summary>
		/// Resets the icon of existing desktop shortcuts listed in the DesktopShortcuts section so
		/// that they point at executables under sInstallPath. No link is created or deleted, and
		/// each link's target is left as it is; only the icon location is changed and saved.
		/// </summary>
		private void recreateDesktopShortcuts()
		{
			swLog.WriteLine("Starting recreateDesktopShortcuts");
			
			string sShortcutName = string.Empty;
			string sShortcutPath = string.Empty;
			string sShortcutPath2 = string.Empty;
			string sExePath = string.Empty;

			FileStream file = new FileStream(ConfigFile, FileMode.Open, FileAccess.Read);
			StreamReader objStreamReader = new StreamReader(file);
			objStreamReader.BaseStream.Seek(0, SeekOrigin.Begin);
			AccessINI cINI = new AccessINI(objStreamReader);
			// Shortcut names are listed without the .lnk extension and are split on commas without
			// trimming.
			string sfileList = cINI.GetValue("DesktopShortcuts", "Files");
			// The current user's desktop is checked only when the all-users desktop has no link of
			// that name.
			string userDesktop = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

			if (sfileList.Length > 0)
			{
				char[] delimiter = new char[] { ',' };
				Array sfiles = sfileList.Split(delimiter);
				for (int i = 0; i < sfiles.Length; i++)
				{
					try
					{
						sShortcutName = sfiles.GetValue(i).ToString();
						// The all-users desktop is a fixed literal path. Path.Combine inserts the
						// backslash, and .lnk is appended to the listed name.
						sShortcutPath = Path.Combine(@"c:\Users\Public\Desktop", sShortcutName + ".lnk");
						sShortcutPath2 = Path.Combine(userDesktop, sShortcutName + ".lnk");

						swLog.WriteLine("Processing shortcut: " + sShortcutPath);
						if (File.Exists(sShortcutPath))
						{
							// Names are matched exactly with culture-aware CompareTo. Three names
							// map to the main executable, one to the scratchpad executable in the
							// install root, and one to the scratchpad executable under
							// Scratchpad\inst. A listed link that matches none of them is found
							// but left alone.
							if (sShortcutName.CompareTo("Act! Premium") == 0 || sShortcutName.CompareTo("Act! Premium (Web)") == 0 ||
								sShortcutName.CompareTo("Act! Pro") == 0)
							{
								// The numbered Flag lines mark each COM step, so the last one in
								// the log shows which call failed before the catch below.
								swLog.WriteLine("Flag1");

								sExePath = sInstallPath + "Act!.exe";

								swLog.WriteLine("Flag2");

								// Shell.NameSpace opens the folder, and Items().Item finds the
								// link by its file name. GetLink returns the ShellLinkObject,
								// SetIconLocation with index 0 takes the first icon in the
								// executable, and Save writes the change back to the .lnk file.
								Shell32.Shell shell = new Shell32.Shell();
								
								swLog.WriteLine("Flag3");

								// Only the all-users desktop folder is opened in these branches,
								// matching the path checked above.
								Shell32.Folder folder = shell.NameSpace(@"c:\Users\Public\Desktop");
								
								swLog.WriteLine("Flag4");

								Shell32.FolderItem link = folder.Items().Item(sShortcutName + ".lnk");
								
								swLog.WriteLine("Flag5");

								var shellLink = (Shell32.ShellLinkObject)link.GetLink;
								
								swLog.WriteLine("Flag6: " + sExePath);

								shellLink.SetIconLocation(sExePath, 0);
								
								swLog.WriteLine("Flag7");
								
								shellLink.Save();
								
								swLog.WriteLine("Flag8");
							} else if (sShortcutName.CompareTo("Act! Scratchpad") == 0)
							{
								// The standalone scratchpad link is pointed at the executable in
								// the install root.
								sExePath = sInstallPath + "Act! Scratchpad.exe";

								Shell32.Shell shell = new Shell32.Shell();
								Shell32.Folder folder = shell.NameSpace(@"c:\Users\Public\Desktop");
								Shell32.FolderItem link = folder.Items().Item(sShortcutName + ".lnk");
								
								var shellLink = (Shell32.ShellLinkObject)link.GetLink;
								shellLink.SetIconLocation(sExePath, 0);
								shellLink.Save();
							} else if (sShortcutName.CompareTo("Act! Scratchpad (Web)") == 0)
							{
								// The web scratchpad link uses the executable under
								// Scratchpad\inst.
								sExePath = sInstallPath + "Scratchpad\\inst\\Act! Scratchpad (Web).exe";

								Shell32.Shell shell = new Shell32.Shell();
								Shell32.Folder folder = shell.NameSpace(@"c:\Users\Public\Desktop");
								Shell32.FolderItem link = folder.Items().Item(sShortcutName + ".lnk");
								
								var shellLink = (Shell32.ShellLinkObject)link.GetLink;
								shellLink.SetIconLocation(sExePath, 0);
								shellLink.Save();
							}
							
						} else if (File.Exists(sShortcutPath2))
						{
							// On the per-user desktop only the web scratchpad link is handled;
							// other names found there stay untouched.
							if (sShortcutName.CompareTo("Act! Scratchpad (Web)") == 0)
							{
								sExePath = sInstallPath + "Scratchpad\\inst\\Act! Scratchpad (Web).exe";

								Shell32.Shell shell = new Shell32.Shell();
								// The folder is opened through DesktopDirectory, the physical
								// per-user desktop path, whereas the existence check used Desktop.
								Shell32.Folder folder = shell.NameSpace(System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
								Shell32.FolderItem link = folder.Items().Item(sShortcutName + ".lnk");
								
								var shellLink = (Shell32.ShellLinkObject)link.GetLink;
								shellLink.SetIconLocation(sExePath, 0);
								shellLink.Save();
							}
						} else
						{
							swLog.WriteLine("Couldn't find shortcut: " + sShortcutPath);
						}
						
					}
					catch (Exception lsex)
					{
						// Any failure, including a COM error from Shell32, is logged with the name
						// and the executable path chosen so far, sets bFailed, and processing
						// moves to the next name.
						swLog.WriteLine(sShortcutName + " failed to create new desktop shortcut: " + sShortcutName + " --- " + sExePath + ".\r\n" + lsex.Message);
						bFailed = true;
					}
				}
			}
			
			swLog.WriteLine("Ending recreateDesktopShortcuts");
		}
		
		/// <summary>
        /// Method to copy the 64-bit Outlook integration files if they exist in the x64 directory.
        /// </summary>
        private void Copyx64Files()
        {
            swLog.WriteLine("Starting Copyx64Files...");
            swLog.Flush();

            RegistryKey oMyOutlookkey;
            string sSubKey = "Outlook.Application\\CurVer";
            string sValue;
            RegistryKey OutlookBitnesskey = null;

            oMyOutlookkey = Registry.ClassesRoot.OpenSubKey(sSubKey, false);
            if (oMyOutlookkey != null)
            {
                swLog.WriteLine("Office install found...");
                swLog.Flush();
                sValue = "";
                // An empty value name reads the key's default value.
                sValue = oMyOutlookkey.GetValue(sValue).ToString();
                oMyOutlookkey.Close();
                swLog.WriteLine("Office current version is: " + sValue);
                swLog.Flush();
                char[] delimiter = new char[] { '.' };
                string[] split = sValue.Split(delimiter);
                // The version is the last dot-separated part of the CurVer value. For a value
                // ending in ".16" it is "16", which parses to 16, passes the check below, and
                // builds the subkey with "16.0".
                string sVersion = split[split.Length - 1];
                swLog.WriteLine("Version string separated: " + sVersion);
                swLog.Flush();

                // float.Parse uses the current culture and throws on a non-numeric last part. No
                // handler in this method catches that exception, so it reaches the caller.
                if (float.Parse(sVersion) >= 15)
                {
                    sSubKey = "SOFTWARE\\Microsoft\\Office\\" + sVersion + ".0\\Outlook";
                    // Opens HKLM explicitly through the 32-bit view, so the result does not depend
                    // on the bitness of this process. If the subkey is absent, OpenSubKey returns
                    // null, the GetValue below throws, and the catch only logs the error.
                    OutlookBitnesskey = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(sSubKey);
                    swLog.WriteLine("Office registry key found...");
                    swLog.Flush();

                    try
                    {
                        // A missing Bitness value yields the empty default, which routes control
                        // to the 64-bit view retry. If the key itself was null, sBitness keeps
                        // whatever value it held before.
                        sBitness = OutlookBitnesskey.GetValue("Bitness", "").ToString();
                        OutlookBitnesskey.Close();
                    }
                    catch (Exception bEx)
                    {
                        swLog.WriteLine("Exception checking for 64-bit Office registry" + bEx.ToString());
                    }
                    
                    // A non-empty bitness from the 32-bit view is final; only an empty one leads
                    // to the retry in the else branch.
                    if (!sBitness.Equals(""))
                    {
                        swLog.WriteLine("Office current version bitness is: " + sBitness);
                        swLog.Flush();
                        if (sBitness.Equals("x64"))
                        {
                            string sFilename = string.Empty;

                            // The config file is read only once bitness is known to be x64.
                            FileStream file = new FileStream(ConfigFile, FileMode.Open, FileAccess.Read);
                            StreamReader objStreamReader = new StreamReader(file);
                            objStreamReader.BaseStream.Seek(0, SeekOrigin.Begin);
                            AccessINI cINI = new AccessINI(objStreamReader);
                            string sfileList = cINI.GetValue("x64", "Files");

                            if (sfileList.Length > 0)
                            {
                                char[] delimiter2 = new char[] { ',' };
                                Array sfiles = sfileList.Split(delimiter2);
                                for (int i = 0; i < sfiles.Length; i++)
                                {
                                    try
                                    {
                                        sFilename = sfiles.GetValue(i).ToString();
                                        // There is no existence check, so a listed file missing
                                        // from the x64 folder throws here, is logged, and sets
                                        // bFailed. Targets go directly under sInstallPath and
                                        // overwrite the installed copy.
                                        File.Copy("x64\\" + sFilename, sInstallPath + sFilename, true);
                                        swLog.WriteLine("Copied " + sInstallPath + sFilename);
                                        swLog.Flush();
                                    }
                                    catch (Exception x64ex)
                                    {
                                        swLog.WriteLine(sFilename + " failed to copy to install directory.\r\n" + x64ex.Message);
                                        swLog.Flush();
                                        bFailed = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            swLog.WriteLine("Office is not 64-bit.");
                            swLog.Flush();
                        }
                    }
                    else
                    {
                        swLog.WriteLine("Office current version bitness registry key not found. Looking in non-redirected 64-bit registry...");
                        swLog.Flush();

                        // Opens the same subkey through the 64-bit view of HKLM.
                        OutlookBitnesskey = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(sSubKey);
                        
                        try
                        {
                            sBitness = OutlookBitnesskey.GetValue("Bitness", "").ToString();
                            OutlookBitnesskey.Close();
                        }
                        catch (Exception nrbEx)
                        {
                            // Unlike the 32-bit attempt, a failed lookup here also sets bFailed.
                            swLog.WriteLine("Exception checking for non-redirected 64-bit Office registry" + nrbEx.ToString());
                            swLog.WriteLine("Office bitness registry value can not be found. Hotfix failed.");
                            bFailed = true;
                        }

                        if (!sBitness.Equals(""))
                        {
                            swLog.WriteLine("Office current version bitness is: " + sBitness);
                            swLog.Flush();
                            if (sBitness.Equals("x64"))
                            {
                                string sFilename = string.Empty;

                                // This is the same copy loop as in the 32-bit branch.
                                FileStream file = new FileStream(ConfigFile, FileMode.Open, FileAccess.Read);
                                StreamReader objStreamReader = new StreamReader(file);
                                objStreamReader.BaseStream.Seek(0, SeekOrigin.Begin);
                                AccessINI cINI = new AccessINI(objStreamReader);
                                string sfileList = cINI.GetValue("x64", "Files");

                                if (sfileList.Length > 0)
                                {
                                    char[] delimiter2 = new char[] { ',' };
                                    Array sfiles = sfileList.Split(delimiter2);
                                    for (int i = 0; i < sfiles.Length; i++)
                                    {
                                        try
                                        {
                                            sFilename = sfiles.GetValue(i).ToString();
                                            File.Copy("x64\\" + sFilename, sInstallPath + sFilename, true);
                                            swLog.WriteLine("Copied " + sInstallPath + sFilename);
                                            swLog.Flush();
                                        }
                                        catch (Exception x64ex)
                                        {
                                            swLog.WriteLine(sFilename + " failed to copy to install directory.\r\n" + x64ex.Message);
                                            swLog.Flush();
                                            bFailed = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                swLog.WriteLine("Office is not 64-bit.");
                                swLog.Flush();
                            }
                        }
                    }
                }
                else
                {
                    // Versions below 15 skip both registry lookups and leave sBitness unchanged.
                    swLog.WriteLine("Office version detected is older than 2013. Skipping 64-bit integration patching...");
                    swLog.Flush();
                }

            }
            else
            {
                // Without the CurVer key nothing is read and sBitness keeps its earlier value,
                // which the later x64 steps then act on.
                swLog.WriteLine("Outlook.Application\\CurVer classes_root registry key not found.");
                swLog.Flush();
            }

            swLog.WriteLine("Ending Copyx64Files...");
            swLog.Flush();

        }

        /// <summary>
        /// Method to copy locale specific x64 DLL files if they exist in the ..x64/->locale<-/ directory.
        /// </summary>
        private void Copyx64LocaleSpecificFiles()
        {
            swLog.WriteLine("Starting Copyx64LocaleSpecificFiles...");
            swLog.Flush();

            string sFileName = "";
            string sSourcePath, sLocaleLC;
            string sDestinationPath = "";
            string sx64ACT9AB32DLL = "64_Act9AB32.dll";
            string sx64APFW9AB32DLL = "64_Apfw9AB32.dll";

            sLocaleLC = "";

            // For example, "UK" gives "en-gb", "64UK_Act9AB32.dll" and "64UK_Apfw9AB32.dll". An
            // unmatched locale keeps the unprefixed "64_" names and an empty culture.
            switch (sInstallLocale)
            {
                case "FR": sLocaleLC = "fr-FR";
                    sx64ACT9AB32DLL = "64FR_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64FR_Apfw9AB32.dll";
                    break;
                case "CF": sLocaleLC = "fr-CA";
                    sx64ACT9AB32DLL = "64CF_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64CF_Apfw9AB32.dll";
                    break;
                case "DE": sLocaleLC = "de-DE";
                    sx64ACT9AB32DLL = "64DE_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64DE_Apfw9AB32.dll";
                    break;
                case "AU": sLocaleLC = "en-au";
                    sx64ACT9AB32DLL = "64AU_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64AU_Apfw9AB32.dll";
                    break;
                case "CA": sLocaleLC = "en-ca";
                    sx64ACT9AB32DLL = "64CA_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64CA_Apfw9AB32.dll";
                    break;
                case "EU": sLocaleLC = "en-ie";
                    sx64ACT9AB32DLL = "64EU_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64EU_Apfw9AB32.dll";
                    break;
                case "UK": sLocaleLC = "en-gb";
                    sx64ACT9AB32DLL = "64UK_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64UK_Apfw9AB32.dll";
                    break;
                case "LA": sLocaleLC = "en-jm";
                    sx64ACT9AB32DLL = "64LA_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64LA_Apfw9AB32.dll";
                    break;
                case "ES": sLocaleLC = "es-ES";
                    sx64ACT9AB32DLL = "64ES_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64ES_Apfw9AB32.dll";
                    break;
                case "PT": sLocaleLC = "pt-PT";
                    sx64ACT9AB32DLL = "64PT_Act9AB32.dll";
                    sx64APFW9AB32DLL = "64PT_Apfw9AB32.dll";
                    break;
            }

            // For "UK" the source folder is x64\en-gb_assembly, relative to the working directory.
            sSourcePath = "x64\\" + sLocaleLC + "_assembly";
            swLog.WriteLine("LocaleSpecific - Office current version bitness is: " + sBitness);
            swLog.Flush();
            if (sBitness.Equals("x64"))
            {
                sFileName = string.Empty;

                FileStream file = new FileStream(ConfigFile, FileMode.Open, FileAccess.Read);
                StreamReader objStreamReader = new StreamReader(file);
                objStreamReader.BaseStream.Seek(0, SeekOrigin.Begin);
                AccessINI cINI = new AccessINI(objStreamReader);
                string sfileList = cINI.GetValue("x64LocaleSpecific", "Files");
   
                if (sfileList.Length > 0)
                {
                    char[] delimiter2 = new char[] { ',' };
                    Array sfiles = sfileList.Split(delimiter2);
                    
                    for (int i = 0; i < sfiles.Length; i++)
                    {
                        try
                        {
                            // An empty culture skips every entry, so an unmatched locale copies
                            // nothing from the list but still reaches the DLL steps below.
                            if (sLocaleLC != "")
                            {
                                // Here the culture folder sits directly under sInstallPath, not
                                // under APFW\bin as in the web method.
                                sDestinationPath = sInstallPath + sLocaleLC;

                                try
                                {
                                    sFileName = sfiles.GetValue(i).ToString();
                                    if (File.Exists(sSourcePath + "\\" + sFileName))
                                    {
                                        File.Copy(sSourcePath + "\\" + sFileName, sDestinationPath + "\\" + sFileName, true);
                                        swLog.WriteLine("LocaleSpecific - Copied " + sSourcePath + "\\" + sFileName + " to " + sDestinationPath + "\\" + sFileName);
                                        swLog.Flush();
                                    }
                                }
                                catch (UnauthorizedAccessException uex)
                                {
                                    // The inner handlers log by exception type and set bFailed for
                                    // each file. The derived IOException types come first, as the
                                    // compiler requires.
                                    swLog.WriteLine(sFileName + "UnauthorizedAccessException.\r\n" + uex.Message);
                                    swLog.Flush();
                                    bFailed = true;
                                }
                                catch (ArgumentNullException anex)
                                {
                                    swLog.WriteLine(sFileName + "ArgumentNullException.\r\n" + anex.Message);
                                    swLog.Flush();
                                    bFailed = true;
                                }
                                catch (PathTooLongException ptex)
                                {
                                    swLog.WriteLine(sFileName + "PathTooLongException.\r\n" + ptex.Message);
                                    swLog.Flush();
                                    bFailed = true;
                                }
                                catch (DirectoryNotFoundException dex)
                                {
                                    swLog.WriteLine(sFileName + "DirectoryNotFoundException.\r\n" + dex.Message);
                                    swLog.Flush();
                                    bFailed = true;
                                }
                                catch (FileNotFoundException notFex)
                                {
                                    swLog.WriteLine(sFileName + "FileNotFoundException.\r\n" + notFex.Message);
                                    swLog.Flush();
                                    bFailed = true;
                                }
                                catch (IOException iex)
                                {
                                    swLog.WriteLine(sFileName + "IOException.\r\n" + iex.Message);
                                    swLog.Flush();
                                    bFailed = true;
                                }
                                catch (Exception rex)
                                {
                                    swLog.WriteLine(sFileName + "Exception.\r\n" + rex.Message);
                                    swLog.Flush();
                                    bFailed = true;
                                }

                            }
                        }
                        catch (Exception x64ex)
                        {
                            swLog.WriteLine(sFileName + " failed to copy to install directory.\r\n" + x64ex.Message);
                            swLog.Flush();
                            bFailed = true;
                        }
                    }
                }

                // copys combined ENU and locale specific DLL to system32
                if (File.Exists(sx64ACT9AB32DLL))
                {
                    try
                    {
                        // Both system copies use the same source and the target name Act9AB32.dll.
                        // For a 32-bit process on 64-bit Windows, writes to
                        // Environment.SystemDirectory are redirected by the file system to
                        // SysWOW64, while the Sysnative alias reaches the real System32.
                        File.Copy(sx64ACT9AB32DLL, Environment.SystemDirectory + "\\Act9AB32.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sx64ACT9AB32DLL + " to: " + Environment.SystemDirectory + "\\Act9AB32.dll");
                    }
                    catch (Exception lsex)
                    {
                        swLog.WriteLine(sx64ACT9AB32DLL + " failed to copy locale specific files.\r\n" + lsex.Message);
                        bFailed = true;
                    }
                    // copys combined ENU and locale specific DLL to sysnative (64-bit Act! upgrade scenerio)
                    try
                    {
                        // A separate try means that a failure at one system location does not
                        // prevent the other copy.
                        File.Copy(sx64ACT9AB32DLL, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Sysnative") + "\\Act9AB32.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sx64ACT9AB32DLL + " to: " + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Sysnative") + "\\Act9AB32.dll");
                    }
                    catch (Exception lsex)
                    {
                        swLog.WriteLine(sx64ACT9AB32DLL + " failed to copy locale specific files.\r\n" + lsex.Message);
                        bFailed = true;
                    }
                }

                // Copied only when the installed product name contains "web", compared
                // case-insensitively, into a fixed x64 folder under the install's integration
                // tree.
                if (File.Exists(sx64APFW9AB32DLL) && sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        File.Copy(sx64APFW9AB32DLL, sInstallPath + "APFW\\OutlookInt\\inst\\program files\\ACT\\ACT for Web\\ClientSrvs\\Office\\Outlook\\x64\\Apfw9AB32.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sx64APFW9AB32DLL + " to: " + sInstallPath + "APFW\\OutlookInt\\inst\\program files\\ACT\\ACT for Web\\ClientSrvs\\Office\\Outlook\\x64\\Apfw9AB32.dll");
                    }
                    catch (Exception lsex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy locale specific files.\r\n" + lsex.Message);
                        bFailed = true;
                    }
                }
            }
            else
            {
                swLog.WriteLine("LocaleSpecific - Office is not 64-bit.");
                swLog.Flush();
            }

            swLog.WriteLine("LocaleSpecific - Ending Copyx64LocaleSpecificFiles...");
            swLog.Flush();

        }

        /// <summary>
        /// Method to GAC/Gacutil x64 specific assemblies that don't contain an exclusive locale
        /// </summary>
        private void GACx64Files()
        {
            swLog.WriteLine("Starting GACx64Files");
            swLog.Flush();

            // Unless sBitness is "x64", the method only logs its start and end.
            if (sBitness.Equals("x64"))
            {
                swLog.WriteLine("x64 Office install found.");
                swLog.Flush();
                
                string sFilename = "";

                FileStream file = new FileStream(ConfigFile, FileMode.Open, FileAccess.Read);
                StreamReader objStreamReader = new StreamReader(file);
                objStreamReader.BaseStream.Seek(0, SeekOrigin.Begin);
                AccessINI cINI = new AccessINI(objStreamReader);
                string sfileList = cINI.GetValue("x64GAC", "Files");

                if (sfileList.Length > 0)
                {
                    char[] delimiter2 = new char[] { ',' };
                    Array sfiles = sfileList.Split(delimiter2);
                    for (int i = 0; i < sfiles.Length; i++)
                    {
                        sFilename = sfiles.GetValue(i).ToString();
                        try
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo(sInstallPath + GACUTILEXE);
                            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            startInfo.Arguments = "/i x64\\" + sFilename;
                            // Only a failure to start the process reaches the catch. The exit code
                            // is not read, so the GACed line is logged once the tool ends,
                            // whatever result it produced.
                            Process.Start(startInfo).WaitForExit();
                            swLog.WriteLine("GACed " + sFilename);
                            swLog.Flush();
                        }
                        catch (Exception x64ex)
                        {
                            swLog.WriteLine(sFilename + " failed GAC.\r\n" + x64ex.ToString());
                            swLog.Flush();
                            bFailed = true;
                        }
                    }
                }
            }

            swLog.WriteLine("Ending GACx64Files");
            swLog.Flush();

        }
        /// <summary>
        /// Method to copy plugin files if they exist in the hotfix directory.
        /// </summary>
        private void CopyPluginFiles()
        {
            swLog.WriteLine("Starting CopyPluginFiles");
            swLog.Flush();
            
            string sFileName = "";
            string sSourcePath;
            string sDestinationPath = "";

            sSourcePath = "Plugins";

            FileStream file = new FileStream(ConfigFile, FileMode.Open, FileAccess.Read);
            StreamReader objStreamReader = new StreamReader(file);
            objStreamReader.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI cINI = new AccessINI(objStreamReader);
            // The section name doubles as the source folder name and the destination subfolder
            // name.
            string sfileList = cINI.GetValue("Plugins", "Files");
            
            if (sfileList.Length > 0)
            {
                char[] delimiter2 = new char[] { ',' };
                Array sfiles = sfileList.Split(delimiter2);			

                // sDestinationPath is always empty at this point, so the destination is always
                // sInstallPath followed by Plugins.
                if (sDestinationPath == "")
                {
                    sDestinationPath = sInstallPath + sSourcePath;
                }

                for (int i = 0; i < sfiles.Length; i++)
                {
                    try
                    {
                        sFileName = sfiles.GetValue(i).ToString();
                        if (File.Exists(sSourcePath + "\\" + sFileName))
                        {
                            // The installed file is moved to <name>.old only if no .old file
                            // exists yet, so the first backup survives repeated runs. For example,
                            // on a second run X.dll.old already exists, the move is skipped, and
                            // the copy below overwrites X.dll without a new backup.
                            string rename = Path.Combine(sDestinationPath, sFileName);
                            string newName = Path.Combine(sDestinationPath, sFileName + ".old");
                            if (File.Exists(rename) && !File.Exists(newName))
                            {
                                File.Move(rename, newName);
                            }
							
							// Names containing apfwplugin.dll, compared case-insensitively, are
							// copied only into installs whose product name contains "web". All
							// other names are always copied.
							if(!sFileName.ToLower().Contains("apfwplugin.dll") || sInstalledProduct.ToLower().Contains("web"))
							{
								File.Copy(sSourcePath + "\\" + sFileName, sDestinationPath + "\\" + sFileName, true);
							}else
							{
								swLog.WriteLine("Incompatible plugin-product pair: "+sFileName+", "+sInstalledProduct);
								swLog.Flush();
							}
                        }
                        swLog.WriteLine("Copied " + sDestinationPath + "\\" + sFileName);
                    }
                    catch (UnauthorizedAccessException uex)
                    {
                        // These handlers log by exception type and set bFailed without flushing
                        // each line; the Flush at the end of the method writes them out.
                        swLog.WriteLine(sFileName + "UnauthorizedAccessException.\r\n" + uex.Message);
                        bFailed = true;
                    }
                    catch (ArgumentNullException anex)
                    {
                        swLog.WriteLine(sFileName + "ArgumentNullException.\r\n" + anex.Message);
                        bFailed = true;
                    }
                    catch (PathTooLongException ptex)
                    {
                        swLog.WriteLine(sFileName + "PathTooLongException.\r\n" + ptex.Message);
                        bFailed = true;
                    }
                    catch (DirectoryNotFoundException dex)
                    {
                        swLog.WriteLine(sFileName + "DirectoryNotFoundException.\r\n" + dex.Message);
                        bFailed = true;
                    }
                    catch (FileNotFoundException notFex)
                    {
                        swLog.WriteLine(sFileName + "FileNotFoundException.\r\n" + notFex.Message);
                        bFailed = true;
                    }
                    catch (IOException iex)
                    {
                        swLog.WriteLine(sFileName + "IOException.\r\n" + iex.Message);
                        bFailed = true;
                    }
                    catch (Exception rex)
                    {
                        swLog.WriteLine(sFileName + "Exception.\r\n" + rex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyPluginFiles");
            swLog.Flush();

            
        }
		#endregion
		
	}
}
