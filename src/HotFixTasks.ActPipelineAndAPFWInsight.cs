/*
 * Installs two sets of web files by copying them into fixed folder trees: one under the ACT
 * act.pipeline folder in Program Files, and one under the APFW Analytics hosted folder below
 * sInstallPath. Both methods belong to the same partial class and share its log writer swLog, the
 * ConfigFile path and the bFailed flag, which they set to true on a failed copy and never clear.
 * Each method works through a fixed list of destination folders in order. For each folder it
 * creates the folder if needed, reads a comma-separated file list from one key of the INI config,
 * and copies every listed file there, overwriting any existing copy. A failed copy is logged and
 * recorded in bFailed, and the loop moves on to the next file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Principal;
using Microsoft.Win32;
using System.ServiceProcess;
 
namespace HotFixWrapper
{
    partial class HotFixTasks
    {
        /// <summary>
        /// Fills C:\Program Files\ACT\act.pipeline\ and eight folders below it, in nine groups that
        /// run one after another. Each group reads a key of the ActPipeline section whose name is
        /// its folder path with the separators removed, or actpipeline for the root. Each listed
        /// name is used as a relative source path, so files are taken from the process's current
        /// directory. Only per-file copying sits inside a try; an exception while creating a folder
        /// or opening the config leaves this method and skips every later group.
        /// </summary>
        private void CopyActPipelineFiles()
        {

            swLog.WriteLine("Starting CopyActPipelineFiles...");
            // Flush writes the buffered log text out at once, so this progress line survives even
            // if a later step throws out of the method.
            swLog.Flush();
 


            swLog.WriteLine("Starting act.pipeline...");
            swLog.Flush();
            // Holds the entry being copied; the catch blocks use it to name the file in the
            // failure message.
            string sFileName = string.Empty;

            string sPathNoFile = @"C:\Program Files\ACT\act.pipeline\";
            // File.Copy does not create missing destination folders, so each group makes its
            // folder before copying into it.
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }


			swLog.WriteLine("Pipeline Path: " + sPathNoFile);
			swLog.Flush();

            // Each group opens its own reader on ConfigFile and builds a fresh AccessINI from it,
            // so no group depends on how far an earlier reader has read. This FileStream
            // constructor allows shared reads, so the file can be opened again while earlier
            // readers are still open.
            StreamReader objReader = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI = new AccessINI(objReader);

            String sFileList; //list of files returned from config INI
            // The value is used through its Length, so it must be a string. An empty value skips
            // the whole group, but the folder created above still remains.
            sFileList = configINI.GetValue("ActPipeline", "actpipeline");
            // Only commas separate names, and entries are not trimmed: "a.js, b.js" gives " b.js",
            // with a leading space, as the second name.
            char[] delimiters = { ',' };

            if (sFileList.Length > 0)
            {
                // For example, "main.js,,app.css" splits into three entries: main.js, an empty
                // string and app.css. A trailing comma likewise adds an empty last entry.
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        // Empty entries from doubled or trailing commas are skipped without
                        // logging or setting bFailed, so "main.js,,app.css" copies two files.
                        if (sFileName == "")
                            continue;

                        // The source is the bare name, resolved against the current directory. The
                        // destination is the folder plus the same name, so main.js goes to
                        // C:\Program Files\ACT\act.pipeline\main.js. Passing true replaces an
                        // existing file instead of failing.
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        // A missing source, a locked target or a lack of write access all end up
                        // here. The entry is logged with the exception message, and the loop
                        // continues with the next name.
                        swLog.WriteLine(sFileName + " failed to copy actinsight files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The css group repeats the steps above, using the css key and the css subfolder.
            swLog.WriteLine("Starting css...");
            swLog.Flush();
            sFileName = string.Empty;

            sPathNoFile = @"C:\Program Files\ACT\act.pipeline\css\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            // A second independent reader on the same config file, for the same reason as the
            // first.
            StreamReader objReader2 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader2.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI2 = new AccessINI(objReader2);

            sFileList = configINI2.GetValue("ActPipeline", "css"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        // This group does not flush after each success, so these lines may stay
                        // buffered until a later Flush call.
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy css files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The images group uses the images key and the images subfolder.
            swLog.WriteLine("Starting images...");
            swLog.Flush();
            sFileName = string.Empty;

            sPathNoFile = @"C:\Program Files\ACT\act.pipeline\images\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader3 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader3.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI3 = new AccessINI(objReader3);

            // Same split, skip and copy rules as the root group; only the key and the target
            // folder differ.
            sFileList = configINI3.GetValue("ActPipeline", "images"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy images files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The lib group copies the files listed under the lib key into act.pipeline\lib\.
            swLog.WriteLine("Starting lib...");
            swLog.Flush();
            sFileName = string.Empty;
            sPathNoFile = @"C:\Program Files\ACT\act.pipeline\lib\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader4 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader4.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI4 = new AccessINI(objReader4);

            // Names here are copied flat into lib\. A name that contains a backslash only works if
            // the matching subfolder already exists under lib\.
            sFileList = configINI4.GetValue("ActPipeline", "lib"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy lib files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The libamchartsammap group fills lib\amcharts\ammap\.
            swLog.WriteLine("Starting libamchartsammap...");
            swLog.Flush();
            sFileName = string.Empty;
            // CreateDirectory also makes any missing intermediate folders, so lib\amcharts is
            // created here even though no group copies files into it.
            sPathNoFile = @"C:\Program Files\ACT\act.pipeline\lib\amcharts\ammap\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader5 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader5.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI5 = new AccessINI(objReader5);

            // The key is the folder path with the separators removed: lib\amcharts\ammap becomes
            // libamchartsammap.
            sFileList = configINI5.GetValue("ActPipeline", "libamchartsammap"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammap files.\r\n" + ex.Message);
                        // This group flushes the log on failure but not on success.
                        swLog.Flush();
                        bFailed = true;
                    }
                }
            }



            // The libamchartsammapmapsjs group fills the maps\js folder below ammap.
            swLog.WriteLine("Starting libamchartsammapmapsjs...");
            swLog.Flush();
            sFileName = string.Empty;

            sPathNoFile = @"C:\Program Files\ACT\act.pipeline\lib\amcharts\ammap\maps\js\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader6 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader6.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI6 = new AccessINI(objReader6);

            // Same rules as above: empty entries are skipped, and each name is taken from the
            // current directory.
            sFileList = configINI6.GetValue("ActPipeline", "libamchartsammapmapsjs"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammapmapsjs files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The libamchartsammapmapssvg group fills the maps\svg folder below ammap.
            swLog.WriteLine("Starting libamchartsammapmapssvg...");
            swLog.Flush();
            sFileName = string.Empty;
            sPathNoFile = @"C:\Program Files\ACT\act.pipeline\lib\amcharts\ammap\maps\svg\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader7 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader7.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI7 = new AccessINI(objReader7);

            // Both success and failure lines are flushed in this group.
            sFileList = configINI7.GetValue("ActPipeline", "libamchartsammapmapssvg"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammapmapssvg files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }
                }
            }



            // The libcssimages group fills lib\css\images\. CreateDirectory also creates lib\css
            // on the way.
            swLog.WriteLine("Starting libcssimages...");
            swLog.Flush();
            sFileName = string.Empty;

            sPathNoFile = @"C:\Program Files\ACT\act.pipeline\lib\css\images\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader8 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader8.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI8 = new AccessINI(objReader8);

            // The files come from the libcssimages key and go flat into lib\css\images\.
            sFileList = configINI8.GetValue("ActPipeline", "libcssimages"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libcssimages files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }
                }
            }



            // The src group is the last one. Its start line is not flushed here; it is written out
            // by the next Flush call.
            swLog.WriteLine("Starting src...");
            sFileName = string.Empty;

            sPathNoFile = @"C:\Program Files\ACT\act.pipeline\src\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader9 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader9.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI9 = new AccessINI(objReader9);

            // The src key lists the files for act.pipeline\src\.
            sFileList = configINI9.GetValue("ActPipeline", "src"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy(sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy src files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }
                }
            }


            // This end line is written even if some copies failed. Callers learn of failures only
            // through bFailed.
            swLog.WriteLine("Ending CopyActPipelineFiles...");
            swLog.Flush();
        
        }

        /// <summary>
        /// Fills the APFW\Analytics\hosted tree below sInstallPath in ten groups, one more than the
        /// act.pipeline copy because lib\amcharts has its own group here. Keys come from the
        /// APFWInsight section and follow the same naming as in CopyActPipelineFiles, with hosted
        /// as the root key. Sources are read from an APFWInsight subfolder of the current directory
        /// rather than from the current directory itself. As in the other method, only the per-file
        /// copy is guarded, so a folder or config error ends the method early.
        /// </summary>
        private void CopyAPFWInsightFiles()
        {

            // In this method most progress lines are not flushed one by one; they reach the log
            // when the final Flush at the end runs, or earlier if the writer's buffer fills.
            swLog.WriteLine("Starting CopyAPFWInsightFiles...");



            swLog.WriteLine("Starting hosted...");
            string sFileName = string.Empty;
            // sInstallPath is joined by plain concatenation, so it must end with a backslash. An
            // install path of C:\App\ gives C:\App\APFW\Analytics\hosted\.
            string sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }


            // A fresh reader per group, as in CopyActPipelineFiles.
            StreamReader objReader = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI = new AccessINI(objReader);

            String sFileList; //list of files returned from config INI
            // The hosted key lists the files for the root of the hosted folder.
            sFileList = configINI.GetValue("APFWInsight", "hosted");
            char[] delimiters = { ',' };
            
            // An empty list skips the copy loop, but the folder created above stays in place.
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        
                        // The source is APFWInsight\<name> relative to the current directory. For
                        // example, app.js is copied from APFWInsight\app.js to <install
                        // path>APFW\Analytics\hosted\app.js, overwriting any existing file.
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " +sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and recorded, and the loop goes on with the next
                        // entry.
                        swLog.WriteLine(sFileName+" failed to copy hosted files.\r\n"+ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The css group copies the files listed under the css key into hosted\css\.
            swLog.WriteLine("Starting css...");
            sFileName = string.Empty;
            // Each group targets a deeper folder below the same hosted root.
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\css\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader2 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader2.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI2 = new AccessINI(objReader2);

            // The css key of the APFWInsight section is separate from the css key of ActPipeline,
            // even though both keys have the same name.
            sFileList = configINI2.GetValue("APFWInsight", "css"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        // Every source, whatever its group, comes from the same flat APFWInsight
                        // folder. Only the destination folder changes from group to group.
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy css files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The images group copies into hosted\images\.
            swLog.WriteLine("Starting images...");
            sFileName = string.Empty;
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\images\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader3 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader3.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI3 = new AccessINI(objReader3);

            // Same split and skip rules as the hosted group.
            sFileList = configINI3.GetValue("APFWInsight", "images"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy images files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The lib group copies into hosted\lib\.
            swLog.WriteLine("Starting lib...");
            sFileName = string.Empty;
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\lib\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader4 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader4.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI4 = new AccessINI(objReader4);

            // The lib key lists the files that go directly into hosted\lib\.
            sFileList = configINI4.GetValue("APFWInsight", "lib"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy lib files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The libamcharts group has no counterpart in CopyActPipelineFiles. It copies into
            // hosted\lib\amcharts\.
            swLog.WriteLine("Starting libamcharts...");
            sFileName = string.Empty;
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\lib\amcharts\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader5 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader5.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI5 = new AccessINI(objReader5);

            // The key follows the same pattern: lib\amcharts becomes libamcharts.
            sFileList = configINI5.GetValue("APFWInsight", "libamcharts"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamcharts files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The libamchartsammap group copies into lib\amcharts\ammap\.
            swLog.WriteLine("Starting libamchartsammap...");
            sFileName = string.Empty;
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\lib\amcharts\ammap\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader6 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader6.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI6 = new AccessINI(objReader6);

            // The libamchartsammap key of the APFWInsight section.
            sFileList = configINI6.GetValue("APFWInsight", "libamchartsammap"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammap files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The maps\js group copies into lib\amcharts\ammap\maps\js\. CreateDirectory also
            // makes maps\ if it is missing.
            swLog.WriteLine("Starting libamchartsammapmapsjs...");
            sFileName = string.Empty;
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\lib\amcharts\ammap\maps\js\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader7 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader7.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI7 = new AccessINI(objReader7);

            // Entries are read from libamchartsammapmapsjs. Names are not trimmed, so spaces after
            // commas become part of the file name.
            sFileList = configINI7.GetValue("APFWInsight", "libamchartsammapmapsjs"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammapmapsjs files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The maps\svg group copies into lib\amcharts\ammap\maps\svg\.
            swLog.WriteLine("Starting libamchartsammapmapssvg...");
            sFileName = string.Empty;
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\lib\amcharts\ammap\maps\svg\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader8 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader8.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI8 = new AccessINI(objReader8);

            // The libamchartsammapmapssvg key lists the files for this group.
            sFileList = configINI8.GetValue("APFWInsight", "libamchartsammapmapssvg"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libamchartsammapmapssvg files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The libcssimages group copies into lib\css\images\. CreateDirectory also creates
            // lib\css here.
            swLog.WriteLine("Starting libcssimages...");
            sFileName = string.Empty;
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\lib\css\images\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader9 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader9.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI9 = new AccessINI(objReader9);

            // The libcssimages key of the APFWInsight section.
            sFileList = configINI9.GetValue("APFWInsight", "libcssimages"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy libcssimages files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }



            // The src group is the last group of this method.
            swLog.WriteLine("Starting src...");
            sFileName = string.Empty;
            sPathNoFile = sInstallPath + @"APFW\Analytics\hosted\src\";
            if (!Directory.Exists(sPathNoFile))
            {
                Directory.CreateDirectory(sPathNoFile);
            }

            StreamReader objReader10 = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            objReader10.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI configINI10 = new AccessINI(objReader10);

            // The src key lists the files for hosted\src\.
            sFileList = configINI10.GetValue("APFWInsight", "src"); //list of files returned from config INI
            if (sFileList.Length > 0)
            {
                Array list = sFileList.Split(delimiters);
                for (int i = 0; i < list.Length; i++)
                {
                    try
                    {
                        sFileName = list.GetValue(i).ToString();
                        if (sFileName == "")
                            continue;
                        // Same copy rule as the other groups: from APFWInsight\<name>, overwriting
                        // the file in the target folder.
                        System.IO.File.Copy("APFWInsight\\" + sFileName, sPathNoFile + sFileName, true);
                        swLog.WriteLine("Copied " + sPathNoFile + sFileName);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFileName + " failed to copy src files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }


            // This final Flush writes out every line this method logged that has not been written
            // yet, including the unflushed progress and copy lines from all ten groups.
            swLog.WriteLine("Ending CopyAPFWInsightFiles...");
            swLog.Flush();
        }
    }
}
