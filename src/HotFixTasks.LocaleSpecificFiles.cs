/*
 * Picks a set of localized source file names from the install locale, then overwrites the
 * installed, locale-neutral copies of those files with whichever localized versions exist in the
 * process's current directory. A switch on sInstallLocale fills in the source names and the
 * culture folders, and any locale it doesn't match keeps the defaults declared above it. Each copy
 * is wrapped in a File.Exists test and its own try/catch, so a missing source is skipped silently
 * and a failed copy is logged to swLog and sets the shared bFailed flag without stopping later
 * copies. Several destinations are written only when sInstalledProduct contains "web". A
 * comma-separated list read from ConfigFile is handled last: it is copied from a
 * "<culture>_assembly" folder into the product's culture subfolder.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ServiceProcess;
using System.DirectoryServices;
using System.IO;

namespace HotFixWrapper
{
    partial class HotFixTasks
    {
        /// <summary>
        /// Reads shared state that must be set before the call: sInstallLocale, sInstallPath (a
        /// folder path ending in a backslash, because names are appended to it with no separator),
        /// sInstalledProduct, ConfigFile and the open swLog writer. The only change it makes to
        /// bFailed is setting it to true, so a caller can run it after other steps and check the
        /// flag once at the end.
        /// </summary>
        private void CopyLocaleSpecificFiles()
        {
            swLog.WriteLine("Starting CopyLocaleSpecificFiles...");
            // Holds the current entry of the config list while the final loop runs.
            string sFileUpdate = "";
            // Culture folder name such as "fr-FR". It stays empty when no case matches, and that
            // empty value turns off the whole list-driven copy at the end.
            string sLanguageSubdir = "";
            // Culture folder that receives the list-driven copies. It is set either by the folder
            // scan near the end or by the fallback that joins sInstallPath and sLanguageSubdir.
            string sTargetLanguageSubdir = "";
            // Source folder for the list-driven copies. It is a relative path, so it is resolved
            // against the current directory, just like the single file names.
            string sMarkedLanguageSubDir;

            // Names given a non-empty default here stay in effect for every case that doesn't
            // assign them, and for a locale that matches no case. In those cases the unprefixed
            // file, if present in the current directory, is copied over the installed file of the
            // same name.
            string sProductExecutable = "Act!.exe.config";
            string sAssembly;
            string sWebConfig = "WebUS.config";
            sAssembly = "Act.Data.Creation.dll";
            string sDashboard = "Act.Dashboard.DataChart.xml";
            string sPreferences = "Preferences.xml";
            string sMenu = "menu.xml";
            // These start out empty. For a locale that never assigns one, File.Exists("") returns
            // false and the matching copy block is skipped.
            string sReportTemplates = "";
            string sInsightFile = "";
            string sPipelineFile = "";
            string sFormsDotNetBarManager = "";
            string sWordProcessorResources = "";
            string sDatastoreResources = "";
            string sDashboardCoreResources = "";
            string sOfficeCoreResources = "";
            string sChartWizardResources = "";
            string sRichEditResources = "";
            string sSnapCoreResources = "";
            string sUtilsResources = "";
            string sHtmlCoreResources = "";
            string sReportResources = "";
            // Destination folders for the translated component resource DLLs. The first is under
            // the install root and the second is under the web tree, and both are created on
            // demand by the resource blocks below.
            string sWorkDir = "";
            string sWorkDirWebControls = "";
            string sNavBar = "NavBar.xml";
            // Left empty by the ES and PT cases, so those locales copy none of the three Qlm
            // files.
            string sQLM1 = "";
            string sQLM2 = "";
            string sQLM3 = "";
            // Every case overrides sHomeShell, sAct and sApfw. Only the FR, CF and DE cases
            // override sSplash, so every other locale copies the default-named splash image if one
            // is present.
            string sHomeShell = "HomeShell.aspx";
            string sAct = "Act9AB32.dll";
            string sApfw = "Apfw9AB32.dll";
            string sSplash = "splash.jpg";

            // Only FR, CF and DE point at a localized zip. Every other locale keeps this default
            // name.
            string sLayoutEditorZip = @"CustomTables_LayoutEditor.zip";

            // String switch with exact, case-sensitive matching on two-letter upper-case codes. A
            // value such as "fr" or "US" falls through with every default in place and
            // sLanguageSubdir left empty.
            switch (sInstallLocale)
            {
                // Each case names the localized source files, and the copy blocks below always
                // write them under fixed neutral names. For example, with "FR", PreferencesFR.xml
                // from the current directory becomes sInstallPath + "Preferences.xml".
                case ("FR"):  //French 
                    sLanguageSubdir = "fr-FR";
                    sProductExecutable = "Act!FR.exe.config";
                    sAssembly = "Act.Data.CreationFR.dll";
                    sDashboard = "Act.Dashboard.DataChartFR.xml";
                    sPreferences = "PreferencesFR.xml";
                    sNavBar = "FRNavBar.xml";
                    sWebConfig = "WebFR.config";
                    sReportTemplates = "FRAct.Report.Template.Zip";
                    sInsightFile = "FRinsight_app.js";
                    sPipelineFile = "FRpipeline_app.js";
                    sFormsDotNetBarManager = "FRDesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "FRAct.Datastore.Resources.dll";
                    sWordProcessorResources = "FRTables4Act.Lang.resources.dll";

                    sDashboardCoreResources = "FRDevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "FRDevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "FRDevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "FRDevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "FRDevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "FRDevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "FRDevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "FRDevExpress.XtraReports.v18.1.resources.dll";
                    // Folder paths are built by plain concatenation. With sInstallPath "C:\P\",
                    // this gives "C:\P\fr\" and "C:\P\APFW\bin\fr\".
                    sWorkDir = sInstallPath + @"fr\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\fr\";
                    sQLM1 = "Qlm1FR.xml";
                    sQLM2 = "Qlm2FR.xml";
                    sQLM3 = "Qlm3FR.xml";
                    sHomeShell = "FRHomeShell.aspx";
                    sAct = "FR_Act9AB32.dll";
                    sApfw = "FR_Apfw9AB32.dll";
                    sSplash = "FR_splash.jpg";
                    sLayoutEditorZip = "CustomTables_LayoutEditor.fr.zip";
                    break;
                // Canadian French has its own CF-prefixed configuration, data, preference and
                // web-page files. It reuses the FR-prefixed component resources, the Qlm files and
                // the "fr" work folders, and differs in its culture folder, fr-CA.
                case ("CF"):  //Canadian French
                    sLanguageSubdir = "fr-CA";
                    sProductExecutable = "Act!CF.exe.config";
                    sAssembly = "Act.Data.CreationCF.dll";
                    sDashboard = "Act.Dashboard.DataChartCF.xml";
                    sPreferences = "PreferencesCF.xml";
                    sNavBar = "CFNavBar.xml";
                    sWebConfig = "WebCF.config";
                    sReportTemplates = "CFAct.Report.Template.Zip";
                    sInsightFile = "CFinsight_app.js";
                    sPipelineFile = "CFpipeline_app.js";
                    sFormsDotNetBarManager = "CFDesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "CFAct.Datastore.Resources.dll";
                    // Same FR-prefixed resource file as the French case, so both French locales
                    // install an identical translation here.
                    sWordProcessorResources = "FRTables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "FRDevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "FRDevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "FRDevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "FRDevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "FRDevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "FRDevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "FRDevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "FRDevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"fr\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\fr\";
                    sQLM1 = "Qlm1FR.xml";
                    sQLM2 = "Qlm2FR.xml";
                    sQLM3 = "Qlm3FR.xml";
                    sHomeShell = "CFHomeShell.aspx";
                    sAct = "CF_Act9AB32.dll";
                    sApfw = "CF_Apfw9AB32.dll";
                    sSplash = "CF_splash.jpg";
                    sLayoutEditorZip = "CustomTables_LayoutEditor.fr.zip";
                    break;
                case ("DE"): //German
                    sLanguageSubdir = "de-DE";
                    sProductExecutable = "Act!DE.exe.config";
                    sAssembly = "Act.Data.CreationDE.dll";
                    sDashboard = "Act.Dashboard.DataChartDE.xml";
                    sPreferences = "PreferencesDE.xml";
                    sNavBar = "DENavBar.xml";
                    sWebConfig = "WebDE.config";
                    sReportTemplates = "DEAct.Report.Template.Zip";
                    sInsightFile = "DEinsight_app.js";
                    sPipelineFile = "DEpipeline_app.js";
                    sFormsDotNetBarManager = "DEDesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "DEAct.Datastore.Resources.dll";
                    sWordProcessorResources = "DETables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "DEDevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "DEDevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "DEDevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "DEDevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "DEDevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "DEDevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "DEDevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "DEDevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"de\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\de\";
                    sQLM1 = "Qlm1DE.xml";
                    sQLM2 = "Qlm2DE.xml";
                    sQLM3 = "Qlm3DE.xml";
                    sHomeShell = "DEHomeShell.aspx";
                    sAct = "DE_Act9AB32.dll";
                    sApfw = "DE_Apfw9AB32.dll";
                    sSplash = "DE_splash.jpg";
                    sLayoutEditorZip = "CustomTables_LayoutEditor.de.zip";
                    break;
                // None of the English locales, Spanish or Portuguese sets sNavBar, so for web
                // products the default NavBar.xml, if present, is what gets copied into Menus. All
                // the English locales share the "en" work folders.
                case ("AU"): //English Australia
                    sLanguageSubdir = "en-au";
                    sProductExecutable = "Act!AU.exe.config";
                    sAssembly = "Act.Data.CreationAU.dll";
                    sDashboard = "Act.Dashboard.DataChartAU.xml";
                    sPreferences = "PreferencesAU.xml";
                    sWebConfig = "WebAU.config";
                    sReportTemplates = "AUAct.Report.Template.Zip";
                    sInsightFile = "AUinsight_app.js";
                    sPipelineFile = "AUpipeline_app.js";
                    sFormsDotNetBarManager = "AUDesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "AUAct.Datastore.Resources.dll";
                    sWordProcessorResources = "AUTables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "AUDevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "AUDevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "AUDevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "AUDevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "AUDevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "AUDevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "AUDevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "AUDevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"en\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\en\";
                    sQLM1 = "Qlm1AU.xml";
                    sQLM2 = "Qlm2AU.xml";
                    sQLM3 = "Qlm3AU.xml";
                    sHomeShell = "AUHomeShell.aspx";
                    sAct = "AU_Act9AB32.dll";
                    sApfw = "AU_Apfw9AB32.dll";
                    break;
                // The CA case takes the AU-prefixed sAct and sApfw files. Its Qlm names are the
                // unprefixed ones, so those blocks copy Qlm1.xml to Qlm3.xml from the current
                // directory onto the same names under sInstallPath.
                case ("CA"): //English Canada
                    sLanguageSubdir = "en-ca";
                    sProductExecutable = "Act!CA.exe.config";
                    sAssembly = "Act.Data.CreationCA.dll";
                    sDashboard = "Act.Dashboard.DataChartCA.xml";
                    sPreferences = "PreferencesCA.xml";
                    sWebConfig = "WebCA.config";
                    sReportTemplates = "CAAct.Report.Template.Zip";
                    sInsightFile = "CAinsight_app.js";
                    sPipelineFile = "CApipeline_app.js";
                    sFormsDotNetBarManager = "CADesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "CAAct.Datastore.Resources.dll";
                    sWordProcessorResources = "CATables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "CADevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "CADevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "CADevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "CADevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "CADevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "CADevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "CADevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "CADevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"en\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\en\";
                    // Same unprefixed Qlm names as the LA case below.
                    sQLM1 = "Qlm1.xml";
                    sQLM2 = "Qlm2.xml";
                    sQLM3 = "Qlm3.xml";
                    sHomeShell = "CAHomeShell.aspx";
                    sAct = "AU_Act9AB32.dll";
                    sApfw = "AU_Apfw9AB32.dll";
                    break;
                // The EU and UK cases share the UK-suffixed Qlm files but use their own prefixed
                // files elsewhere.
                case ("EU"): //English Europe
                    sLanguageSubdir = "en-ie";
                    sProductExecutable = "Act!EU.exe.config";
                    sAssembly = "Act.Data.CreationEU.dll";
                    sDashboard = "Act.Dashboard.DataChartEU.xml";
                    sPreferences = "PreferencesEU.xml";
                    sWebConfig = "WebEU.config";
                    sReportTemplates = "EUAct.Report.Template.Zip";
                    sInsightFile = "EUinsight_app.js";
                    sPipelineFile = "EUpipeline_app.js";
                    sFormsDotNetBarManager = "EUDesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "EUAct.Datastore.Resources.dll";
                    sWordProcessorResources = "EUTables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "EUDevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "EUDevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "EUDevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "EUDevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "EUDevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "EUDevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "EUDevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "EUDevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"en\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\en\";
                    sQLM1 = "Qlm1UK.xml";
                    sQLM2 = "Qlm2UK.xml";
                    sQLM3 = "Qlm3UK.xml";
                    sHomeShell = "EUHomeShell.aspx";
                    sAct = "EU_Act9AB32.dll";
                    sApfw = "EU_Apfw9AB32.dll";
                    break;
                case ("UK"): //English United Kingdom
                    sLanguageSubdir = "en-gb";
                    sProductExecutable = "Act!UK.exe.config";
                    sAssembly = "Act.Data.CreationUK.dll";
                    sDashboard = "Act.Dashboard.DataChartUK.xml";
                    sPreferences = "PreferencesUK.xml";
                    sWebConfig = "WebUK.config";
                    sReportTemplates = "UKAct.Report.Template.Zip";
                    sInsightFile = "UKinsight_app.js";
                    sPipelineFile = "UKpipeline_app.js";
                    sFormsDotNetBarManager = "UKDesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "UKAct.Datastore.Resources.dll";
                    sWordProcessorResources = "UKTables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "UKDevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "UKDevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "UKDevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "UKDevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "UKDevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "UKDevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "UKDevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "UKDevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"en\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\en\";
                    sQLM1 = "Qlm1UK.xml";
                    sQLM2 = "Qlm2UK.xml";
                    sQLM3 = "Qlm3UK.xml";
                    sHomeShell = "UKHomeShell.aspx";
                    sAct = "UK_Act9AB32.dll";
                    sApfw = "UK_Apfw9AB32.dll";
                    break;
                // Uses "en-jm" as its culture folder and, like the CA case, the unprefixed Qlm
                // names.
                case ("LA"): //English Latin America
                    sLanguageSubdir = "en-jm";
                    sProductExecutable = "Act!LA.exe.config";
                    sAssembly = "Act.Data.CreationLA.dll";
                    sDashboard = "Act.Dashboard.DataChartLA.xml";
                    sPreferences = "PreferencesLA.xml";
                    sWebConfig = "WebLA.config";
                    sReportTemplates = "LAAct.Report.Template.Zip";
                    sInsightFile = "LAinsight_app.js";
                    sPipelineFile = "LApipeline_app.js";
                    sFormsDotNetBarManager = "LADesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "LAAct.Datastore.Resources.dll";
                    sWordProcessorResources = "LATables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "LADevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "LADevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "LADevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "LADevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "LADevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "LADevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "LADevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "LADevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"en\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\en\";
                    sQLM1 = "Qlm1.xml";
                    sQLM2 = "Qlm2.xml";
                    sQLM3 = "Qlm3.xml";
                    sHomeShell = "LAHomeShell.aspx";
                    sAct = "LA_Act9AB32.dll";
                    sApfw = "LA_Apfw9AB32.dll";
                    break;

                // Spanish reuses the EU-prefixed sAct and sApfw files and sets no Qlm names, so
                // those three copies are skipped.
                case ("ES"): //Spanish
                    sLanguageSubdir = "es-ES";
                    sProductExecutable = "Act!ES.exe.config";
                    sAssembly = "Act.Data.CreationES.dll";
                    sDashboard = "Act.Dashboard.DataChartES.xml";
                    sPreferences = "PreferencesES.xml";
                    sWebConfig = "WebES.config";
                    sReportTemplates = "ESAct.Report.Template.Zip";
                    sInsightFile = "ESinsight_app.js";
                    sPipelineFile = "ESpipeline_app.js";
                    sFormsDotNetBarManager = "ESDesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "ESAct.Datastore.Resources.dll";
                    sWordProcessorResources = "ESTables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "ESDevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "ESDevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "ESDevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "ESDevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "ESDevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "ESDevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "ESDevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "ESDevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"es\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\es\";
                    sHomeShell = "ESHomeShell.aspx";
                    sAct = "EU_Act9AB32.dll";
                    sApfw = "EU_Apfw9AB32.dll";
                    break;


                // Portuguese sets no Qlm names either, so those three copies are skipped.
                case ("PT"): //Portuguese
                    sLanguageSubdir = "pt-PT";
                    sProductExecutable = "Act!PT.exe.config";
                    sAssembly = "Act.Data.CreationPT.dll";
                    sDashboard = "Act.Dashboard.DataChartPT.xml";
                    sPreferences = "PreferencesPT.xml";
                    sWebConfig = "WebPT.config";
                    sReportTemplates = "PTAct.Report.Template.Zip";
                    sInsightFile = "PTinsight_app.js";
                    sPipelineFile = "PTpipeline_app.js";
                    sFormsDotNetBarManager = "PTDesignerForm.dotNetBarManager.xml";
                    sDatastoreResources = "PTAct.Datastore.Resources.dll";
                    sWordProcessorResources = "PTTables4Act.Lang.resources.dll";
                    sDashboardCoreResources = "PTDevExpress.Dashboard.v18.1.Core.resources.dll";
                    sOfficeCoreResources = "PTDevExpress.Office.v18.1.Core.resources.dll";
                    sChartWizardResources = "PTDevExpress.XtraCharts.v18.1.Wizard.resources.dll";
                    sRichEditResources = "PTDevExpress.XtraRichEdit.v18.1.resources.dll";
                    sSnapCoreResources = "PTDevExpress.Snap.v18.1.Core.resources.dll";
                    sUtilsResources = "PTDevExpress.Utils.v18.1.UI.resources.dll";
                    sHtmlCoreResources = "PTDevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll";
                    sReportResources = "PTDevExpress.XtraReports.v18.1.resources.dll";
                    sWorkDir = sInstallPath + @"pt\";
                    sWorkDirWebControls = sInstallPath + @"APFW\bin\pt\";
                    sHomeShell = "PTHomeShell.aspx";
                    sAct = "PT_Act9AB32.dll";
                    sApfw = "PT_Apfw9AB32.dll";
                    break;
            }

            // For example, "fr-FR" gives "fr-FR_assembly". An unmatched locale gives "_assembly",
            // but the loop that uses this value is not reached in that case.
            sMarkedLanguageSubDir = sLanguageSubdir + "_assembly";


            // Opened outside any try block and before any copy. A missing or unreadable ConfigFile
            // throws out of the method before a single file is touched.
            StreamReader sr = new StreamReader(new FileStream(ConfigFile, FileMode.Open, FileAccess.Read));
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            AccessINI iniCoreSettings = new AccessINI(sr);
            // Read now and used only after all the fixed copies below, at the list-driven step.
            string sLocaleCopy = iniCoreSettings.GetValue("LocaleSpecific", "Files");

            // Source names carry no folder, so File.Exists and File.Copy resolve them against the
            // process's current directory. The localized files are found only when that directory
            // is the one that holds them.
            if (File.Exists(sInsightFile))
            {
                try
                {
                    // Absolute destination that does not depend on sInstallPath. The file is
                    // always written as insight_app.js and replaces any existing one, because
                    // overwrite is true.
                    string sInsightWorkDir = @"C:\Program Files\ACT\act.insight\actinsight\src\";
                    File.Copy(sInsightFile, sInsightWorkDir + @"insight_app.js", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sInsightFile + " to: " + sInsightWorkDir + @"insight_app.js");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sInsightFile + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Second destination, used for web products only. It sits in its own try block, so
                // it is attempted even if the copy above failed.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        // Same target file name as above, placed in the hosted tree under
                        // sInstallPath.
                        string sInsightWorkDir = sInstallPath + @"APFW\Analytics\hosted\src\";
                        File.Copy(sInsightFile, sInsightWorkDir + @"insight_app.js", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sInsightFile + " to: " + sInsightWorkDir + @"insight_app.js");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sInsightFile + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // Same pattern as the insight file: a fixed absolute destination first, then, for web
            // products only, a copy under sInstallPath.
            if (File.Exists(sPipelineFile))
            {
                try
                {
                    string sPipelineWorkDir = @"C:\Program Files\ACT\act.pipeline\src\";
                    File.Copy(sPipelineFile, sPipelineWorkDir + @"pipeline_app.js", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sPipelineFile + " to: " + sPipelineWorkDir + @"pipeline_app.js");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sPipelineFile + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        // Hosted copy for web products, attempted independently of the first copy.
                        string sPipelineWorkDir = sInstallPath + @"APFW\Opportunities\hostedPipeline\src\";
                        File.Copy(sPipelineFile, sPipelineWorkDir + @"pipeline_app.js", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sPipelineFile + " to: " + sPipelineWorkDir + @"pipeline_app.js");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sPipelineFile + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // From here on, most blocks follow one pattern: test that the localized source exists,
            // copy it over a fixed neutral name with overwrite on, log the copy, and set bFailed
            // if anything throws.
            if (File.Exists(sFormsDotNetBarManager))
            {
                try
                {
                    // Lands directly in the install root, so no folder has to be created.
                    File.Copy(sFormsDotNetBarManager, sInstallPath + @"DesignerForm.dotNetBarManager.xml", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sFormsDotNetBarManager + " to: " + sInstallPath + @"DesignerForm.dotNetBarManager.xml");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Whatever the locale, the chosen application configuration replaces the single config
            // name in the install root.
            if (File.Exists(sProductExecutable))
            {
                try
                {
                    File.Copy(sProductExecutable, sInstallPath + "Act!.exe.config", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sProductExecutable + " to: " + sInstallPath + "Act!.exe.config");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Report template archive, copied for every product type.
            if (File.Exists(sReportTemplates))
            {
                try
                {
                    File.Copy(sReportTemplates, sInstallPath + "Act.Report.Template.Zip", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sReportTemplates + " to: " + sInstallPath + @"Act.Report.Template.Zip");
                }
                catch (Exception e)
                {

                    swLog.WriteLine(sReportTemplates + " - failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Both conditions are required: the localized web configuration is written into the
            // APFW folder only for web products.
            if (File.Exists(sWebConfig) && sInstalledProduct.ToLower().Contains("web"))
            {
                try
                {
                    File.Copy(sWebConfig, sInstallPath + @"APFW\web.config", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sWebConfig + " to: " + sInstallPath + @"APFW\web.config");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // The layout editor zip goes under APFW\T4AControls\Files. File.Copy does not create
            // folders, so if that folder is missing the copy throws, and the catch logs it and
            // sets bFailed.
            if (File.Exists(sLayoutEditorZip) && sInstalledProduct.ToLower().Contains("web"))
            {
                try
                {
                    File.Copy(sLayoutEditorZip, sInstallPath + @"APFW\T4AControls\Files\CustomTables_LayoutEditor.zip", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sLayoutEditorZip + " to: " + sInstallPath + @"APFW\T4AControls\Files\CustomTables_LayoutEditor.zip");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sLayoutEditorZip + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Localized data-creation assembly, placed in the install root under the neutral name.
            if (File.Exists(sAssembly))
            {
                try
                {
                    File.Copy(sAssembly, sInstallPath + "Act.Data.Creation.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sAssembly + " to: " + sInstallPath + @"Act.Data.Creation.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Localized datastore resources, placed in the install root under the neutral name.
            if (File.Exists(sDatastoreResources))
            {
                try
                {
                    File.Copy(sDatastoreResources, sInstallPath + "Act.Datastore.Resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sDatastoreResources + " to: " + sInstallPath + @"Act.Datastore.Resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // The resource blocks from here through the report resources share a two-step pattern.
            // Each file is copied into sWorkDir, which is created if needed, and for web products
            // also into sWorkDirWebControls. The two attempts are independent, so a failure in one
            // still lets the other run.
            if (File.Exists(sWordProcessorResources))
            {
                try
                {
                    // Directory.CreateDirectory also creates any missing parent folders, so a
                    // fresh install root only needs sInstallPath itself to be valid.
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    // The prefix is dropped on copy. For example, FRTables4Act.Lang.resources.dll
                    // becomes sWorkDir + "Tables4Act.Lang.resources.dll".
                    File.Copy(sWordProcessorResources, sWorkDir + "Tables4Act.Lang.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sWordProcessorResources + " to: " + sWorkDir + @"Tables4Act.Lang.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // The same source file goes to the web-controls culture folder as well.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        // Created separately from sWorkDir, because it lies in a different branch
                        // under APFW\bin.
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sWordProcessorResources, sWorkDirWebControls + "Tables4Act.Lang.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sWordProcessorResources + " to: " + sWorkDirWebControls + "Tables4Act.Lang.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sWordProcessorResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // Dashboard core resources, handled with the same two-destination pattern.
            if (File.Exists(sDashboardCoreResources))
            {
                try
                {
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    // Written under the unprefixed library file name inside the culture folder.
                    File.Copy(sDashboardCoreResources, sWorkDir + "DevExpress.Dashboard.v18.1.Core.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sDashboardCoreResources + " to: " + sWorkDir + @"DevExpress.Dashboard.v18.1.Core.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Second copy for web products.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sDashboardCoreResources, sWorkDirWebControls + "DevExpress.Dashboard.v18.1.Core.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sDashboardCoreResources + " to: " + sWorkDirWebControls + "DevExpress.Dashboard.v18.1.Core.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sDashboardCoreResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // Office core resources, handled with the same two-destination pattern.
            if (File.Exists(sOfficeCoreResources))
            {
                try
                {
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    File.Copy(sOfficeCoreResources, sWorkDir + "DevExpress.Office.v18.1.Core.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sOfficeCoreResources + " to: " + sWorkDir + @"DevExpress.Office.v18.1.Core.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Web copy for the office resources.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sOfficeCoreResources, sWorkDirWebControls + "DevExpress.Office.v18.1.Core.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sOfficeCoreResources + " to: " + sWorkDirWebControls + "DevExpress.Office.v18.1.Core.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sDashboardCoreResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // Chart wizard resources, handled with the same two-destination pattern.
            if (File.Exists(sChartWizardResources))
            {
                try
                {
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    File.Copy(sChartWizardResources, sWorkDir + "DevExpress.XtraCharts.v18.1.Wizard.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sChartWizardResources + " to: " + sWorkDir + @"DevExpress.XtraCharts.v18.1.Wizard.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Web copy for the chart wizard resources.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sChartWizardResources, sWorkDirWebControls + "DevExpress.XtraCharts.v18.1.Wizard.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sChartWizardResources + " to: " + sWorkDirWebControls + "DevExpress.XtraCharts.v18.1.Wizard.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sChartWizardResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // Rich-edit resources, handled with the same two-destination pattern.
            if (File.Exists(sRichEditResources))
            {
                try
                {
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    File.Copy(sRichEditResources, sWorkDir + "DevExpress.XtraRichEdit.v18.1.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sRichEditResources + " to: " + sWorkDir + @"DevExpress.XtraRichEdit.v18.1.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Web copy for the rich-edit resources.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sRichEditResources, sWorkDirWebControls + "DevExpress.XtraRichEdit.v18.1.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sRichEditResources + " to: " + sWorkDirWebControls + "DevExpress.XtraRichEdit.v18.1.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sRichEditResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // Snap core resources, handled with the same two-destination pattern.
            if (File.Exists(sSnapCoreResources))
            {
                try
                {
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    File.Copy(sSnapCoreResources, sWorkDir + "DevExpress.Snap.v18.1.Core.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sSnapCoreResources + " to: " + sWorkDir + @"DevExpress.Snap.v18.1.Core.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Web copy for the snap resources.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sSnapCoreResources, sWorkDirWebControls + "DevExpress.Snap.v18.1.Core.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sSnapCoreResources + " to: " + sWorkDirWebControls + "DevExpress.Snap.v18.1.Core.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sSnapCoreResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // UI utility resources, handled with the same two-destination pattern.
            if (File.Exists(sUtilsResources))
            {
                try
                {
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    File.Copy(sUtilsResources, sWorkDir + "DevExpress.Utils.v18.1.UI.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sUtilsResources + " to: " + sWorkDir + @"DevExpress.Utils.v18.1.UI.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sUtilsResources + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Web copy for the utility resources.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sUtilsResources, sWorkDirWebControls + "DevExpress.Utils.v18.1.UI.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sUtilsResources + " to: " + sWorkDirWebControls + "DevExpress.Utils.v18.1.UI.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sUtilsResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // HTML editor resources, handled with the same two-destination pattern.
            if (File.Exists(sHtmlCoreResources))
            {
                try
                {
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    File.Copy(sHtmlCoreResources, sWorkDir + "DevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sHtmlCoreResources + " to: " + sWorkDir + @"DevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sHtmlCoreResources + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Web copy for the HTML editor resources.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sHtmlCoreResources, sWorkDirWebControls + "DevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sHtmlCoreResources + " to: " + sWorkDirWebControls + "DevExpress.Web.ASPxHtmlEditor.v18.1.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sHtmlCoreResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // Report resources, the last of the two-destination resource blocks.
            if (File.Exists(sReportResources))
            {
                try
                {
                    if (!Directory.Exists(sWorkDir))
                    {
                        Directory.CreateDirectory(sWorkDir);
                    }
                    File.Copy(sReportResources, sWorkDir + "DevExpress.XtraReports.v18.1.resources.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sReportResources + " to: " + sWorkDir + @"DevExpress.XtraReports.v18.1.resources.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sReportResources + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }

                // Web copy for the report resources.
                if (sInstalledProduct.ToLower().Contains("web"))
                {
                    try
                    {
                        if (!Directory.Exists(sWorkDirWebControls))
                        {
                            Directory.CreateDirectory(sWorkDirWebControls);
                        }
                        File.Copy(sReportResources, sWorkDirWebControls + "DevExpress.XtraReports.v18.1.resources.dll", true);
                        swLog.WriteLine("[LocaleSpecific] Copied " + sReportResources + " to: " + sWorkDirWebControls + "DevExpress.XtraReports.v18.1.resources.dll");
                    }
                    catch (Exception e)
                    {
                        swLog.WriteLine(sReportResources + " failed to copy locale specific files.\r\n" + e.Message);
                        bFailed = true;
                    }
                }
            }

            // Goes into the Tools subfolder, which is not created here. If that folder is absent,
            // File.Copy throws DirectoryNotFoundException, which is caught and sets bFailed.
            if (File.Exists(sDashboard))
            {
                try
                {
                    File.Copy(sDashboard, sInstallPath + @"Tools\Act.Dashboard.DataChart.xml", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sDashboard + " to: " + sInstallPath + @"Tools\Act.Dashboard.DataChart.xml");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Localized preferences replace the neutral Preferences.xml in the install root.
            if (File.Exists(sPreferences))
            {
                try
                {
                    File.Copy(sPreferences, sInstallPath + "Preferences.xml", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sPreferences + " to: " + sInstallPath + @"Preferences.xml");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // The three Qlm files are copied independently, each to the matching numbered neutral
            // name in the install root.
            if (File.Exists(sQLM1))
            {
                try
                {
                    File.Copy(sQLM1, sInstallPath + "Qlm1.xml", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sQLM1 + " to: " + sInstallPath + @"Qlm1.xml");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sQLM1 + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Second Qlm file, handled the same way.
            if (File.Exists(sQLM2))
            {
                try
                {
                    File.Copy(sQLM2, sInstallPath + "Qlm2.xml", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sQLM2 + " to: " + sInstallPath + @"Qlm2.xml");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sQLM2 + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Third Qlm file, handled the same way.
            if (File.Exists(sQLM3))
            {
                try
                {
                    File.Copy(sQLM3, sInstallPath + "Qlm3.xml", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sQLM3 + " to: " + sInstallPath + @"Qlm3.xml");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sQLM3 + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }


            // sMenu is never reassigned by the switch. For web products, a menu.xml in the current
            // directory replaces Menus\menu.xml whatever the locale.
            if (File.Exists(sMenu) && sInstalledProduct.ToLower().Contains("web"))
            {
                try
                {
                    File.Copy(sMenu, sInstallPath + @"Menus\menu.xml", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sMenu + " to: " + sInstallPath + @"Menus\menu.xml");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Web products only. Only FR, CF and DE pick a prefixed navigation bar file, and the
            // rest use the default name.
            if (File.Exists(sNavBar) && sInstalledProduct.ToLower().Contains("web"))
            {
                try
                {
                    File.Copy(sNavBar, sInstallPath + @"Menus\NavBar.xml", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sMenu + " to: " + sInstallPath + @"Menus\NavBar.xml");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sNavBar + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // The localized home page replaces APFW\Home\HomeShell.aspx for web products.
            if (File.Exists(sHomeShell) && sInstalledProduct.ToLower().Contains("web"))
            {
                try
                {
                    File.Copy(sHomeShell, sInstallPath + @"APFW\Home\HomeShell.aspx", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sHomeShell + " to: " + sInstallPath + @"APFW\Home\HomeShell.aspx");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Not limited to web products. The destination is the Windows system folder, not the
            // install tree.
            if (File.Exists(sAct))
            {
                try
                {
                    // Environment.SystemDirectory has no trailing separator, hence the leading
                    // backslash. Writing there needs the matching rights, and a refusal surfaces
                    // as an exception that is caught below and sets bFailed.
                    File.Copy(sAct, Environment.SystemDirectory + @"\Act9AB32.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sAct + " to: " + Environment.SystemDirectory + @"\Act9AB32.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sAct + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Only FR, CF and DE name a prefixed splash image. Every other locale copies the
            // default splash.jpg if one is in the current directory.
            if (File.Exists(sSplash))
            {
                try
                {
                    File.Copy(sSplash, sInstallPath + @"splash.jpg", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sSplash + " to: " + sInstallPath + @"splash.jpg");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sSplash + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }

            // Unlike sAct, this file goes into the install tree under
            // APFW\OutlookInt\inst\System32, and only for web products.
            if (File.Exists(sApfw) && sInstalledProduct.ToLower().Contains("web"))
            {
                try
                {
                    File.Copy(sApfw, sInstallPath + @"APFW\OutlookInt\inst\System32\Apfw9AB32.dll", true);
                    swLog.WriteLine("[LocaleSpecific] Copied " + sApfw + " to: " + sInstallPath + @"APFW\OutlookInt\inst\System32\Apfw9AB32.dll");
                }
                catch (Exception e)
                {
                    swLog.WriteLine(sFileUpdate + " failed to copy locale specific files.\r\n" + e.Message);
                    bFailed = true;
                }
            }
            // Final step, driven by the config list. An empty value ends the method with only the
            // fixed copies done.
            if (sLocaleCopy.Length > 0)
            {
                char[] aDelimiter = { ',' };
                // Splits on commas only, and entries are not trimmed. In "a.dll, b.dll" the second
                // entry is " b.dll", which is not found and is skipped silently. Empty entries
                // from ",," or a trailing comma form a path ending in a backslash, for which
                // File.Exists is false.
                Array aLocaleCopy = sLocaleCopy.Split(aDelimiter);

                // Runs only when the locale matched a case, since only a case sets the culture
                // folder.
                if (sLanguageSubdir != "")
                {
                    // When the expected culture folder is missing, the code looks for another
                    // culture-style folder already in the install root before falling back.
                    if (!Directory.Exists(sInstallPath + sLanguageSubdir))
                    {
                        try
                        {
                            // Searches only the top level of sInstallPath for names containing a
                            // hyphen, and returns full paths built on sInstallPath. Any such
                            // folder holding Act.UI.WordProcessor.resources.dll qualifies. If
                            // several do, the one returned last wins, because each match
                            // overwrites the previous one.
                            string[] sDirs = Directory.GetDirectories(sInstallPath, "*-*");
                            foreach (var dir in sDirs)
                            {
                                // Folders are recognised by this one resource file, not by their
                                // name.
                                if (File.Exists(dir + @"\Act.UI.WordProcessor.resources.dll"))
                                {
                                    sTargetLanguageSubdir = dir;
                                    swLog.WriteLine("Target path for locale specific files is " + sTargetLanguageSubdir);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // A failed scan is only logged. bFailed is not set, and the fallback
                            // below still applies.
                            swLog.WriteLine("Couldn't verify language directory.");
                        }
                        // Logged whenever the expected folder was missing, whether or not the scan
                        // found a replacement.
                        swLog.WriteLine("Couldn't verify directory " + sInstallPath + sLanguageSubdir);
                    }
                    // Used when the expected folder existed or the scan found nothing. If the
                    // folder really is missing, each copy into it throws
                    // DirectoryNotFoundException, which is caught per entry.
                    if (sTargetLanguageSubdir == "")
                    {
                        sTargetLanguageSubdir = sInstallPath + sLanguageSubdir;
                    }

                    // Each entry gets its own try block, so one bad entry doesn't stop the rest of
                    // the list.
                    for (int iCtr = 0; iCtr < aLocaleCopy.Length; iCtr++)
                    {
                        try
                        {
                            // Entries are plain file names relative to the marked source folder.
                            // For example, with "fr-FR", entry "Other.resources.dll" is read from
                            // "fr-FR_assembly\Other.resources.dll".
                            sFileUpdate = aLocaleCopy.GetValue(iCtr).ToString();
                            // An entry with no source file is skipped silently and does not set
                            // bFailed.
                            if (File.Exists(sMarkedLanguageSubDir + @"\" + sFileUpdate))
                            {
                                // Substring tests, so any entry whose name contains one of these
                                // six names is treated the same. Such entries go to sWorkDir, for
                                // example sInstallPath + "fr\", instead of the culture folder.
                                // sWorkDir is not created here, so if no resource block above
                                // created it and it is missing, the copy throws and is caught
                                // below.
                                if (sFileUpdate.Contains("QlmControls.resources.dll") || sFileUpdate.Contains("QlmLicenseLib.resources.dll") || sFileUpdate.Contains("QlmLicenseWizard.resources.dll") || sFileUpdate.Contains("TXTextControl.resources.dll") || sFileUpdate.Contains("QlmControlLicenseWizard.resources.dll") || sFileUpdate.Contains("QlmWpfControls.resources.dll"))
                                {
                                    // sWorkDir ends in a backslash, so the entry is appended
                                    // directly.
                                    File.Copy(sMarkedLanguageSubDir + @"\" + sFileUpdate, sWorkDir + sFileUpdate, true);
                                    swLog.WriteLine("Copied " + sMarkedLanguageSubDir + @"\" + sFileUpdate + " to " + sWorkDir + sFileUpdate);
                                }
                                else
                                {
                                    // All other entries go to the culture folder chosen above.
                                    // That path has no trailing separator, so a backslash is
                                    // inserted between it and the entry.
                                    File.Copy(sMarkedLanguageSubDir + @"\" + sFileUpdate, sTargetLanguageSubdir + @"\" + sFileUpdate, true);
                                    swLog.WriteLine("Copied " + sMarkedLanguageSubDir + @"\" + sFileUpdate + " to " + sTargetLanguageSubdir + @"\" + sFileUpdate);
                                }
                            }
                        }
                        catch (UnauthorizedAccessException uaeError)
                        {
                            // The specific IO exceptions are caught before IOException because
                            // they derive from it, and C# rejects a catch for a derived type
                            // placed after its base. Every handler writes the entry followed by
                            // the exception kind and sets bFailed.
                            swLog.WriteLine(sFileUpdate + "UnauthorizedAccessException.\r\n" + uaeError.Message);
                            bFailed = true;
                        }
                        catch (ArgumentNullException anError)
                        {
                            // Each handler names its exception kind in the log line, so failures
                            // can be told apart without a stack trace.
                            swLog.WriteLine(sFileUpdate + "ArgumentNullException.\r\n" + anError.Message);
                            bFailed = true;
                        }
                        catch (PathTooLongException ptError)
                        {
                            // A source or target path over the length limit.
                            swLog.WriteLine(sFileUpdate + "PathTooLongException.\r\n" + ptError.Message);
                            bFailed = true;
                        }
                        catch (DirectoryNotFoundException dnError)
                        {
                            // Raised when the culture folder or sWorkDir does not exist, as
                            // described above.
                            swLog.WriteLine(sFileUpdate + "DirectoryNotFoundException.\r\n" + dnError.Message);
                            bFailed = true;
                        }
                        catch (FileNotFoundException fnError)
                        {
                            // Raised if the source disappears between the File.Exists test and the
                            // copy.
                            swLog.WriteLine(sFileUpdate + "FileNotFoundException.\r\n" + fnError.Message);
                            bFailed = true;
                        }
                        catch (IOException ioError)
                        {
                            // Other IO failures, such as a locked target file, land here after the
                            // more specific handlers.
                            swLog.WriteLine(sFileUpdate + "IOException.\r\n" + ioError.Message);
                            bFailed = true;
                        }
                        catch (Exception e)
                        {
                            // Catches any other exception, so no entry can abort the loop or the
                            // method.
                            swLog.WriteLine(sFileUpdate + "Exception.\r\n" + e.Message);
                            bFailed = true;
                        }
                    }
                }
            }
        }
    }
}
