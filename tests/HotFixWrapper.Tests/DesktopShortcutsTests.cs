/*
 * Checks that each shortcut listed in DesktopShortcuts gets its icon pointed at the matching exe
 * in the install, and that a listed shortcut that doesn't exist is only logged. Shortcuts are
 * Key=Value text files read by the Shell32 classes.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class DesktopShortcutsTests
    {
        [Fact]
        public void ShortcutGetsTheInstalledExeAsIconAndAMissingOneIsLogged()
        {
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                hotFix.Config("[DesktopShortcuts]\r\nFiles=Act! Premium,Act! Scratchpad,Act! Scratchpad (Web)\r\n");
                // The desktop path is not rooted here, so InFolder yields a single-named folder
                // inside the hotfix folder.
                string sShortcut = Path.Combine(hotFix.InFolder(@"c:\Users\Public\Desktop"), "Act! Premium.lnk");
                HotFixFolder.Write(sShortcut, "Target=C:\\ACT\\Act!.exe\r\nIconLocation=C:\\old\\Act!.exe,0\r\n");
                string sWebShortcut = Path.Combine(hotFix.InFolder(@"c:\Users\Public\Desktop"), "Act! Scratchpad (Web).lnk");
                HotFixFolder.Write(sWebShortcut, "IconLocation=C:\\old\\Scratchpad.exe,0\r\n");

                Assert.True(hotFix.Run(), hotFix.Log);

                // The Target line is kept, and IconLocation is replaced, written last with index
                // 0.
                Assert.Equal(new[] { "Target=C:\\ACT\\Act!.exe", "IconLocation=" + hotFix.Install + "Act!.exe,0" }, File.ReadAllLines(sShortcut));
                Assert.Equal(new[] { "IconLocation=" + hotFix.Install + @"Scratchpad\inst\Act! Scratchpad (Web).exe,0" }, File.ReadAllLines(sWebShortcut));
                // The logged path joins the folder and the shortcut name with a forward slash.
                Assert.Contains(@"Couldn't find shortcut: c:\Users\Public\Desktop/Act! Scratchpad.lnk", hotFix.Log);
            }
        }
    }
}
