/*
 * Checks how files for the install's Locale value are named and placed. A locale code added to a
 * hotfix file's name is dropped from the installed name. LocaleSpecific files come from a
 * culture_assembly subfolder and go to whichever matching language folder exists in the install.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class LocaleSpecificTests
    {
        private static HotFixFolder French()
        {
            HotFixFolder hotFix = new HotFixFolder(sLocale: "FR");
            hotFix.Config("[LocaleSpecific]\r\nFiles=Act.UI.resources.dll\r\n");
            // The three naming forms are FR as a suffix, FR as a prefix, and the fr-FR_assembly
            // folder that holds the listed LocaleSpecific file.
            hotFix.Add("PreferencesFR.xml", "FRinsight_app.js", @"fr-FR_assembly\Act.UI.resources.dll");
            return hotFix;
        }

        [Fact]
        public void LocaleFilesGetTheirInstallNames()
        {
            using (HotFixFolder hotFix = French())
            {
                // With an fr-FR folder present, the resources dll is expected there.
                Directory.CreateDirectory(hotFix.Install + "fr-FR");

                Assert.True(hotFix.Run(), hotFix.Log);

                // PreferencesFR.xml loses its FR suffix.
                Assert.Equal("PreferencesFR.xml", File.ReadAllText(hotFix.Install + "Preferences.xml"));
                // The same FRinsight_app.js goes both to the desktop insight src folder and to the
                // APFW hosted src folder.
                Assert.Equal("FRinsight_app.js", File.ReadAllText(hotFix.InFolder(@"C:\Program Files\ACT\act.insight\actinsight\src\insight_app.js")));
                Assert.Equal("FRinsight_app.js", File.ReadAllText(hotFix.Install + @"APFW\Analytics\hosted\src\insight_app.js"));
                Assert.Equal(@"fr-FR_assembly\Act.UI.resources.dll", File.ReadAllText(hotFix.Install + @"fr-FR\Act.UI.resources.dll"));
            }
        }

        [Fact]
        public void WithoutTheLocaleFolderTheInstallsLanguageFolderIsFound()
        {
            using (HotFixFolder hotFix = French())
            {
                // Only fr-CA exists, holding a WordProcessor resources file, so the fr-FR file is
                // expected in fr-CA and no fr-FR file is made.
                Directory.CreateDirectory(hotFix.Install + "fr-CA");
                File.WriteAllText(hotFix.Install + @"fr-CA\Act.UI.WordProcessor.resources.dll", "");

                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.Equal(@"fr-FR_assembly\Act.UI.resources.dll", File.ReadAllText(hotFix.Install + @"fr-CA\Act.UI.resources.dll"));
                Assert.False(File.Exists(hotFix.Install + @"fr-FR\Act.UI.resources.dll"));
            }
        }

        [Fact]
        public void EnglishResourcesGoToTheInstallsEnglishFolder()
        {
            using (HotFixFolder hotFix = new HotFixFolder(sLocale: "UK"))
            {
                // Locale UK maps to the en folder, while the source folder is the lower-case
                // en-gb_assembly.
                hotFix.Config("[LocaleSpecific]\r\nFiles=QlmControls.resources.dll\r\n");
                hotFix.Add("UKTables4Act.Lang.resources.dll", @"en-gb_assembly\QlmControls.resources.dll");

                Assert.True(hotFix.Run(), hotFix.Log);

                // UKTables4Act.Lang.resources.dll is not listed in the config, yet it is copied to
                // en and to APFW\bin\en without its UK prefix.
                Assert.Equal("UKTables4Act.Lang.resources.dll", File.ReadAllText(hotFix.Install + @"en\Tables4Act.Lang.resources.dll"));
                Assert.Equal("UKTables4Act.Lang.resources.dll", File.ReadAllText(hotFix.Install + @"APFW\bin\en\Tables4Act.Lang.resources.dll"));
                Assert.Equal(@"en-gb_assembly\QlmControls.resources.dll", File.ReadAllText(hotFix.Install + @"en\QlmControls.resources.dll"));
            }
        }

        [Fact]
        public void LocaleWebFilesGoToTheMobileAndLayoutEditorFolders()
        {
            using (HotFixFolder hotFix = new HotFixFolder(sLocale: "FR"))
            {
                // No section is listed, so the mobile script and the layout editor zip are picked
                // up by name alone.
                hotFix.Config("");
                hotFix.Add("ACTMobileFR.min.js", "CustomTables_LayoutEditor.fr.zip");

                Assert.True(hotFix.Run(), hotFix.Log);

                // ACTMobileFR.min.js is expected both in Mobile\FR and in Mobile itself, and the
                // .fr part of the zip name is dropped.
                Assert.Equal("ACTMobileFR.min.js", File.ReadAllText(hotFix.Install + @"APFW\JavaScript\Mobile\FR\ACTMobile.min.js"));
                Assert.Equal("ACTMobileFR.min.js", File.ReadAllText(hotFix.Install + @"APFW\JavaScript\Mobile\ACTMobile.min.js"));
                Assert.Equal("CustomTables_LayoutEditor.fr.zip", File.ReadAllText(hotFix.Install + @"APFW\T4AControls\Files\CustomTables_LayoutEditor.zip"));
            }
        }
    }
}
