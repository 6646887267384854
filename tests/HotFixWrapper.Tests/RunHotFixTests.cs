/*
 * Checks the whole RunHotFix run. Listed files are copied and success is logged, while a listed
 * file missing from the hotfix, or no install record in the registry, makes the run return false.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class RunHotFixTests
    {
        [Fact]
        public void WebInstallCopiesTheListedFilesAndSucceeds()
        {
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                hotFix.Config("[Application]\r\nFiles=act!.exe,Act.Framework.dll\r\n[APFW]\r\nFiles=Default.aspx\r\n");
                hotFix.Add("web_act!.exe", "Act.Framework.dll", @"APFW\Default.aspx");

                Assert.True(hotFix.Run(), hotFix.Log);

                // On a web install act!.exe comes from web_act!.exe.
                Assert.Equal("web_act!.exe", File.ReadAllText(hotFix.Install + "act!.exe"));
                Assert.Equal("Act.Framework.dll", File.ReadAllText(hotFix.Install + "Act.Framework.dll"));
                Assert.Equal(@"APFW\Default.aspx", File.ReadAllText(hotFix.Install + @"APFW\Default.aspx"));
                Assert.Contains("HotFix succeeded.", hotFix.Log);
            }
        }

        [Fact]
        public void MissingFileOrNoInstallFails()
        {
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                hotFix.Config("[Application]\r\nFiles=Act.Framework.dll,Act.Shared.dll\r\n");
                hotFix.Add("Act.Framework.dll");

                Assert.False(hotFix.Run());

                // Files copied before the failure stay in the install; the run does not undo them.
                Assert.True(File.Exists(hotFix.Install + "Act.Framework.dll"));
                Assert.Contains("Act.Shared.dll failed to copy.", hotFix.Log);
            }

            // With sProduct null the install key is not written, so nothing is copied and the log
            // names the missing key.
            using (HotFixFolder hotFix = new HotFixFolder(sProduct: null))
            {
                hotFix.Config("[Application]\r\nFiles=Act.Framework.dll\r\n");
                hotFix.Add("Act.Framework.dll");

                Assert.False(hotFix.Run());

                Assert.Empty(Directory.GetFileSystemEntries(hotFix.Install));
                Assert.Contains(@"HKEY_LOCAL_MACHINE\SOFTWARE\ACT\Install is missing", hotFix.Log);
            }
        }
    }
}
