/*
 * Copies sets of files named in an INI-style config file into folders under the install path. Each
 * copy method opens ConfigFile, reads one comma-separated list through AccessINI, splits it, and
 * copies every named file with overwrite on, writing one log line per file to swLog. A failed copy
 * is logged and sets the shared bFailed flag, and the loop then moves on to the next entry. The
 * methods share sInstallPath, ConfigFile, swLog, bFailed and the folder members of the class, and
 * none of them calls another. The order in which they run is left to their callers.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.IO;
using System.DirectoryServices;

namespace HotFixWrapper
{
    partial class HotFixTasks
    {
        /// <summary>
        /// Copies the hosted pipeline web files into nine folders under sInstallPath plus
        /// APFW\Opportunities\hostedPipeline, one section after another. Each section reads its own
        /// key from the APFWPipeline INI section. Every source file comes from the flat
        /// APFWPipeline folder in the current directory, whatever its destination. A failed file
        /// only sets bFailed. An exception from the directory or config steps, which sit outside
        /// the try blocks, leaves the method before the later sections run.
        /// </summary>
        private void CopyAPFWPipelineFiles()
        {
            // The Starting and Ending lines mark where this method's entries begin and end in the
            // log. Flush is called only once, at the end of the method.
            swLog.WriteLine("Starting CopyAPFWPipelineFiles...");

            // hostedPipeline folder
            swLog.WriteLine("Starting hostedPipeline...");
            // sFileName is declared outside the loops so the catch blocks can still name the entry
            // that was being copied when the exception was raised.
            string sFileName = string.Empty;
            // sInstallPath is joined with no separator added, so it must end in a backslash. For
            // example, an install path of X:\Site\ gives
            // X:\Site\APFW\Opportunities\hostedPipeline\.
            string sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\";
            // The folder is created first because File.Copy does not create a missing destination
            // directory. Without this step every copy in the section would fail with
            // DirectoryNotFoundException.
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            // FileMode.Open requires ConfigFile to exist. If it is missing, FileStream throws
            // FileNotFoundException, which nothing here catches, so the method ends before any
            // file is copied.
            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            // Moves the stream to byte 0 so that AccessINI parses the config from its first line.
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key hosted of section APFWPipeline. An empty value skips this section
            // entirely, and the destination folder is still left in place.
            string sKeys = accessINI.GetValue("APFWPipeline", "hosted");
            // Only commas separate entries. Spaces are not trimmed, so "a.js, b.js" gives a second
            // name of " b.js", and both the source and destination paths then carry the leading
            // space.
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                // String.Split keeps empty pieces, so "a.js,,b.js," yields four entries: a.js, "",
                // b.js and "". The check below skips the two empty ones. The result is held as an
                // Array, so each element comes back from GetValue as object and is turned into a
                // string.
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    // The try covers a single entry, so one missing or locked file is logged and
                    // the loop goes on to the next name.
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Overwrite is true, so a file of the same name already at the destination
                        // is replaced. The entry serves as both the source name under APFWPipeline
                        // and the destination name, so a file keeps its name when copied.
                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        // Logs the entry name, then the exception message on the next line.
                        // bFailed is only ever set to true in this method, never back to false, so
                        // one failure anywhere keeps it set for whatever reads it later.
                        swLog.WriteLine(sFileName + " failed to copy hosted files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

            // css folder
            swLog.WriteLine("Starting css...");
            // Clears the name left over from the hosted section before the css entries are read.
            sFileName = string.Empty;
            // css sits one level below hostedPipeline. CreateDirectory also builds any missing
            // parent, so this section works even if the first section's folder was never made.
            sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\css\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            // The config is opened again and a new AccessINI is built, so each section's lookup
            // parses the file from the start rather than reusing the earlier reader.
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            // Key css of APFWPipeline. Its names are read from the same APFWPipeline source folder
            // as the hosted files, so the same name listed in two sections copies the same source
            // file to two places.
            sKeys = accessINI.GetValue("APFWPipeline", "css");

            // A key with no value leaves the css folder created but empty.
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);

                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        // The failure text names the section, so log readers can tell which
                        // folder's list held the bad entry.
                        swLog.WriteLine(sFileName + " failed to copy css files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }  // images folder
            // The images section follows the same steps with key images. The folder name matches
            // the key name.
            swLog.WriteLine("Starting images...");
            sFileName = string.Empty;
            // The destination is a sibling of css, directly under hostedPipeline.
            sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\images\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            // Reads key images. Entries still come from the flat APFWPipeline source folder, not
            // from an images subfolder.
            sKeys = accessINI.GetValue("APFWPipeline", "images");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }
                        // Replaces any file of the same name already in the images folder.
                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy images files.\r\n" + ex.Message);
                        // The flag is set, and the loop continues with the next image name.
                        bFailed = true;
                    }

                }
            }    // lib folder
            // The lib section has key lib and copies into hostedPipeline\lib.
            swLog.WriteLine("Starting lib...");
            sFileName = string.Empty;
            // This folder is also the parent of the amcharts and css folders used by later
            // sections. Those sections create it again if needed, because CreateDirectory builds
            // missing parents.
            sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            // Reads key lib from the same APFWPipeline section.
            sKeys = accessINI.GetValue("APFWPipeline", "lib");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }
                        // Copies with overwrite into the lib folder itself, not into any of its
                        // subfolders.
                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy lib files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }    // libamchartsammap folder
            // Starts the libamchartsammap section.
            swLog.WriteLine("Starting libamchartsammap...");
            sFileName = string.Empty;
            // Three levels, lib\amcharts\ammap, are added to the base path here. CreateDirectory
            // creates each missing level in a single call.
            sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\amcharts\ammap\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            // This key name is the relative destination path with its backslashes removed:
            // lib\amcharts\ammap becomes libamchartsammap. The later nested sections follow the
            // same pattern.
            sKeys = accessINI.GetValue("APFWPipeline", "libamchartsammap");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }
                        // The source is still APFWPipeline\ plus the plain name, so the source
                        // folder keeps no nesting that matches the destination.
                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammap files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }    // libamchartsammapmapsjs folder
            // Starts the libamchartsammapmapsjs section.
            swLog.WriteLine("Starting libamchartsammapmapsjs...");
            sFileName = string.Empty;
            // Goes two levels deeper than the previous section, to lib\amcharts\ammap\maps\js. The
            // maps level is created here if it does not exist yet.
            sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\amcharts\ammap\maps\js\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            // Reads key libamchartsammapmapsjs.
            sKeys = accessINI.GetValue("APFWPipeline", "libamchartsammapmapsjs");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {

                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }
                        // A name listed both here and in another section is written to both
                        // folders from the single source file.
                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammapmapsjs files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }    // libamchartsammapmapssvg folder
            // Starts the libamchartsammapmapssvg section.
            swLog.WriteLine("Starting libamchartsammapmapssvg...");
            sFileName = string.Empty;
            // A sibling of the js folder under maps. It is created independently, so the order of
            // the two sections does not matter for folder creation.
            sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\amcharts\ammap\maps\svg\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            // Reads key libamchartsammapmapssvg.
            sKeys = accessINI.GetValue("APFWPipeline", "libamchartsammapmapssvg");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }
                        // Copies into maps\svg with overwrite.
                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammapmapssvg files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }    // libcssimages folder
            // Starts the libcssimages section.
            swLog.WriteLine("Starting libcssimages...");
            sFileName = string.Empty;
            // lib\css\images is a different folder from the top-level css and images folders
            // above, and it is fed by a separate key.
            sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\css\images\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            // Reads key libcssimages. Entries listed under css or images are not copied here.
            sKeys = accessINI.GetValue("APFWPipeline", "libcssimages");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }
                        // Copies into lib\css\images with overwrite.
                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libcssimages files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }    // src folder
            // The src section is the last of the nine.
            swLog.WriteLine("Starting src...");
            sFileName = string.Empty;
            // Copies into hostedPipeline\src, created along with its parents if missing.
            sDestPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\src\";
            if (!Directory.Exists(sDestPath))
            {
                Directory.CreateDirectory(sDestPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            // Reads key src of APFWPipeline.
            sKeys = accessINI.GetValue("APFWPipeline", "src");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }
                        // Copies with overwrite into the src folder.
                        File.Copy(@"APFWPipeline\" + sFileName, sDestPath + sFileName, true);
                        swLog.WriteLine("Copied " + sDestPath + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy src files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            // Logged only if every section got past its directory and config steps. An exception
            // in those steps ends the method before this line.
            swLog.WriteLine("Ending CopyAPFWPipelineFiles...");
            // This flush is the only one in the method, so all lines written since Starting are
            // pushed to the log here.
            swLog.Flush();
        }

        /// <summary>
        /// Returns the 32-bit Program Files folder. An IntPtr.Size of 8 means a 64-bit process. A
        /// non-empty PROCESSOR_ARCHITEW6432 means a 32-bit process running on 64-bit Windows.
        /// Either way the machine is 64-bit, so the ProgramFiles(x86) variable is read.
        /// </summary>
        private static string ProgramFilesx86()
        {
            if (8 == IntPtr.Size || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            // When neither test holds, the process and operating system are taken to be 32-bit,
            // and ProgramFiles is the only Program Files folder.
            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        /// <summary>
        /// Copies the names under key Files of section APFWActivities from the current directory
        /// into sInstallPath plus APFWACTIVITIES. This method creates no destination folder, so if
        /// that folder is missing, every copy throws into the catch and sets bFailed.
        /// </summary>
        private void CopyAPFWActivitiesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWActivitiesFiles...");

            string sFileName = string.Empty;

            // The config is opened read-only. A missing ConfigFile throws out of this method, and
            // the exception reaches the caller before the Files key is read.
            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWActivities", "Files");
            char[] delimiters = { ',' };
            // An empty Files value means this method copies nothing and logs only its Starting
            // line.
            if (sKeys.Length > 0)
            {
                // Trailing or doubled commas produce empty names, which the loop skips.
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // The source is the bare name, resolved against the process's current
                        // directory. Three strings are joined with nothing in between, so the file
                        // lands inside the folder only if APFWACTIVITIES ends with a backslash.
                        File.Copy(sFileName, sInstallPath + APFWACTIVITIES + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWACTIVITIES + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Activities files.\r\n" + ex.Message);
                        // The failure is recorded in bFailed, and the remaining names are still
                        // tried.
                        bFailed = true;
                    }

                }
            }

        }

        /// <summary>
        /// Copies the APFWAdmin list into sInstallPath plus APFWADMIN, following the same read,
        /// split and copy loop. This method writes no Ending line and never flushes swLog itself.
        /// </summary>
        private void CopyAPFWAdminFiles()
        {
            swLog.WriteLine("Starting CopyAPFWAdminFiles...");
            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWAdmin.
            string sKeys = accessINI.GetValue("APFWAdmin", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Overwrites any existing file of the same name in the admin folder. The
                        // source is the bare name in the current directory.
                        File.Copy(sFileName, sInstallPath + APFWADMIN + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWADMIN + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Admin files.\r\n" + ex.Message);
                        // The error goes to the log and the flag. No exception leaves the loop.
                        bFailed = true;
                    }

                }
            }

        }

        /// <summary>
        /// Copies the APFWActivitiesControls list into sInstallPath plus APFWACTIVITIESCONTROLS,
        /// using the same per-file try and catch as the other copy methods.
        /// </summary>
        private void CopyAPFWActivitiesControlsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWActivitiesControlsFiles...");

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // The section name is APFWActivitiesControls, separate from the APFWActivities section
            // read above, so the two lists are kept independently in the config.
            string sKeys = accessINI.GetValue("APFWActivitiesControls", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // The destination is built from APFWACTIVITIESCONTROLS, which sits between
                        // sInstallPath and the name with no separator added.
                        File.Copy(sFileName, sInstallPath + APFWACTIVITIESCONTROLS + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWACTIVITIESCONTROLS + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Activities files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

        }
        
        /// <summary>
        /// Copies the APFWAnalytics list into sInstallPath plus APFWANALYTICS. Like the other
        /// single-folder methods, it relies on the destination folder already existing.
        /// </summary>
        private void CopyAPFWAnalyticsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWAnalyticsFiles...");

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWAnalytics.
            string sKeys = accessINI.GetValue("APFWAnalytics", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // For example, the entry x.aspx reads x.aspx from the current directory
                        // and writes sInstallPath + APFWANALYTICS + x.aspx.
                        File.Copy(sFileName, sInstallPath + APFWANALYTICS + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWANALYTICS + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Analytics files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

        }

        /// <summary>
        /// Copies the APFWMarketingAutomation list into sInstallPath plus APFWMARKETINGAUTOMATION.
        /// </summary>
        private void CopyAPFWMarketingAutomationFiles()
        {
            swLog.WriteLine("Starting CopyAPFWMarketingAutomationFiles...");

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWMarketingAutomation. An empty value skips the loop.
            string sKeys = accessINI.GetValue("APFWMarketingAutomation", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Uses overwrite, so rerunning the method replaces the files it copied
                        // before.
                        File.Copy(sFileName, sInstallPath + APFWMARKETINGAUTOMATION + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWMARKETINGAUTOMATION + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy MarketingAutomation files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

        }

        /// <summary>
        /// Copies the APFWGroups list into sInstallPath plus APFWGroups. One entry is renamed on
        /// the way: the file shipped as groups_PagedTree.aspx is installed under the listed name.
        /// swLog is flushed after every line here, so the log is current up to the last step taken.
        /// </summary>
        private void CopyAPFWGroupsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWGroupsFiles...");
            // Flushing right after the Starting line writes it out before any copy is attempted.
            swLog.Flush();

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWGroups.
            string sKeys = accessINI.GetValue("APFWGroups", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Contains is a case-sensitive substring test. An entry named
                        // PagedTree.aspx takes this branch, and so does any longer name that
                        // includes that text.
                        if (sFileName.Contains("PagedTree.aspx"))
                        { // Change the NEW file name to destination file name
                            // The source here is always groups_PagedTree.aspx in the current
                            // directory, whatever the entry says. For an entry of PagedTree.aspx,
                            // that file is written to sInstallPath + APFWGroups + PagedTree.aspx.
                            File.Copy("groups_PagedTree.aspx", sInstallPath + APFWGroups + sFileName, true);
                            // The log line shows the destination folder joined with the source
                            // name, followed by the name the file was written under.
                            swLog.WriteLine("Copied " + sInstallPath + APFWGroups + "groups_PagedTree.aspx to " + sFileName);
                            swLog.Flush();
                        }
                        else
                        {
                            // Every other entry is copied under its own name from the current
                            // directory.
                            File.Copy(sFileName, sInstallPath + APFWGroups + sFileName, true);
                            swLog.WriteLine("Copied " + sInstallPath + APFWGroups + sFileName);
                            swLog.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Groups files.\r\n" + ex.Message);
                        swLog.Flush();
                        // Logged and flushed before the flag is set, so the error text is written
                        // out even if the process stops soon after.
                        bFailed = true;
                    }

                }
            }

        }

        /// <summary>
        /// Copies the APFWNotes list into sInstallPath plus APFWNotes. Each successful copy is
        /// flushed to the log as it happens.
        /// </summary>
        private void CopyAPFWNotesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWNotesFiles...");
            swLog.Flush();

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWNotes.
            string sKeys = accessINI.GetValue("APFWNotes", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Copies with overwrite. The source is resolved against the current
                        // directory.
                        File.Copy(sFileName, sInstallPath + APFWNotes + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWNotes + sFileName);
                        // Flushes per file, so the log shows exactly which copies finished.
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Notes files.\r\n" + ex.Message);
                        // On failure, the error line is written and bFailed is set.
                        bFailed = true;
                    }

                }
            }
        }

        /// <summary>
        /// Copies the APFWHistory list into sInstallPath plus APFWHistory. It flushes after the
        /// Starting line, after each copy and after each error.
        /// </summary>
        private void CopyAPFWHistoryFiles()
        {
            swLog.WriteLine("Starting CopyAPFWHistoryFiles...");
            swLog.Flush();

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWHistory.
            string sKeys = accessINI.GetValue("APFWHistory", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // APFWHistory is joined between the install path and the name, with no
                        // separator added by this code.
                        File.Copy(sFileName, sInstallPath + APFWHistory + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWHistory + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy History files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }
        }

        /// <summary>
        /// Copies the APFWImport list into sInstallPath plus APFWImport, flushing the log after
        /// every line it writes.
        /// </summary>
        private void CopyAPFWImportFiles()
        {
            swLog.WriteLine("Starting CopyAPFWImportFile...");
            swLog.Flush();

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWImport.
            string sKeys = accessINI.GetValue("APFWImport", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Replaces any existing file with the copy taken from the current
                        // directory.
                        File.Copy(sFileName, sInstallPath + APFWImport + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWImport + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Import files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }
        }

        /// <summary>
        /// Copies the APFWLibrary list into sInstallPath plus APFWLibrary, with the same per-file
        /// flushing as the Groups, History and Import methods.
        /// </summary>
        private void CopyAPFWLibraryFiles()
        {
            swLog.WriteLine("Starting CopyAPFWLibraryFiles...");
            swLog.Flush();

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWLibrary.
            string sKeys = accessINI.GetValue("APFWLibrary", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // The destination folder is not created here, so it must already exist
                        // under the install path.
                        File.Copy(sFileName, sInstallPath + APFWLibrary + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWLibrary + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy CopyAPFWLibraryFiles files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }
        }

        /// <summary>
        /// Copies the APFWLookups list into sInstallPath plus APFWLookups, flushing after each
        /// entry.
        /// </summary>
        private void CopyAPFWLookupsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWLookupsFiles...");
            swLog.Flush();

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWLookups.
            string sKeys = accessINI.GetValue("APFWLookups", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Copies with overwrite from the current directory.
                        File.Copy(sFileName, sInstallPath + APFWLookups + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWLookups + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Groups files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }
        }

        /// <summary>
        /// Copies the list under key Files of section APFW. Sources come from the APFW subfolder of
        /// the current directory, and the destination is sInstallPath plus the APFW member. The
        /// method writes Starting and Ending lines and flushes once at the end.
        /// </summary>
        private void CopyAPFWFiles()
        {
            swLog.WriteLine("Starting CopyAPFWFiles...");

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFW. The section name matches the source folder prefix
            // used below.
            string sKeys = accessINI.GetValue("APFW", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // The literal source prefix APFW\ and the APFW member in the destination
                        // are separate values. For an entry of y.js, the source is APFW\y.js
                        // relative to the current directory.
                        File.Copy(@"APFW\" + sFileName, sInstallPath + APFW + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFW + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy APFW files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            // Reached whenever the config opens, because failures inside the loop are caught.
            swLog.WriteLine("Ending CopyAPFWFiles...");
            swLog.Flush();
        }
        
        /// <summary>
        /// Copies the AFWValidationSrvcBin list from the current directory into sInstallPath plus
        /// AFWVALIDATIONSRVCBIN, then logs an Ending line and flushes.
        /// </summary>
        private void CopyAFWValidationSrvcBinFiles()
        {
            swLog.WriteLine("Starting CopyAFWValidationSrvcBinFiles...");

            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section AFWValidationSrvcBin.
            string sKeys = accessINI.GetValue("AFWValidationSrvcBin", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Copies with overwrite, so existing files in that folder are replaced.
                        File.Copy(sFileName, sInstallPath + AFWVALIDATIONSRVCBIN + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + AFWVALIDATIONSRVCBIN + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy APFW files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            swLog.WriteLine("Ending CopyAFWValidationSrvcBinFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Copies the APFWControls list into sInstallPath plus APFWCONTROLS, then logs an Ending
        /// line and flushes.
        /// </summary>
        private void CopyAPFWControlsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWControlsFiles...");
            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWControls.
            string sKeys = accessINI.GetValue("APFWControls", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // The source is the bare name. A name that is missing from the current
                        // directory makes File.Copy throw, which the catch logs.
                        File.Copy(sFileName, sInstallPath + APFWCONTROLS + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCONTROLS + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Controls files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            swLog.WriteLine("Ending CopyAPFWControlsFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Copies the list for the companies folder into sInstallPath plus APFWCOMPANIES, then logs
        /// an Ending line and flushes.
        /// </summary>
        private void CopyAPFWCompaniesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWCompaniesFiles...");
            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // The section looked up is spelled APFWComanies, and the config file must use exactly
            // that section name for this list to be found.
            string sKeys = accessINI.GetValue("APFWComanies", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Copies with overwrite into the folder named by APFWCOMPANIES.
                        File.Copy(sFileName, sInstallPath + APFWCOMPANIES + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCOMPANIES + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy Companies files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            swLog.WriteLine("Ending CopyAPFWCompaniesFiles...");
            swLog.Flush();
        }

        /// <summary>
        /// Copies the APFWComponentModel list into sInstallPath plus APFWCOMPONENTMODEL, then logs
        /// an Ending line and flushes.
        /// </summary>
        private void CopyAPFWComponentModelFiles()
        {
            swLog.WriteLine("Starting CopyAPFWComponentModelFiles...");
            string sFileName = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            // Reads key Files of section APFWComponentModel.
            string sKeys = accessINI.GetValue("APFWComponentModel", "Files");
            char[] delimiters = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(delimiters);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFileName = sKeyArray.GetValue(i).ToString();
                        if (sFileName == "")
                        {
                            continue;
                        }

                        // Copies with overwrite from the current directory. Any error is left to
                        // the catch below.
                        File.Copy(sFileName, sInstallPath + APFWCOMPONENTMODEL + sFileName, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCOMPONENTMODEL + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy ComponentModel files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            // The Ending line and the flush run after the loop, whether or not any copy failed.
            swLog.WriteLine("Ending CopyAPFWComponentModelFiles...");
            swLog.Flush();
        }

    }
}
