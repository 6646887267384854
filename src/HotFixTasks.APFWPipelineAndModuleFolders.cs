using System;
using System.Linq;
using System.ServiceProcess;
using System.IO;
using System.DirectoryServices;

namespace HotFixWrapper
{
    partial class HotFixTasks
    {
        private void CopyAPFWPipelineFiles()
        {
            swLog.WriteLine("Starting CopyAPFWPipelineFiles...");

            // hostedPipeline folder
            swLog.WriteLine("Starting hostedPipeline...");
            string sFISFile = string.Empty;
            string sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWPipeline", "hosted");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);
                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy hosted files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

            // css folder
            swLog.WriteLine("Starting css...");
            sFISFile = string.Empty;
            sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\css\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            sKeys = accessINI.GetValue("APFWPipeline", "css");

            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);

                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy css files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }  // images folder
            swLog.WriteLine("Starting images...");
            sFISFile = string.Empty;
            sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\images\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            sKeys = accessINI.GetValue("APFWPipeline", "images");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }
                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);
                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy images files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }    // lib folder
            swLog.WriteLine("Starting lib...");
            sFISFile = string.Empty;
            sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            sKeys = accessINI.GetValue("APFWPipeline", "lib");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }
                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);
                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy lib files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }    // libamchartsammap folder
            swLog.WriteLine("Starting libamchartsammap...");
            sFISFile = string.Empty;
            sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\amcharts\ammap\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            sKeys = accessINI.GetValue("APFWPipeline", "libamchartsammap");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }
                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);
                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy libamchartsammap files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }    // libamchartsammapmapsjs folder
            swLog.WriteLine("Starting libamchartsammapmapsjs...");
            sFISFile = string.Empty;
            sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\amcharts\ammap\maps\js\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            sKeys = accessINI.GetValue("APFWPipeline", "libamchartsammapmapsjs");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {

                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }
                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);
                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy libamchartsammapmapsjs files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }    // libamchartsammapmapssvg folder
            swLog.WriteLine("Starting libamchartsammapmapssvg...");
            sFISFile = string.Empty;
            sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\amcharts\ammap\maps\svg\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            sKeys = accessINI.GetValue("APFWPipeline", "libamchartsammapmapssvg");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }
                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);
                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy libamchartsammapmapssvg files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }    // libcssimages folder
            swLog.WriteLine("Starting libcssimages...");
            sFISFile = string.Empty;
            sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\lib\css\images\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            sKeys = accessINI.GetValue("APFWPipeline", "libcssimages");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }
                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);
                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy libcssimages files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }    // src folder
            swLog.WriteLine("Starting src...");
            sFISFile = string.Empty;
            sApplicationPath = sInstallPath + @"APFW\Opportunities\hostedPipeline\src\";
            if (!Directory.Exists(sApplicationPath))
            {
                Directory.CreateDirectory(sApplicationPath);
            }
            srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            accessINI = new AccessINI(srReader);
            sKeys = accessINI.GetValue("APFWPipeline", "src");
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);
                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }
                        File.Copy(@"APFWPipeline\" + sFISFile, sApplicationPath + sFISFile, true);
                        swLog.WriteLine("Copied " + sApplicationPath + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy src files.\r\n" + ex.Message);
                        bFailed = true;
                    }
                }
            }
            swLog.WriteLine("Ending CopyAPFWPipelineFiles...");
            swLog.Flush();
        }

        private static string ProgramFilesx86()
        {
            if (8 == IntPtr.Size || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        private void CopyAPFWActivitiesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWActivitiesFiles...");

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWActivities", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWACTIVITIES + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWACTIVITIES + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Activities files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

        }

        private void CopyAPFWAdminFiles()
        {
            swLog.WriteLine("Starting CopyAPFWAdminFiles...");
            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWAdmin", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWADMIN + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWADMIN + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Admin files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

        }

        private void CopyAPFWActivitiesControlsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWActivitiesControlsFiles...");

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWActivitiesControls", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWACTIVITIESCONTROLS + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWACTIVITIESCONTROLS + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Activities files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

        }
        
        private void CopyAPFWAnalyticsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWAnalyticsFiles...");

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWAnalytics", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWANALYTICS + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWANALYTICS + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Analytics files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

        }

        private void CopyAPFWMarketingAutomationFiles()
        {
            swLog.WriteLine("Starting CopyAPFWMarketingAutomationFiles...");

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWMarketingAutomation", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWMARKETINGAUTOMATION + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWMARKETINGAUTOMATION + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy MarketingAutomation files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }

        }

        private void CopyAPFWGroupsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWGroupsFiles...");
            swLog.Flush();

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWGroups", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        if (sFISFile.Contains("PagedTree.aspx"))
                        { // Change the NEW file name to destination file name
                            File.Copy("groups_PagedTree.aspx", sInstallPath + APFWGroups + sFISFile, true);
                            swLog.WriteLine("Copied " + sInstallPath + APFWGroups + "groups_PagedTree.aspx to " + sFISFile);
                            swLog.Flush();
                        }
                        else
                        {
                            File.Copy(sFISFile, sInstallPath + APFWGroups + sFISFile, true);
                            swLog.WriteLine("Copied " + sInstallPath + APFWGroups + sFISFile);
                            swLog.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Groups files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }

        }

        private void CopyAPFWNotesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWNotesFiles...");
            swLog.Flush();

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWNotes", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWNotes + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWNotes + sFISFile);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Notes files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
        }

        private void CopyAPFWHistoryFiles()
        {
            swLog.WriteLine("Starting CopyAPFWHistoryFiles...");
            swLog.Flush();

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWHistory", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWHistory + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWHistory + sFISFile);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy History files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }
        }

        private void CopyAPFWImportFiles()
        {
            swLog.WriteLine("Starting CopyAPFWImportFile...");
            swLog.Flush();

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWImport", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWImport + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWImport + sFISFile);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Import files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }
        }

        private void CopyAPFWLibraryFiles()
        {
            swLog.WriteLine("Starting CopyAPFWLibraryFiles...");
            swLog.Flush();

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWLibrary", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWLibrary + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWLibrary + sFISFile);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy CopyAPFWLibraryFiles files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }
        }

        private void CopyAPFWLookupsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWLookupsFiles...");
            swLog.Flush();

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWLookups", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWLookups + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWLookups + sFISFile);
                        swLog.Flush();
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Groups files.\r\n" + ex.Message);
                        swLog.Flush();
                        bFailed = true;
                    }

                }
            }
        }

        private void CopyAPFWFiles()
        {
            swLog.WriteLine("Starting CopyAPFWFiles...");

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFW", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(@"APFW\" + sFISFile, sInstallPath + APFW + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFW + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy APFW files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            swLog.WriteLine("Ending CopyAPFWFiles...");
            swLog.Flush();
        }
        
        private void CopyAFWValidationSrvcBinFiles()
        {
            swLog.WriteLine("Starting CopyAFWValidationSrvcBinFiles...");

            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("AFWValidationSrvcBin", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + AFWVALIDATIONSRVCBIN + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + AFWVALIDATIONSRVCBIN + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy APFW files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            swLog.WriteLine("Ending CopyAFWValidationSrvcBinFiles...");
            swLog.Flush();
        }

        private void CopyAPFWControlsFiles()
        {
            swLog.WriteLine("Starting CopyAPFWControlsFiles...");
            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWControls", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWCONTROLS + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCONTROLS + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Controls files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            swLog.WriteLine("Ending CopyAPFWControlsFiles...");
            swLog.Flush();
        }

        private void CopyAPFWCompaniesFiles()
        {
            swLog.WriteLine("Starting CopyAPFWCompaniesFiles...");
            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWComanies", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWCOMPANIES + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCOMPANIES + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy Companies files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            swLog.WriteLine("Ending CopyAPFWCompaniesFiles...");
            swLog.Flush();
        }

        private void CopyAPFWComponentModelFiles()
        {
            swLog.WriteLine("Starting CopyAPFWComponentModelFiles...");
            string sFISFile = string.Empty;

            StreamReader srReader = new System.IO.StreamReader(new System.IO.FileStream(ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            srReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            AccessINI accessINI = new AccessINI(srReader);
            string sKeys = accessINI.GetValue("APFWComponentModel", "Files");
            char[] chTok = { ',' };
            if (sKeys.Length > 0)
            {
                Array sKeyArray = sKeys.Split(chTok);

                for (int i = 0; i < sKeyArray.Length; i++)
                {
                    try
                    {
                        sFISFile = sKeyArray.GetValue(i).ToString();
                        if (sFISFile == "")
                        {
                            continue;
                        }

                        File.Copy(sFISFile, sInstallPath + APFWCOMPONENTMODEL + sFISFile, true);
                        swLog.WriteLine("Copied " + sInstallPath + APFWCOMPONENTMODEL + sFISFile);
                    }
                    catch (Exception ex)
                    {
                        swLog.WriteLine(sFISFile + " failed to copy ComponentModel files.\r\n" + ex.Message);
                        bFailed = true;
                    }

                }
            }
            swLog.WriteLine("Ending CopyAPFWComponentModelFiles...");
            swLog.Flush();
        }

    }
}
