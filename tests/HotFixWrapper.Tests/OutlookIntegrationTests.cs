/*
 * Checks the OutlookIntegration and ActMailMerger sections on a web install. The hotfix's
 * OutlookIntInst folder replaces the install's APFW\OutlookInt folder. Mail merge satellites go
 * into that installer's Mail Merge tree by language, and client dlls go to folders under
 * ProgramFiles(x86), where the service client is registered again through RegAsm.exe.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class OutlookIntegrationTests
    {
        [Fact]
        public void WebInstallGetsInstallerSatellitesAndClients()
        {
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                // Client lists files for the Outlook integration folder; under ActMailMerger, it
                // lists files for the Mail Merge folder.
                hotFix.Config("[OutlookIntegration]\r\nAllInstaller=true\r\nMailMergerSatellites=Act.MailMerge.resources.dll\r\n" +
                    "Client=APFWOutlookServiceClient.dll,Act.Outlook.Service.dll\r\n" +
                    "[ActMailMerger]\r\nClient=APFWOffice2007Addin.dll,Act.MailMerge.dll\r\n");
                HotFixFolder.Write(Path.Combine(hotFix.InFolder(@"OutlookIntInst\"), "setup.exe"), "new setup");
                HotFixFolder.Write(Path.Combine(hotFix.InFolder(@"OutlookIntInst\"), "inst", "Apfw.dll"), "new inst");
                // An old file in the installed folder: the test expects it gone, so the folder is
                // replaced rather than merged into.
                HotFixFolder.Write(Path.Combine(hotFix.Install + @"APFW\OutlookInt\", "old.exe"), "old");
                // Each language's satellite sits in a lower-case culture_assembly folder and is
                // expected in a Mail Merge subfolder named after that culture.
                hotFix.Add(@"de-de_assembly\Act.MailMerge.resources.dll", @"fr-ca_assembly\Act.MailMerge.resources.dll", @"fr-fr_assembly\Act.MailMerge.resources.dll");
                hotFix.Add("APFWOutlookServiceClient.dll", "Act.Outlook.Service.dll", "APFWOffice2007Addin.dll", "Act.MailMerge.dll");
                // RegAsm.exe is placed in the Outlook integration folder under ProgramFiles(x86),
                // where it gets started, and its log records each call.
                string sRegAsmLog = HotFixFolder.Stub("RegAsm.exe", hotFix.OutlookInt + "RegAsm.exe");

                Assert.True(hotFix.Run(), hotFix.Log);

                string sOutlookIntInst = hotFix.Install + @"APFW\OutlookInt\";
                // Only setup.exe is left at the top of the folder, with old.exe removed.
                Assert.Equal(new[] { Path.Combine(sOutlookIntInst, "setup.exe") }, Directory.GetFiles(sOutlookIntInst));
                Assert.Equal("new inst", File.ReadAllText(Path.Combine(sOutlookIntInst, "inst", "Apfw.dll")));
                string sMailMerge = hotFix.Install + @"APFW\OutlookInt\inst\program files\ACT\ACT for Web\Mail Merge\";
                foreach (string sLanguage in new[] { "de-de", "fr-ca", "fr-fr" })
                {
                    Assert.Equal(sLanguage + @"_assembly\Act.MailMerge.resources.dll", File.ReadAllText(sMailMerge + sLanguage + @"\Act.MailMerge.resources.dll"));
                }
                Assert.True(File.Exists(hotFix.OutlookInt + "APFWOutlookServiceClient.dll"));
                Assert.True(File.Exists(hotFix.OutlookInt + "Act.Outlook.Service.dll"));
                // Only the service client is registered, first with /unregister and then with
                // /silent /codebase, in that order; Act.Outlook.Service.dll is copied but not
                // registered.
                Assert.Equal(new[] { "/unregister " + hotFix.OutlookInt + "APFWOutlookServiceClient.dll", "/silent /codebase " + hotFix.OutlookInt + "APFWOutlookServiceClient.dll" },
                    File.ReadAllLines(sRegAsmLog));
                // Root plus a backslash path forms one long file name under Root;
                // APFWOffice2007Addin.dll is expected in Office2007 and Act.MailMerge.dll at the
                // top.
                string sMailMergerInstall = hotFix.Root + @"/pf\ACT\ACT for Web\Mail Merge\";
                Assert.True(File.Exists(sMailMergerInstall + @"Office2007\APFWOffice2007Addin.dll"));
                Assert.True(File.Exists(sMailMergerInstall + "Act.MailMerge.dll"));
            }
        }

        [Fact]
        public void InstallerGoesIntoAMissingFolderAndWithoutItTheOldOneIsKept()
        {
            // When APFW\OutlookInt is missing from the install, the new installer is expected to
            // create it.
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                hotFix.Config("[OutlookIntegration]\r\nAllInstaller=true\r\n");
                HotFixFolder.Write(Path.Combine(hotFix.InFolder(@"OutlookIntInst\"), "setup.exe"), "new setup");

                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.Equal("new setup", File.ReadAllText(Path.Combine(hotFix.Install + @"APFW\OutlookInt\", "setup.exe")));
            }
            // Without OutlookIntInst in the hotfix, the run fails and the old installed folder
            // stays untouched.
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                hotFix.Config("[OutlookIntegration]\r\nAllInstaller=true\r\n");
                HotFixFolder.Write(Path.Combine(hotFix.Install + @"APFW\OutlookInt\", "old.exe"), "old");

                Assert.False(hotFix.Run());

                Assert.True(File.Exists(Path.Combine(hotFix.Install + @"APFW\OutlookInt\", "old.exe")));
            }
        }
    }
}
