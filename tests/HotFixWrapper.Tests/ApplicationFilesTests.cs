/*
 * Checks the Application section on a Standard install. Its act!.exe variant and the ProAddin copy
 * of the add-in are used, adal.dll is removed, and the licensing wizard copied depends on the .NET
 * Release value in the registry.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class ApplicationFilesTests
    {
        private static HotFixFolder Standard(int iNetRelease)
        {
            HotFixFolder hotFix = new HotFixFolder("Act! Standard");
            // The Release value is what the tests vary: with 378389 the plain QlmLicenseWizard.exe
            // is expected, and with 461808 the Licensing_4.5.2 copy.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full").SetValue("Release", iNetRelease);
            hotFix.Config("[Application]\r\nFiles=act!.exe,QlmLicenseWizard.exe,ActOutlookAddin.dll,Act.Framework.dll\r\n");
            hotFix.Add("web_act!.exe", "standard_act!.exe", "premium_act!.exe", "QlmLicenseWizard.exe", @"Licensing_4.5.2\QlmLicenseWizard.exe",
                "ActOutlookAddin.dll", @"ProAddin\ActOutlookAddin.dll", "Act.Framework.dll");
            // An empty adal.dll already in the install, which the first test expects deleted.
            File.WriteAllText(hotFix.Install + "adal.dll", "");
            return hotFix;
        }

        [Fact]
        public void StandardGetsItsExeProAddinAndFilesAndLosesAdal()
        {
            using (HotFixFolder hotFix = Standard(378389))
            {
                Assert.True(hotFix.Run(), hotFix.Log);

                // Of the three act!.exe variants in the hotfix, the standard_ one is copied under
                // the plain name.
                Assert.Equal("standard_act!.exe", File.ReadAllText(hotFix.Install + "act!.exe"));
                Assert.Equal("QlmLicenseWizard.exe", File.ReadAllText(hotFix.Install + "QlmLicenseWizard.exe"));
                // The add-in comes from the ProAddin subfolder rather than the top-level copy.
                Assert.Equal(@"ProAddin\ActOutlookAddin.dll", File.ReadAllText(hotFix.Install + "ActOutlookAddin.dll"));
                Assert.Equal("Act.Framework.dll", File.ReadAllText(hotFix.Install + "Act.Framework.dll"));
                Assert.False(File.Exists(hotFix.Install + "adal.dll"));
            }
        }

        [Fact]
        public void NewerNetTakesTheLicensingWizard()
        {
            using (HotFixFolder hotFix = Standard(461808))
            {
                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.Equal(@"Licensing_4.5.2\QlmLicenseWizard.exe", File.ReadAllText(hotFix.Install + "QlmLicenseWizard.exe"));
            }
        }
    }
}
