/*
 * Copies groups of web-application files into folders under the install path, with each group
 * listed in the config file. Every method opens ConfigFile, asks AccessINI for the "Files" key of
 * its own section, splits that value on commas and copies each non-empty entry, overwriting any
 * existing file. The destination is sInstallPath, then a per-group folder constant, then the entry
 * itself. Sources are relative paths resolved against the process's current directory, and the
 * four theme methods put a Themes subfolder in front of them. A failed entry is written to swLog
 * and raises the shared bFailed flag, and the loop moves on to the next entry, so the methods
 * write no shared state beyond swLog and bFailed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Configuration.Install;
using System.ServiceProcess;

namespace HotFixWrapper
{
    partial class HotFixTasks
    {
        #region Generic Files Copy routine Private
        /// <summary>
        /// Copies the list from the APFWCustomTables section into the APFWCUSTOMTABLES folder.
        /// Opening and reading the config sits outside the try, so a missing or unreadable config
        /// file throws to the caller instead of setting bFailed. Only per-entry copy errors are
        /// absorbed here.
        /// </summary>
        private void CopyAPFWCustomTablesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWCustomTablesFiles...");
            // Declared before the loop so the catch block can name the entry that was being copied
            // when the exception was thrown.
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            // The reader is handed to AccessINI at offset zero, so the section lookup sees the
            // whole file.
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            // The value is read as one comma-separated list of file names relative to the current
            // directory; the section name is the only thing that selects this group.
            string resFile = conFile.GetValue("APFWCustomTables", "Files");
            char[] delimiter = { ',' };
            // An empty value means nothing to copy, and the method then writes only its start and
            // end log lines.
            if (resFile.Length > 0)
            {
                // Split keeps empty pieces, so "a.xml,,b.xml," yields four entries: a.xml, "",
                // b.xml and "". Entries are not trimmed, so "a.xml, b.xml" gives " b.xml" with its
                // leading space, and that exact string is used as both source and target name.
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    // The try wraps a single entry, so one bad entry fails on its own and the
                    // entries after it are still attempted.
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        // Skips the empty pieces left by doubled or trailing commas without
                        // counting them as failures or logging them.
                        if (sLine == "")
                            continue;
                        // The same string names both ends. The source resolves against the current
                        // directory, and the target is plain concatenation with no separator
                        // inserted, so sInstallPath and the folder constant must carry their own
                        // trailing separators. An entry such as Sub\t.xml keeps its subfolder on
                        // both sides. With overwrite on, an existing target is replaced, while a
                        // missing target folder makes File.Copy throw.
                        File.Copy(sLine, sInstallPath + APFWCUSTOMTABLES + sLine, true);
                        // Written only after File.Copy returned, so each "Copied" line marks a
                        // file that was actually written.
                        swLog.WriteLine("Copied " + sInstallPath + APFWCUSTOMTABLES + sLine);
                    }
                    catch (Exception ex)
                    {
                        // Any exception lands here, for example a missing source, a missing
                        // destination folder, a read-only target or an invalid path character. The
                        // exception message follows the entry name on a new line.
                        swLog.WriteLine(sLine + " failed to copy CustomTables files.\r\n" + ex.Message);
                        // These methods only ever set bFailed to true and never clear it, so one
                        // failed entry in any group leaves the flag raised for whoever reads it
                        // afterwards.
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWCustomTablesFiles...");
            // Flushing at the end pushes this group's lines to disk before the caller's next step
            // runs.
            swLog.Flush();
        }

        /// <summary>
        /// Dashboard group: entries from the APFWDashboard section go into the APFWDASHBOARD
        /// folder. The per-entry flow matches the custom-tables copy, and only the section, the
        /// folder and the log text differ.
        /// </summary>
        private void CopyAPFWDashboardFiles()
        {
            swLog.WriteLine("Starting CopyAPFWDashboardFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWDashboard", "Files");
            char[] delimiter = { ',' };
            // A config line Files=home.aspx,chart.aspx leads to two copy attempts in that order,
            // and each attempt is logged on its own.
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // As elsewhere, the destination folder is not created here, so it must
                        // already exist under sInstallPath for any entry to succeed.
                        File.Copy(sLine, sInstallPath + APFWDASHBOARD + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWDASHBOARD + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Dashboard files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWDashboardFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Database group: entries from the APFWDatabase section go into the APFWDATABASE folder,
        /// one File.Copy per non-empty entry, with overwrite on.
        /// </summary>
        private void CopyAPFWDatabaseFiles()
        {
            swLog.WriteLine("Starting CopyAPFWDatabaseFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWDatabase", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                // A single entry without commas comes back as a one-element array, so
                // Files=data.mdb still runs the loop once.
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // Overwrite is on, so an existing file of the same name in the destination
                        // is replaced.
                        File.Copy(sLine, sInstallPath + APFWDATABASE + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWDATABASE + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Dashboard files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWDatabaseFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// DefineFieldsPages group: entries from the APFWDefineFieldsPages section go into
        /// APFWDEFINEFIELDSPAGES. The log is flushed straight after the start line, so that line
        /// reaches disk before the config file is opened, even if opening it throws.
        /// </summary>
        private void CopyAPFWDefineFieldsPagesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWDefineFieldsPagesFiles...");
            swLog.Flush();
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWDefineFieldsPages", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                // Entries may carry relative subpaths, and the same subpath is appended under
                // APFWDEFINEFIELDSPAGES on the target side.
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        File.Copy(sLine, sInstallPath + APFWDEFINEFIELDSPAGES + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWDEFINEFIELDSPAGES + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy DefineFieldsPages files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWControlsFiles...");
            swLog.Flush();
        }
        /// <summary>
        /// Dialogs group: entries from the APFWDialogs section are copied into the APFWDIALOGS
        /// folder.
        /// </summary>
        private void CopyAPFWDialogsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWDialogsFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWDialogs", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        // An entry that is only spaces is not empty, so it passes this check and
                        // File.Copy is attempted with it. Whatever exception that raises goes
                        // through the catch.
                        if (sLine == "")
                            continue;
                        File.Copy(sLine, sInstallPath + APFWDIALOGS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWDIALOGS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Dialogs files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWDialogsFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Stylesheet group: entries from the APFWCSS section go into the APFWCSS folder constant.
        /// Here the constant and the section name share the same spelling.
        /// </summary>
        private void CopyAPFWCSSFiles()
        {
            swLog.WriteLine("Starting CopyAPFWCSSFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWCSS", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                // Order in the list is the order of copying. A name listed twice is copied twice,
                // and the second copy overwrites the first with the same source.
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        File.Copy(sLine, sInstallPath + APFWCSS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCSS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy CSS files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWCSSFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// ACT theme: unlike the plain groups, the source is looked up under Themes\ACT\ below the
        /// current directory, while the destination and the log use the bare entry. Entry skin.css
        /// is copied from Themes\ACT\skin.css to sInstallPath + APFWAPPTHEMESACT + skin.css.
        /// </summary>
        private void CopyAPFWAppThemesACTFiles()
        {
            swLog.WriteLine("Starting CopyAPFWAppThemesACTFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWAppThemesACT", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // The source prefix is a literal with a trailing backslash, so the entry
                        // must not start with one of its own.
                        File.Copy("Themes\\ACT\\" + sLine, sInstallPath + APFWAPPTHEMESACT + sLine, true);
                        // The log shows only the destination, so the Themes\ACT source path does
                        // not appear in it.
                        swLog.WriteLine("Copied " + sInstallPath + APFWAPPTHEMESACT + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy ACT Themes files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWAppThemesACTFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Safari theme: same as the ACT theme copy, but sources come from Themes\Safari\ and land
        /// in APFWAPPTHEMESSAFARI.
        /// </summary>
        private void CopyAPFWAppThemesSafariFiles()
        {
            swLog.WriteLine("Starting CopyAPFWAppThemesSafariFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWAppThemesSafari", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // A missing Themes\Safari folder below the current directory makes every
                        // entry fail separately, each one logged and each one raising bFailed.
                        File.Copy("Themes\\Safari\\" + sLine, sInstallPath + APFWAPPTHEMESSAFARI + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWAPPTHEMESSAFARI + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Safari Themes files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWAppThemesSafariFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// ThemeGreen theme: sources come from Themes\ThemeGreen\ and are copied into
        /// APFWAPPTHEMESTHEMEGREEN under their bare entry names.
        /// </summary>
        private void CopyAPFWAppThemesThemeGreenFiles()
        {
            swLog.WriteLine("Starting CopyAPFWAppThemesThemeGreenFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWAppThemesThemeGreen", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // The entry may include a subfolder of the theme, such as images\bg.gif,
                        // and that subfolder must already exist on the destination side.
                        File.Copy("Themes\\ThemeGreen\\" + sLine, sInstallPath + APFWAPPTHEMESTHEMEGREEN + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWAPPTHEMESTHEMEGREEN + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy ThemesGreen files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWAppThemesThemeGreenFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// ThemeSilver theme: sources come from Themes\ThemeSilver\ and go into
        /// APFWAPPTHEMESTHEMESILVER, with the same per-entry logging and failure flag as the other
        /// theme copies.
        /// </summary>
        private void CopyAPFWAppThemesThemeSilverFiles()
        {
            swLog.WriteLine("Starting CopyAPFWAppThemesThemeSilverFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWAppThemesThemeSilver", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // The destination keeps the name the config gives, with no renaming
                        // between the theme folder and the install folder.
                        File.Copy("Themes\\ThemeSilver\\" + sLine, sInstallPath + APFWAPPTHEMESTHEMESILVER + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWAPPTHEMESTHEMESILVER + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy ThemesSilver files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWAppThemesThemeSilverFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Images group: entries from the APFWImages section are copied from the current directory
        /// into the APFWIMAGES folder.
        /// </summary>
        private void CopyAPFWImagesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWImagesFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWImages", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // Binary files are copied byte for byte by File.Copy. Nothing here reads
                        // or converts their content.
                        File.Copy(sLine, sInstallPath + APFWIMAGES + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWIMAGES + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Icons files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWImagesFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Left-navigation images: the section looked up is APFWImagesLeftNav, and entries land in
        /// APFWIMAGESLEFTNAV.
        /// </summary>
        private void CopyAPFWImagesLeftnavFiles()
        {
            swLog.WriteLine("Starting CopyAPFWImagesLeftnavFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWImagesLeftNav", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // As with the other plain groups, the destination folder has to exist
                        // already, because this method does not create it.
                        File.Copy(sLine, sInstallPath + APFWIMAGESLEFTNAV + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWIMAGESLEFTNAV + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy ImagesLeftNav files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWImagesLeftnavFiles...");
            swLog.Flush();
        }
        /// <summary>
        /// Master-page group: entries from the APFWMasterPages section are copied into
        /// APFWMASTERPAGES, replacing any existing file of the same name.
        /// </summary>
        private void CopyAPFWMasterPagesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWMasterPagesFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWMasterPages", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // The target name equals the entry string, so Site.master in the config
                        // becomes sInstallPath + APFWMASTERPAGES + Site.master.
                        File.Copy(sLine, sInstallPath + APFWMASTERPAGES + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWMASTERPAGES + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy MasterPages files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWMasterPagesFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Maps-and-directions group: entries from the APFWMapsAndDirections section go into the
        /// APFWMAPSANDDIRECTIONS folder.
        /// </summary>
        private void CopyAPFWMapsAndDirectionsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWMapsAndDirectionsFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWMapsAndDirections", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // A failure here, for example a locked target file, is absorbed by the
                        // catch, and the loop continues with the next entry.
                        File.Copy(sLine, sInstallPath + APFWMAPSANDDIRECTIONS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWMAPSANDDIRECTIONS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy MasterPages files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWMapsAndDirectionsFiles...");
            swLog.Flush();
        }
        /// <summary>
        /// Icon images: entries from the APFWImagesIcons section are copied into the
        /// APFWIMAGESICONS folder.
        /// </summary>
        private void CopyAPFWImagesIconsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWImagesIconsFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWImagesIcons", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // Sources resolve against the current directory at the time of the call,
                        // so the caller's working directory decides where these icons are read
                        // from.
                        File.Copy(sLine, sInstallPath + APFWIMAGESICONS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWIMAGESICONS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Icons files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWImagesIconsFiles...");
            swLog.Flush();
        }
        /// <summary>
        /// Big-button images: unlike most groups, this one creates its destination folder before
        /// copying, and only when the list is non-empty, so an empty list leaves the install tree
        /// untouched.
        /// </summary>
        private void CopyAPFWImagesBigButtonsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWImagesBigButtonsFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWImagesBigButtons", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                // The check and the creation sit outside the try. If creating the folder throws,
                // the exception reaches the caller without setting bFailed, and no entry of this
                // group is attempted. Directory.CreateDirectory also creates any missing parent
                // folders.
                if (!Directory.Exists(sInstallPath + APFWIMAGESBIGBUTTONS))
                    Directory.CreateDirectory(sInstallPath + APFWIMAGESBIGBUTTONS);
                for (int i = 0; i < resarray.Length; i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // With the folder now in place, a failure here comes from the source side
                        // or the target file itself.
                        File.Copy(sLine, sInstallPath + APFWIMAGESBIGBUTTONS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWIMAGESBIGBUTTONS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Big Buttons files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWImagesBigButtonsFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Opportunities group: entries from the APFWOpportunities section are copied into the
        /// APFWOPPORTUNITIES folder.
        /// </summary>
        private void CopyAPFWOpportunitiesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWOpportunitiesFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWOpportunities", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // A source entry that names a folder instead of a file makes File.Copy
                        // throw, and that entry is logged as failed.
                        File.Copy(sLine, sInstallPath + APFWOPPORTUNITIES + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWOPPORTUNITIES + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Opportunities files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWOpportunitiesFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Contact-view group: entries from the APFWViewsContacts section go into
        /// APFWVIEWSCONTACTS.
        /// </summary>
        private void CopyAPFWViewsContactsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWViewsContactsFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWViewsContacts", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // The folder constant is placed between the install path and the entry, so
                        // the constant decides the subtree and the entry decides the file within
                        // it.
                        File.Copy(sLine, sInstallPath + APFWVIEWSCONTACTS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWVIEWSCONTACTS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Views-Contacts files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWViewsContactsFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Contacts group: entries from the APFWContacts section are copied into the APFWCONTACTS
        /// folder with overwrite on.
        /// </summary>
        private void CopyAPFWContactsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWContactsFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWContacts", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // The source is read from the current directory under the same relative
                        // name that is used on the destination side.
                        File.Copy(sLine, sInstallPath + APFWCONTACTS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCONTACTS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy Contacts files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWContactsFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// T4AControls group: entries from the APFWT4AControls section go into APFWT4ACONTROLS,
        /// without creating that folder first.
        /// </summary>
        private void CopyAPFWT4AControlsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWT4AControlsFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWT4AControls", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        File.Copy(sLine, sInstallPath + APFWT4ACONTROLS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWT4ACONTROLS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy T4AControls files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWT4AControlsFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// T4ALic group: entries from the APFWT4ALic section go into APFWT4ACONTROLSLIC. This
        /// method makes sure the destination folder exists inside the per-entry try.
        /// </summary>
        private void CopyAPFWT4ALicFiles()
        {
            swLog.WriteLine("Starting CopyAPFWT4ALicFiles...");
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWT4ALic", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // Called for every non-empty entry. Directory.CreateDirectory does nothing
                        // when the folder already exists, so only the first call can create it. A
                        // failure to create the folder is logged against the current entry and
                        // raises bFailed, instead of propagating as it does in the big-buttons
                        // copy.
                        Directory.CreateDirectory(sInstallPath + APFWT4ACONTROLSLIC);
                        // Because the folder was just ensured, a failure here comes from the
                        // source file or an existing target that cannot be replaced.
                        File.Copy(sLine, sInstallPath + APFWT4ACONTROLSLIC + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWT4ACONTROLSLIC + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy CopyAPFWT4ALic files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWT4ALicFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Nested T4AControls controls: entries from the APFWT4AControlsControls section go into
        /// APFWT4ACONTROLSCONTROLS. The log is flushed right after the start line, so that line is
        /// kept even if reading the config throws.
        /// </summary>
        private void CopyAPFWT4AControlsControlsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWT4AControlsControlsFiles...");
            swLog.Flush();
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWT4AControlsControls", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // This group's folder is not created here, so it must exist already.
                        File.Copy(sLine, sInstallPath + APFWT4ACONTROLSCONTROLS + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWT4ACONTROLSCONTROLS + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy CopyAPFWT4AControlsControls files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWT4AControlsControlsFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Nested T4AControls files: entries from the APFWT4AControlsFiles section are copied into
        /// APFWT4ACONTROLSFILES. As in the controls copy, the start line is flushed before the
        /// config is opened.
        /// </summary>
        private void CopyAPFWT4AControlsFilesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWT4AControlsFilesFiles...");
            swLog.Flush();
            String sLine = string.Empty;
            StreamReader srFile =
                            new StreamReader(new FileStream(ConfigFile, FileMode.Open,
                            FileAccess.Read));
            srFile.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI conFile = new AccessINI(srFile);
            string resFile = conFile.GetValue("APFWT4AControlsFiles", "Files");
            char[] delimiter = { ',' };
            if (resFile.Length > 0)
            {
                Array resarray = resFile.Split(delimiter);
                for (int i = 0; i < (resarray.Length); i++)
                {
                    try
                    {
                        sLine = resarray.GetValue(i).ToString();
                        if (sLine == "")
                            continue;
                        // Each entry is copied on its own under its configured name, replacing any
                        // existing file there.
                        File.Copy(sLine, sInstallPath + APFWT4ACONTROLSFILES + sLine, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWT4ACONTROLSFILES + sLine);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sLine + " failed to copy CopyAPFWT4AControlsFilesFiles files.\r\n" + ex.Message);
                        // Failures in this last group raise the same shared bFailed flag as every
                        // other group in this class.
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWT4AControlsFilesFiles...");
            swLog.Flush();
        }
        #endregion
    }
}
