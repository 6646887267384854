/*
 * Applies a hotfix kept in the current working directory to an installed product whose location,
 * product name and locale come from the registry. RunHotFix is the only public entry point. It
 * opens the shared log, reads the registry, then calls the copy steps in a fixed order. Web-only
 * steps run only when the product name contains "web", and the rest run for both product types.
 * Each step reopens HotFixConfig.ini and reads comma-separated file lists by section and key.
 * Single file failures are logged and set bFailed but do not stop the run, while an exception
 * escaping a step ends the remaining steps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace HotFixWrapper
{
    partial class HotFixTasks
    {
        #region Fields

        /// <summary>
        /// File name of the registration tool. It is appended to an install folder to build the
        /// process path used by the Outlook Integration and Mail Merge steps.
        /// </summary>
        private const string REGASM = "RegAsm.exe";
        private const string GACUTILEXE = "gacutil.exe";

        /// <summary>
        /// These folder constants are relative to sInstallPath and are joined to it by plain string
        /// concatenation. The registry InstallPath value must therefore end with a backslash, for
        /// example "C:\Inst\" + APFWCALENDARS gives "C:\Inst\APFW\Calendar\".
        /// </summary>
        private const string APFW = @"APFW\";
        private const string AFWVALIDATIONSRVCBIN = @"AFWValidationSrvc\bin\";
        /// <summary>
        /// This is the only folder constant with no trailing backslash, so callers add "\"
        /// themselves when they build a file path under it.
        /// </summary>
        private const string APFWJAVASCRIPT = @"APFW\JavaScript";
        private const string APFWWEBGRID3 = @"APFW\WebGrid3\";
        private const string APFWCALENDARS = @"APFW\Calendar\";
        private const string APFWACTIVITIES = @"APFW\Activities\";
        private const string APFWACTIVITIESCONTROLS = @"APFW\Activities\Controls\";
        private const string APFWADMIN = @"APFW\Admin\";
        private const string APFWANALYTICS = @"APFW\Analytics\";
        private const string APFWMARKETINGAUTOMATION = @"APFW\MarketingAutomation\";
        private const string APFWGroups = @"APFW\Groups\";
        private const string APFWNotes = @"APFW\Notes\";
        private const string APFWHistory = @"APFW\History\";
        private const string APFWImport = @"APFW\Import\";
        private const string APFWLibrary = @"APFW\Library\";
        private const string APFWLookups = @"APFW\Lookups\";
        private const string APFWCONTROLS = @"APFW\Controls\";
        private const string APFWCOMPANIES = @"APFW\Companies\";
        private const string APFWCOMPONENTMODEL = @"APFW\ComponentModel\";
        private const string APFWCUSTOMTABLES = @"APFW\CustomTables\";
        private const string APFWDASHBOARD = @"APFW\Dashboard\";
        private const string APFWDATABASE = @"APFW\Database\";
        private const string APFWDEFINEFIELDSPAGES = @"APFW\DefineFieldsPages\";
        private const string APFWDIALOGS = @"APFW\Dialogs\";
        private const string APFWCSS = @"APFW\CSS\";
        private const string APFWAPPTHEMESACT = @"APFW\App_Themes\ACT\";
        private const string APFWAPPTHEMESSAFARI = @"APFW\App_Themes\Safari\";
        private const string APFWAPPTHEMESTHEMEGREEN = @"APFW\App_Themes\ThemeGreen\";
        private const string APFWAPPTHEMESTHEMESILVER = @"APFW\App_Themes\ThemeSilver\";
        private const string APFWIMAGES = @"APFW\Images\";
        private const string APFWIMAGESLEFTNAV = @"APFW\Images\LeftNav\";
        private const string APFWIMAGESICONS = @"APFW\Images\Icons\";
        private const string APFWIMAGESBIGBUTTONS = @"APFW\Images\BigButtons\";
        private const string APFWMASTERPAGES = @"APFW\MasterPages\";
        private const string APFWMAPSANDDIRECTIONS = @"APFW\MapsAndDirections\";
        private const string APFWOPPORTUNITIES = @"APFW\Opportunities\";
        private const string APFWVIEWSCONTACTS = @"APFW\Views\Contacts\";
        private const string APFWCONTACTS = @"APFW\Contacts\";
        private const string APFWT4ACONTROLS = @"APFW\T4AControls\";
        private const string APFWT4ACONTROLSLIC = @"APFW\T4AControls\Lic\";
        private const string APFWT4ACONTROLSCONTROLS = @"APFW\T4AControls\Controls\";
        private const string APFWT4ACONTROLSFILES = @"APFW\T4AControls\Files\";

        /// <summary>
        /// The one log writer shared by every method. RunHotFix must create it before any other
        /// method runs, because all of them write to it without checking.
        /// </summary>
        private StreamWriter swLog;
        /// <summary>
        /// A sticky failure flag. The code shown only ever sets it to true, and RunHotFix returns
        /// its negation at the end.
        /// </summary>
        private bool bFailed = false;
        /// <summary>
        /// Name of the hotfix configuration file, resolved against the current directory. RunHotFix
        /// sets it, and each copy step opens it again for its own reader.
        /// </summary>
        private string ConfigFile = string.Empty;
        /// <summary>
        /// Root install folder read from the registry. Every APFW and Scratchpad destination is
        /// built by appending a relative folder to it.
        /// </summary>
        private string sInstallPath = string.Empty;
        private string sInstalledProduct = string.Empty;
        /// <summary>
        /// Either "WEB" or "WINDOWS". It decides whether the web-only copy steps and the web locale
        /// step run.
        /// </summary>
        private string sProductType = string.Empty;
        /// <summary>
        /// Locale code from the registry. CopyOutlookIntegrationAllInstaller uses it to choose a
        /// source folder.
        /// </summary>
        private string sInstallLocale = string.Empty;
        private string sBitness = string.Empty;
        /// <summary>
        /// Destination folder for Outlook Integration client files. RegAsm is started from this
        /// same folder.
        /// </summary>
        private string sOutlookIntInstallPath = string.Empty;
        private string sActMailMergerInstallPath = string.Empty;

        #endregion

        #region Run

        /// <summary>
        /// Applies the hotfix in the current folder to the installed Act! product. Returns false if any step failed.
        /// </summary>
        public bool RunHotFix()
        {
            // The log is created as HotFix.log in the current directory, and any log left by an
            // earlier run is overwritten.
            swLog = new StreamWriter("HotFix.log");
            ConfigFile = "HotFixConfig.ini";
            swLog.WriteLine("Starting HotFix in " + Directory.GetCurrentDirectory() + "...");

            // The key is opened read-only. If it is missing, the method skips every copy step and
            // only logs and reports failure.
            RegistryKey installKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ACT\Install", false);
            if (installKey == null)
            {
                swLog.WriteLine(@"No Act! install found: HKEY_LOCAL_MACHINE\SOFTWARE\ACT\Install is missing. Nothing was copied.");
                bFailed = true;
            }
            else
            {
                try
                {
                    // Each value defaults to an empty string when the name is absent, so later
                    // string calls on these fields do not meet null.
                    sInstallPath = installKey.GetValue("InstallPath", "").ToString();
                    sInstalledProduct = installKey.GetValue("Product", "").ToString();
                    sInstallLocale = installKey.GetValue("Locale", "").ToString();
                    installKey.Close();
                    // The test ignores case and matches a substring. A Product value of "Premium
                    // Web" lowers to "premium web", which contains "web" and gives "WEB". Any name
                    // without those three letters gives "WINDOWS".
                    sProductType = sInstalledProduct.ToLower().Contains("web") ? "WEB" : "WINDOWS";
                    // Both client install paths are fixed folders under the result of
                    // ProgramFilesx86(), whatever InstallPath the registry gives.
                    sOutlookIntInstallPath = ProgramFilesx86() + @"\ACT\ACT for Web\ClientSrvs\Office\Outlook\";
                    sActMailMergerInstallPath = ProgramFilesx86() + @"\ACT\ACT for Web\Mail Merge\";
                    swLog.WriteLine("Installed product: " + sInstalledProduct + " (" + sProductType + "), locale: " + sInstallLocale + ", path: " + sInstallPath);
                    // The log is flushed here so the detected install details reach the file even
                    // if a later step throws.
                    swLog.Flush();

                    ProcessFilesinCurrentFolder();

                    // Opening the config throws if HotFixConfig.ini is missing from the current
                    // directory. The catch below then ends the whole run.
                    StreamReader srAccessMainConfig = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
                    AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);
                    // The Application Files value is split on commas, and each element is passed
                    // on as a file name with no trimming or removal of empty entries.
                    CopyApplicationFiles(accessMainConfig.GetValue("Application", "Files").Split(','));

                    // The web-only steps run one after another in this order. Any exception that
                    // escapes one of them skips every later step, including the steps after this
                    // block.
                    if (sProductType == "WEB")
                    {
                        CopyAPFWFiles();
                        CopyAFWValidationSrvcBinFiles();
                        CopyAPFWJavaScriptFiles();
                        CopyAPFWCalendarFiles();
                        CopyAPFWActivitiesFiles();
                        CopyAPFWAdminFiles();
                        CopyAPFWActivitiesControlsFiles();
                        CopyAPFWAnalyticsFiles();
                        CopyAPFWMarketingAutomationFiles();
                        CopyAPFWGroupsFiles();
                        CopyAPFWNotesFiles();
                        CopyAPFWHistoryFiles();
                        CopyAPFWImportFiles();
                        CopyAPFWLibraryFiles();
                        CopyAPFWLookupsFiles();
                        CopyAPFWControlsFiles();
                        CopyAPFWCompaniesFiles();
                        CopyAPFWComponentModelFiles();
                        CopyAPFWCustomTablesFiles();
                        CopyAPFWDashboardFiles();
                        CopyAPFWDatabaseFiles();
                        CopyAPFWDefineFieldsPagesFiles();
                        CopyAPFWDialogsFiles();
                        CopyAPFWCSSFiles();
                        CopyAPFWAppThemesACTFiles();
                        CopyAPFWAppThemesSafariFiles();
                        CopyAPFWAppThemesThemeGreenFiles();
                        CopyAPFWAppThemesThemeSilverFiles();
                        CopyAPFWImagesFiles();
                        CopyAPFWImagesLeftnavFiles();
                        CopyAPFWMasterPagesFiles();
                        CopyAPFWMapsAndDirectionsFiles();
                        CopyAPFWImagesIconsFiles();
                        CopyAPFWImagesBigButtonsFiles();
                        CopyAPFWOpportunitiesFiles();
                        CopyAPFWViewsContactsFiles();
                        CopyAPFWContactsFiles();
                        CopyAPFWT4AControlsFiles();
                        CopyAPFWT4ALicFiles();
                        CopyAPFWT4AControlsControlsFiles();
                        CopyAPFWT4AControlsFilesFiles();
                        CopyAPFWInsightFiles();
                        CopyAPFWPipelineFiles();
                        CopyScratchPadInstall();
                        CopyOutlookIntegrationAllInstaller();
                        CopyMailMergerSatellites();
                        CopyOutlookIntegrationClient();
                        CopyActMailMergerClient();
                    }

                    // These steps run for both product types. Only the web locale step is gated
                    // again on sProductType.
                    CopyActInsightFiles();
                    CopyActPipelineFiles();
                    CopyLocaleSpecificFiles();
                    if (sProductType == "WEB")
                    {
                        CopyLocaleSpecificFilesWeb();
                    }
                    Copyx64Files();
                    Copyx64LocaleSpecificFiles();
                    GACx64Files();
                    CopyPluginFiles();
                    recreateDesktopShortcuts();
                }
                catch (Exception Ex)
                {
                    // Reaching this catch means a step threw outside its own per-file handling.
                    // The steps after it did not run, so the install may be only partly patched.
                    swLog.WriteLine("HotFix stopped." + "\r\n" + Ex.Message);
                    bFailed = true;
                }
            }

            // The log is closed only here. Every method in this class writes to it, so none may be
            // called after RunHotFix returns.
            swLog.WriteLine(bFailed ? "HotFix failed." : "HotFix succeeded.");
            swLog.Close();
            return !bFailed;
        }

        /// <summary>
        /// Copy the files of a folder, and of its sub-folders when asked, creating the destination folder.
        /// </summary>
        private void DirectoryCopy(string sSourceDirName, string sDestDirName, bool bCopySubDirs)
        {
            // Recursively mirrors one folder into another, overwriting files with the same name.
            // Per-file copy errors are logged, set bFailed, and the loop continues. If the source
            // folder is missing, the destination is still created first, then GetFiles throws to
            // the caller.
            DirectoryInfo dirSource = new DirectoryInfo(sSourceDirName);
            if (!Directory.Exists(sDestDirName))
            {
                Directory.CreateDirectory(sDestDirName);
            }

            // Only the files directly in the source folder are handled here. Sub-folders are
            // handled afterwards by recursion.
            foreach (FileInfo file in dirSource.GetFiles())
            {
                string sDestFile = Path.Combine(sDestDirName, file.Name);
                try
                {
                    // The overwrite flag replaces existing destination files. Files in the
                    // destination with no match in the source are left in place.
                    file.CopyTo(sDestFile, true);
                    swLog.WriteLine("Copied " + sDestFile);
                }
                catch (Exception Ex)
                {
                    swLog.WriteLine(file.FullName + " failed to copy to " + sDestDirName + "\r\n" + Ex.Message);
                    bFailed = true;
                }
            }

            if (bCopySubDirs)
            {
                foreach (DirectoryInfo subDir in dirSource.GetDirectories())
                {
                    // Each sub-folder is copied to the destination folder with the same name, for
                    // example source\a\b becomes dest\a\b. The creation step at the top of the
                    // call builds the destination sub-folder.
                    DirectoryCopy(subDir.FullName, Path.Combine(sDestDirName, subDir.Name), bCopySubDirs);
                }
            }
            swLog.Flush();
        }

        /// <summary>
        /// Find each file of that name under the folder and replace it with the hotfix's copy, unless the installed copy has a higher file version.
        /// </summary>
        private void CheckFileVersionReplaceInDir(string sFileName, string sDirectory)
        {
            // Searches the whole tree under sDirectory for files named sFileName and replaces each
            // match with the hotfix copy from the current directory. A match is skipped only when
            // its file version is strictly higher. If there are no matches, nothing is copied and
            // nothing fails.
            swLog.WriteLine("Find and replace " + sFileName + " in " + sDirectory);
            // The hotfix file is read relative to the current directory. If it is missing, this
            // throws before the loop, so the caller's catch handles it.
            Version vHotFix = GetFileVersion(sFileName);

            // The search includes every sub-folder. A name present in several places under the
            // tree is replaced at each of them, and a missing sDirectory throws to the caller.
            foreach (string sInstalledFile in Directory.GetFiles(sDirectory, sFileName, SearchOption.AllDirectories))
            {
                try
                {
                    Version vInstalled = GetFileVersion(sInstalledFile);
                    if (vInstalled > vHotFix)
                    {
                        swLog.WriteLine("Kept " + sInstalledFile + ": its version " + vInstalled + " is higher than " + vHotFix);
                    }
                    else
                    {
                        // The overwrite is in place at the found path, so the file keeps its
                        // original location under the tree.
                        File.Copy(sFileName, sInstalledFile, true);
                        swLog.WriteLine("Replaced " + sInstalledFile);
                    }
                }
                catch (Exception Ex)
                {
                    swLog.WriteLine(sInstalledFile + " failed to be replaced." + "\r\n" + Ex.Message);
                    bFailed = true;
                }
            }
            swLog.Flush();
        }

        private static Version GetFileVersion(string sFilePath)
        {
            // GetFullPath resolves a bare file name against the current directory. This is how the
            // hotfix copy is found in CheckFileVersionReplaceInDir.
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(Path.GetFullPath(sFilePath));
            return new Version(fileVersion.FileMajorPart, fileVersion.FileMinorPart, fileVersion.FileBuildPart, fileVersion.FilePrivatePart);
        }

        #endregion

        #region File Copies

        /// <summary>
        /// Copy MailMerger Satellites from c:\install folder to c:\APFW\OutlookInt folder
        /// </summary>
        private void CopyMailMergerSatellites()
        {
            swLog.WriteLine("Starting CopyMailMergerSatellites...");

            string sFileName = string.Empty;
            string sFilePath;
            // Destination base under the install path that mirrors the Mail Merge program folder
            // inside the Outlook Integration installer tree.
            string sFilePathDestFolder = sInstallPath + @"APFW\OutlookInt\inst\program files\ACT\ACT for Web\Mail Merge\";
            StreamReader srAccessMainConfig = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);
            // Three culture sub-folders of the current directory hold the satellite assemblies.
            // Each configured file is looked for in all three.
            string[] sFilePathSource = new string[3] { @"de-de_assembly\", @"fr-ca_assembly\", @"fr-fr_assembly\" };
            string sFilePathDest;
            //Fetch the MailMergerSatellites from the hotfixconfig file.
            string sMailMergerSatellites = accessMainConfig.GetValue("OutlookIntegration", "MailMergerSatellites");
            // An empty value skips the whole copy loop. Only the start and end lines are logged.
            if (sMailMergerSatellites.Length > 0)
            {
                char[] delimiters = new char[] { ',' };
                Array mailmerger = sMailMergerSatellites.Split(delimiters);
                //for each file read from config file, copy the file to Outlook Integration Installation folder.
                for (int i = 0; i < mailmerger.Length; i++)
                {
                    try
                    {
                        // Entries are used exactly as split, so a space after a comma stays part
                        // of the file name.
                        sFileName = mailmerger.GetValue(i).ToString();
                        
                        foreach (string sSource in sFilePathSource)
                        {
                            sFilePath = sSource + sFileName;
                            // For example, source "de-de_assembly\" with file "X.resources.dll"
                            // copies from de-de_assembly\X.resources.dll to the destination base
                            // plus "de-de\X.resources.dll".
                            sFilePathDest = sFilePathDestFolder + sSource.Replace("_assembly", "");
                            swLog.WriteLine("Looking for: " + sFilePath + " and " + sFilePathDest + sFileName);
                            // A satellite missing for one culture is only logged and does not set
                            // bFailed, so partial sets are accepted.
                            if (File.Exists(sFilePath))
                            {
                              		// The destination culture folder is not created here. If it is
                              		// absent, the copy throws, the catch marks failure, and the
                              		// remaining cultures for this file are skipped.
                              		File.Copy(sFilePath, sFilePathDest + sFileName, true);
                              		swLog.WriteLine("Copied " + sFilePath + " to " + sFilePathDest + sFileName);
                            }
                            else
                            {
                                swLog.WriteLine("Couldn't find: " + sFilePath);
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        // The try wraps all three cultures, so a failure on one file does not stop
                        // the loop over later files.
                        swLog.WriteLine(sFileName + " failed to copy to Outlook Integration satellite assembly." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyMailMergerSatellites...");
            swLog.Flush();
        }

        /// <summary>
        /// Copy All In One Instaler from Outlook Integration Install Folder to APFW
        /// </summary>
        private void CopyOutlookIntegrationAllInstaller()
        {
            swLog.WriteLine("Starting CopyOutlookIntegrationAllInstaller...");
            swLog.Flush();
            // The whole OutlookInt folder under APFW is the target, so the source installer tree
            // replaces everything in it.
            string sOIAllInstallerDest = sInstallPath + @"APFW\OutlookInt\";
            string sOIAllInstallerorig = @"OutlookIntInst\";

            // Locale codes FR, CF and DE pick a locale-specific source folder. Any other code,
            // including an empty one, keeps the default OutlookIntInst folder.
            switch (sInstallLocale)
            {
                case "FR":
                    sOIAllInstallerorig = @"FR_OutlookIntInst\";
                    break;
                case "CF":
                    sOIAllInstallerorig = @"CF_OutlookIntInst\";
                    break;
                case "DE":
                    sOIAllInstallerorig = @"DE_OutlookIntInst\";
                    break;
            }

            StreamReader srAccessMainConfig = new StreamReader(new FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srAccessMainConfig.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);

            // Runs only when the AllInstaller value contains "true" in any case, so "True" and
            // "TRUE" both qualify.
            if (accessMainConfig.GetValue("OutlookIntegration", "AllInstaller").ToLower().Contains("true"))
            {
                try
                {
                    // The existing destination is deleted only when the source also exists, so a
                    // missing source never wipes the installed copy. The later DirectoryCopy then
                    // throws on the missing source, and the catch marks failure.
                    if (Directory.Exists(sOIAllInstallerDest) && Directory.Exists(sOIAllInstallerorig))
                    {
                        swLog.WriteLine("Deleting: " + sOIAllInstallerDest);
                        // Deleting first makes the destination match the source exactly, with no
                        // leftover files from the earlier installer.
                        Directory.Delete(sOIAllInstallerDest, true);
                    }
                    swLog.WriteLine("Copying from: " + sOIAllInstallerorig);
                    swLog.WriteLine("Copying to: " + sOIAllInstallerDest);
                    swLog.Flush();

                    // Sub-folders are included, so the full installer tree is rebuilt. Per-file
                    // errors are handled inside DirectoryCopy and do not reach this catch.
                    DirectoryCopy(sOIAllInstallerorig, sOIAllInstallerDest, true);
                }
                catch (Exception Ex)
                {
                    swLog.WriteLine("Outlook Integration All Installer files failed to copy" + "\r\n" + Ex.Message);
                    swLog.Flush();
                    bFailed = true;
                }
            }
        }

        /// <summary>
        /// Copy Outlook Integration Clients.
        /// </summary>
        private void CopyOutlookIntegrationClient()
        {
            // One start-info object is reused for every RegAsm call. Only its arguments change
            // between the unregister and register runs.
            ProcessStartInfo info = new ProcessStartInfo(this.sOutlookIntInstallPath + REGASM);

            string sFileName = string.Empty;
            StreamReader srAccessMainConfig = new StreamReader(new FileStream(this.ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);

            //Fetch the clients from the HotFixConfig file
            string sOutlookIntClients = accessMainConfig.GetValue("OutlookIntegration", "Client");

            //for each client, UnRegsiter File, copy the file to Outlook Integration Installation folder and Register File.
            if (sOutlookIntClients.Length > 0)
            {
                char[] delimiters = new char[] { ',' };
                Array clients = sOutlookIntClients.Split(delimiters);

                for (int i = 0; i < clients.Length; i++)
                {
                    try
                    {
                        sFileName = clients.GetValue(i).ToString();

                        //UnRegister File
                        if (sFileName == "APFWOutlookServiceClient.dll" || sFileName == "ActOutlookAddinAPFW.dll")
                        {
                            // The two add-in assemblies are unregistered before they are
                            // overwritten. For example, ActOutlookAddinAPFW.dll yields the
                            // arguments /unregister "<Outlook path>ActOutlookAddinAPFW.dll".
                            string sUnRegArg = " /unregister \"" + this.sOutlookIntInstallPath + sFileName + "\"";
                            info.WindowStyle = ProcessWindowStyle.Hidden;
                            info.Arguments = sUnRegArg;
                            // The process is waited on, so the copy below starts only after
                            // unregistration has finished. The pause that follows adds another two
                            // seconds.
                            Process p = Process.Start(info);
                            p.WaitForExit();
                            p.Close();
                            swLog.WriteLine("unRegasm'd " + sFileName);
                            System.Threading.Thread.Sleep(2000);
                        }

                        //Copy File
                        File.Copy(sFileName, this.sOutlookIntInstallPath + sFileName, true);
                        // A fixed two-second pause follows every copy. It adds about six seconds
                        // per add-in DLL and two seconds for each other file.
                        System.Threading.Thread.Sleep(2000);
                        swLog.WriteLine("Copied " + this.sOutlookIntInstallPath + sFileName);

                        //Register File
                        if (sFileName == "APFWOutlookServiceClient.dll" || sFileName == "ActOutlookAddinAPFW.dll")
                        {
                            // The replaced assembly is registered again with /codebase, which
                            // records its file location, and /silent, which suppresses RegAsm's
                            // output.
                            string sRegArg = " /silent /codebase \"" + this.sOutlookIntInstallPath + sFileName + "\"";
                            info.WindowStyle = ProcessWindowStyle.Hidden;
                            info.Arguments = sRegArg;
                            Process p = Process.Start(info);
                            p.WaitForExit();
                            p.Close();
                            swLog.WriteLine("Regasm'd " + sFileName);
                            System.Threading.Thread.Sleep(2000);
                        }
                    }
                    catch (Exception Ex)
                    {
                        // An exception at any stage skips the rest of that file's unregister, copy
                        // and register sequence, then the loop continues with the next file.
                        swLog.WriteLine(sFileName + " failed to copy to Outlook Integration Client." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copy the Files from Initial step - Scratchpad to APFW\Scratchpad\inst
        /// </summary>
        private void CopyScratchPadInstall()
        {
            swLog.WriteLine("Starting CopyScratchPadInstall...");
            swLog.Flush();

            string sFileName = string.Empty;
            StreamReader srAccessMainConfig = new StreamReader(new FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srAccessMainConfig.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);

            //Fetch the files to be copied from Scratchapd Install Folder from config file
            string sScratchPadInstallFiles = accessMainConfig.GetValue("Scratchpad", "Install");

            //Copy the file to APFW\Scratchpad\inst folder
            if (sScratchPadInstallFiles.Length > 0)
            {
                char[] delimiters = new char[] { ',' };
                Array ScratchPadInstallFiles = sScratchPadInstallFiles.Split(delimiters);

                for (int i = 0; i < ScratchPadInstallFiles.Length; i++)
                {
                    try
                    {
                        sFileName = ScratchPadInstallFiles.GetValue(i).ToString();
                        
                        // Each configured file is searched for across the whole Scratchpad\inst
                        // tree, and version-checked replacement is used rather than a plain copy.
                        string sScratchPadInstallPath = sInstallPath + @"Scratchpad\inst\";
                        
                        // A missing Scratchpad\inst folder makes the search throw, and this catch
                        // records a failure for every configured file.
                        this.CheckFileVersionReplaceInDir(sFileName, sScratchPadInstallPath);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy to Outlook Integration Install Folder." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyScratchPadInstall...");
            swLog.Flush();
        }

        /// <summary>
        /// Copy the Files to copy ACT MailMerger Client from Hotfix Congih file to ACT Mail Merger Install Location
        /// </summary>
        private void CopyActMailMergerClient()
        {
            ProcessStartInfo info = new ProcessStartInfo(this.sActMailMergerInstallPath + REGASM);

            string sFileName = string.Empty;
            StreamReader srAccessMainConfig = new StreamReader(new FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srAccessMainConfig.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);

            //Fetch the clients from the HotFixConfig file
            string sActMailMergerClient = accessMainConfig.GetValue("ActMailMerger", "Client");

            //Copy the file to ACT Mail Merger Install Folder
            if (sActMailMergerClient.Length > 0)
            {
                char[] delimiters = new char[] { ',' };
                Array mailMergerClient = sActMailMergerClient.Split(delimiters);

                for (int i = 0; i < mailMergerClient.Length; i++)
                {
                    try
                    {
                        sFileName = mailMergerClient.GetValue(i).ToString();

                        // The match ignores case and looks for a substring, so any entry naming
                        // the Office 2007 add-in goes to the Office2007 sub-folder. All other
                        // entries go to the Mail Merge root.
                        if (sFileName.ToUpper().Contains("APFWOFFICE2007ADDIN.DLL"))
                        {
                            //Copy File
                            File.Copy(sFileName, sActMailMergerInstallPath + @"Office2007\" + sFileName, true);
                            System.Threading.Thread.Sleep(2000);
                            swLog.WriteLine("Copied " + sActMailMergerInstallPath + @"Office2007\" + sFileName);
                        }
                        else
                        {
                            //Copy File
                            File.Copy(sFileName, sActMailMergerInstallPath + sFileName, true);
                            System.Threading.Thread.Sleep(2000);
                            swLog.WriteLine("Copied " + sActMailMergerInstallPath + sFileName);
                        }
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy to Act Mail Merger Client." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copy the Files to copy JavaScript Files from Config file
        /// </summary>
        private void CopyAPFWJavaScriptFiles()
        {
            swLog.WriteLine("Starting CopyAPFWJavaScriptFiles..");

            string sFileName = string.Empty;
            StreamReader srAccessMainConfig = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);

            // The WebGrid3 list is handled first with plain overwriting copies into
            // APFW\WebGrid3\, and no version check is done.
            string sWebGrid3Files = accessMainConfig.GetValue("WebGrid3", "Files");

            char[] delimiters = new char[] { ',' };
            Array webGrid3Files;

            //Copy the files to APFW\WebGrid3 Folder
            if (sWebGrid3Files.Length > 0)
            {
                webGrid3Files = sWebGrid3Files.Split(delimiters);

                for (int i = 0; i < webGrid3Files.Length; i++)
                {
                    try
                    {
                        sFileName = webGrid3Files.GetValue(i).ToString();

                        // Empty entries, such as those from a trailing comma, are skipped rather
                        // than being treated as a file name.
                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sInstallPath + APFWWEBGRID3 + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWWEBGRID3 + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy JavaScript files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            //Fetch the files to be copied from javascript folder and copy it to APFW\javascript folder
            sWebGrid3Files = accessMainConfig.GetValue("JavaScript", "Files");

            // There is no length check before this split, but an empty value splits into one empty
            // entry, and the empty-name test below skips it.
            foreach (var file in sWebGrid3Files.Split(','))
            {
                try
                {
                    if (file == "")
                        continue;
                    
                    // Listed script names are copied straight into the JavaScript folder root,
                    // whatever their version. The test is a substring match, so "mega.js" contains
                    // "ga.js" and also takes this branch.
                    if (file.Contains("WalkMe.js") || file.Contains("json2.js") || file.Contains("TrialImportWizard.js") || file.Contains("HeaderMenus.js") || file.Contains("ActFullStory.js") || file.Contains("ga.js"))
                    {
                        File.Copy(file, sInstallPath + APFWJAVASCRIPT + @"\" + file, true);
                    }
                    else
                    {
                        // Any other script is replaced wherever it occurs under the JavaScript
                        // tree, unless the installed copy has a higher file version.
                        this.CheckFileVersionReplaceInDir(file, sInstallPath + APFWJAVASCRIPT);
                    }
                    		// This line is logged after either branch, including the direct-copy
                    		// branch.
                    		swLog.WriteLine("End find and replace for "+file+" in "+sInstallPath + APFWJAVASCRIPT);
                }
                catch (Exception Ex)
                {
                    swLog.WriteLine(file + " failed to copy JavaScript files." + "\r\n" + Ex.Message);
                    bFailed = true;
                }
            }
        }

        /// <summary>
        /// Copy the Files to copy APFW Calendar Files from Config file
        /// </summary>
        private void CopyAPFWCalendarFiles()
        {
            swLog.WriteLine("Starting CopyAPFWCalendarFiles...");
            swLog.Flush();

            string sFileName = string.Empty;
            StreamReader srAccessMainConfig = new StreamReader(new FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srAccessMainConfig.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);

            //Fetch the files to be copied from Calendar folder from config file
            string sActWebCalendarFiles = accessMainConfig.GetValue("APFWCalendar", "Files");

            //Copy the file to APFW\Calendar folder
            if (sActWebCalendarFiles.Length > 0)
            {
                char[] delimiters = new char[] { ',' };
                Array ActWebCalendarFiles = sActWebCalendarFiles.Split(delimiters);

                for (int i = 0; i < ActWebCalendarFiles.Length; i++)
                {
                    try
                    {
                        sFileName = ActWebCalendarFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        // A plain overwrite into APFW\Calendar\, with no version check. A missing
                        // destination folder makes the copy throw, and the catch records it.
                        File.Copy(sFileName, sInstallPath + APFWCALENDARS + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCALENDARS + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Calendar files." + "\r\n" + Ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWCalendarFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Copy the actinsight Files from Config file
        /// </summary>
        private void CopyActInsightFiles()
        {
            // Copies nine ActInsight file groups, each named by a key in the ActInsight section,
            // into fixed folders under the Program Files ActInsight tree. The groups share one
            // pattern: ensure the destination folder exists, read the key, split on commas, skip
            // empty entries, overwrite-copy each file, and log any failure.
            swLog.WriteLine("Starting CopyActInsightFiles...");
            swLog.WriteLine("Starting actinsight...");

            string sFileName = string.Empty;
            // This destination is a fixed absolute path, not one built from sInstallPath, and the
            // step runs for both product types.
            string sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\";
            if (!Directory.Exists(sDestPath))
            {
                // CreateDirectory also creates any missing parent folders. If it throws, for
                // example because access is denied, the exception leaves this method and stops the
                // rest of the run in RunHotFix.
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the actinsight files
            StreamReader srAccessMainConfig = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig = new AccessINI(srAccessMainConfig);
            string sActInsightFiles = accessMainConfig.GetValue("ActInsight", "actinsight");
            // One comma delimiter array is shared by all nine groups below.
            char[] delimiters = new char[] { ',' };
            if (sActInsightFiles.Length > 0)
            {
                Array ActInsightFiles = sActInsightFiles.Split(delimiters);
                for (int i = 0; i < ActInsightFiles.Length; i++)
                {
                    try
                    {
                        sFileName = ActInsightFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        // Source files are read from the current directory by bare name, so every
                        // group's files sit together in the hotfix folder. Two groups listing the
                        // same name would copy the same source file.
                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy actinsight files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // css
            swLog.WriteLine("Starting css...");
            sFileName = string.Empty;
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\css\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the css files
            StreamReader srAccessMainConfig1 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig1.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig1 = new AccessINI(srAccessMainConfig1);
            sActInsightFiles = accessMainConfig1.GetValue("ActInsight", "css");
            if (sActInsightFiles.Length > 0)
            {
                Array cssFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < cssFiles.Length; i++)
                {
                    try
                    {
                        sFileName = cssFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy css files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // images
            swLog.WriteLine("Starting images...");
            sFileName = string.Empty;
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\images\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the images files
            StreamReader srAccessMainConfig2 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig2.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig2 = new AccessINI(srAccessMainConfig2);
            sActInsightFiles = accessMainConfig2.GetValue("ActInsight", "images");
            if (sActInsightFiles.Length > 0)
            {
                Array imagesFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < imagesFiles.Length; i++)
                {
                    try
                    {
                        sFileName = imagesFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy images files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // lib
            swLog.WriteLine("Starting lib...");
            sFileName = string.Empty;
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\lib\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the lib files
            StreamReader srAccessMainConfig3 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig3.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig3 = new AccessINI(srAccessMainConfig3);
            sActInsightFiles = accessMainConfig3.GetValue("ActInsight", "lib");
            if (sActInsightFiles.Length > 0)
            {
                Array libFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < libFiles.Length; i++)
                {
                    try
                    {
                        sFileName = libFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy lib files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // libamcharts
            swLog.WriteLine("Starting libamcharts...");
            sFileName = string.Empty;
            // Nested library folders such as lib\amcharts\ammap\maps\js are each a separate key
            // and destination. A file goes only to the folder of the key that lists it.
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\lib\amcharts\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the amcharts files
            StreamReader srAccessMainConfig4 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig4.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig4 = new AccessINI(srAccessMainConfig4);
            sActInsightFiles = accessMainConfig4.GetValue("ActInsight", "libamcharts");
            if (sActInsightFiles.Length > 0)
            {
                Array libFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < libFiles.Length; i++)
                {
                    try
                    {
                        sFileName = libFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamcharts files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // libamchartsammap
            swLog.WriteLine("Starting libamchartsammap...");
            sFileName = string.Empty;
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\lib\amcharts\ammap\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the ammap files
            StreamReader srAccessMainConfig5 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig5.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig5 = new AccessINI(srAccessMainConfig5);
            sActInsightFiles = accessMainConfig5.GetValue("ActInsight", "libamchartsammap");
            if (sActInsightFiles.Length > 0)
            {
                Array libFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < libFiles.Length; i++)
                {
                    try
                    {
                        sFileName = libFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammap files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // libamchartsammapmapsjs
            swLog.WriteLine("Starting libamchartsammapmapsjs...");
            sFileName = string.Empty;
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\lib\amcharts\ammap\maps\js\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the map files
            StreamReader srAccessMainConfig6 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig6.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig6 = new AccessINI(srAccessMainConfig6);
            sActInsightFiles = accessMainConfig6.GetValue("ActInsight", "libamchartsammapmapsjs");
            if (sActInsightFiles.Length > 0)
            {
                Array libFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < libFiles.Length; i++)
                {
                    try
                    {
                        sFileName = libFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammapmapsjs files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // libamchartsammapmapssvg
            swLog.WriteLine("Starting libamchartsammapmapssvg...");
            sFileName = string.Empty;
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\lib\amcharts\ammap\maps\svg\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the map files
            StreamReader srAccessMainConfig7 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig7.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig7 = new AccessINI(srAccessMainConfig7);
            sActInsightFiles = accessMainConfig7.GetValue("ActInsight", "libamchartsammapmapssvg");
            if (sActInsightFiles.Length > 0)
            {
                Array libFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < libFiles.Length; i++)
                {
                    try
                    {
                        sFileName = libFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammapmapssvg files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // libcssimages
            swLog.WriteLine("Starting libcssimages...");
            sFileName = string.Empty;
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\lib\css\images\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the images files
            StreamReader srAccessMainConfig8 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig8.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig8 = new AccessINI(srAccessMainConfig8);
            sActInsightFiles = accessMainConfig8.GetValue("ActInsight", "libcssimages");
            if (sActInsightFiles.Length > 0)
            {
                Array libFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < libFiles.Length; i++)
                {
                    try
                    {
                        sFileName = libFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libcssimages files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }

            // src
            swLog.WriteLine("Starting src...");
            sFileName = string.Empty;
            sDestPath = @"C:\Program Files\ACT\act.insight\actinsight\src\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }

            //Copy the src files
            StreamReader srAccessMainConfig9 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            srAccessMainConfig9.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI accessMainConfig9 = new AccessINI(srAccessMainConfig9);
            sActInsightFiles = accessMainConfig9.GetValue("ActInsight", "src");
            if (sActInsightFiles.Length > 0)
            {
                Array srcFiles = sActInsightFiles.Split(delimiters);

                for (int i = 0; i < srcFiles.Length; i++)
                {
                    try
                    {
                        sFileName = srcFiles.GetValue(i).ToString();

                        if (sFileName == "")
                            continue;

                        File.Copy(sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception Ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy src files." + "\r\n" + Ex.Message);
                        bFailed = true;
                    }
                }
            }
            // The end marker is written only when no group threw past its per-file catch, since a
            // folder creation failure leaves the method early.
            swLog.WriteLine("Ending CopyActInsightFiles...");
            swLog.Flush();
        }
        #endregion
    }
}
