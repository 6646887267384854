/*
 * Checks the Scratchpad section: the file named by Install replaces the copy found under the
 * install's Scratchpad\inst\program files tree, unless the installed copy has a higher version.
 */
using System;
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class ScratchpadTests
    {
        /// <summary>
        /// The program files folder is a real subfolder of the single-named Scratchpad\inst\
        /// folder.
        /// </summary>
        private static string Installed(HotFixFolder hotFix, string sName)
        {
            return Path.Combine(hotFix.Install + @"Scratchpad\inst\", "program files", sName);
        }

        [Fact]
        public void TheInstallerFileFoundIsReplaced()
        {
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                hotFix.Config("[Scratchpad]\r\nInstall=Scratchpad.msi\r\n");
                hotFix.Add("Scratchpad.msi");
                HotFixFolder.Write(Installed(hotFix, "Scratchpad.msi"), "old");

                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.Equal("Scratchpad.msi", File.ReadAllText(Installed(hotFix, "Scratchpad.msi")));
            }
        }

        [Fact]
        public void AnInstalledFileOfHigherVersionIsKept()
        {
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                // The installed copy is xunit.core.dll (2.9.3), the hotfix's copy this test assembly (1.0.0.0).
                string sBin = AppDomain.CurrentDomain.BaseDirectory;
                hotFix.Config("[Scratchpad]\r\nInstall=Act.Scratchpad.dll\r\n");
                File.Copy(Path.Combine(sBin, "HotFixWrapper.Tests.dll"), hotFix.InFolder("Act.Scratchpad.dll"));
                // Write creates the folder with an empty file, which the dll copy then overwrites.
                HotFixFolder.Write(Installed(hotFix, "Act.Scratchpad.dll"), "");
                File.Copy(Path.Combine(sBin, "xunit.core.dll"), Installed(hotFix, "Act.Scratchpad.dll"), true);

                Assert.True(hotFix.Run(), hotFix.Log);

                // The installed bytes are unchanged, so the higher version is kept and the run
                // still succeeds.
                Assert.Equal(File.ReadAllBytes(Path.Combine(sBin, "xunit.core.dll")), File.ReadAllBytes(Installed(hotFix, "Act.Scratchpad.dll")));
            }
        }
    }
}
