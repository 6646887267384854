/*
 * Checks that Plugins files on a Windows install are copied to the install's Plugins folder, that
 * the replaced file is kept with .old added, and that APFWPlugin.dll is skipped.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class PluginTests
    {
        [Fact]
        public void PluginsAreCopiedKeepingTheOldOneButNoWebPluginOnWindows()
        {
            using (HotFixFolder hotFix = new HotFixFolder("Act! Premium"))
            {
                hotFix.Config("[Plugins]\r\nFiles=Act.Plugin.dll,APFWPlugin.dll\r\n");
                hotFix.Add(@"Plugins\Act.Plugin.dll", @"Plugins\APFWPlugin.dll");
                // The old plugin sits in a real Plugins subfolder, but the new copy is expected as
                // the single file name Plugins\Act.Plugin.dll.
                HotFixFolder.Write(Path.Combine(hotFix.Install + "Plugins", "Act.Plugin.dll"), "old");

                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.Equal(@"Plugins\Act.Plugin.dll", File.ReadAllText(hotFix.Install + @"Plugins\Act.Plugin.dll"));
                Assert.Equal("old", File.ReadAllText(Path.Combine(hotFix.Install + "Plugins", "Act.Plugin.dll.old")));
                Assert.False(File.Exists(hotFix.Install + @"Plugins\APFWPlugin.dll"));
            }
        }
    }
}
