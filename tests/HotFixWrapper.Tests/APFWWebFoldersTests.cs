/*
 * Checks that files listed in the web sections of the config land in matching folders under the
 * install's APFW folder, and that a Windows install gets none of them. Both tests use the same
 * setup from Web and differ only in the Product value written to the registry.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class APFWWebFoldersTests
    {
        private static HotFixFolder Web(string sProduct)
        {
            HotFixFolder hotFix = new HotFixFolder(sProduct);
            hotFix.Config("[APFW]\r\nFiles=Default.aspx\r\n[JavaScript]\r\nFiles=WalkMe.js,Contacts.js\r\n[APFWGroups]\r\nFiles=PagedTree.aspx\r\n" +
                "[APFWAppThemesACT]\r\nFiles=Site.css\r\n");
            // Hotfix names differ from install names: groups_PagedTree.aspx is expected as
            // APFW\Groups\PagedTree.aspx, and Themes\ACT\Site.css as APFW\App_Themes\ACT\Site.css.
            hotFix.Add(@"APFW\Default.aspx", "WalkMe.js", "Contacts.js", "groups_PagedTree.aspx", @"Themes\ACT\Site.css");
            // An older Contacts.js in a real Contacts subfolder: the web test expects it
            // overwritten, and the Windows test expects it kept.
            HotFixFolder.Write(Path.Combine(hotFix.Install + @"APFW\JavaScript", "Contacts", "Contacts.js"), "old");
            return hotFix;
        }

        [Fact]
        public void WebInstallGetsEachFileInItsAPFWFolder()
        {
            using (HotFixFolder hotFix = Web("Act! Premium (Web)"))
            {
                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.Equal(@"APFW\Default.aspx", File.ReadAllText(hotFix.Install + @"APFW\Default.aspx"));
                Assert.Equal("WalkMe.js", File.ReadAllText(hotFix.Install + @"APFW\JavaScript\WalkMe.js"));
                Assert.Equal("Contacts.js", File.ReadAllText(Path.Combine(hotFix.Install + @"APFW\JavaScript", "Contacts", "Contacts.js")));
                Assert.Equal("groups_PagedTree.aspx", File.ReadAllText(hotFix.Install + @"APFW\Groups\PagedTree.aspx"));
                Assert.Equal(@"Themes\ACT\Site.css", File.ReadAllText(hotFix.Install + @"APFW\App_Themes\ACT\Site.css"));
            }
        }

        [Fact]
        public void WindowsInstallGetsNone()
        {
            using (HotFixFolder hotFix = Web("Act! Premium"))
            {
                Assert.True(hotFix.Run(), hotFix.Log);

                // Backslash names are single file names here, so the folder made in Web is the
                // only entry, which proves nothing else was written.
                Assert.Equal(new[] { hotFix.Install + @"APFW\JavaScript" }, Directory.GetFileSystemEntries(hotFix.Install));
                Assert.Equal("old", File.ReadAllText(Path.Combine(hotFix.Install + @"APFW\JavaScript", "Contacts", "Contacts.js")));
            }
        }
    }
}
