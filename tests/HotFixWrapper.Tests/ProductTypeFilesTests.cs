/*
 * Checks that hotfix files tagged _web or _win end up as one untagged file in the hotfix folder.
 * The variant for the installed product type is kept, and both tagged files are deleted.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class ProductTypeFilesTests
    {
        [Fact]
        public void TheInstalledTypesVariantIsTakenAndBothAreGone()
        {
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                hotFix.Config("");
                hotFix.Add("Act.Web.Controls_web.dll", "Act.Web.Controls_win.dll");

                Assert.True(hotFix.Run(), hotFix.Log);

                // On the default web install, Act.Web.Controls_web.dll becomes
                // Act.Web.Controls.dll.
                Assert.Equal("Act.Web.Controls_web.dll", File.ReadAllText(hotFix.InFolder("Act.Web.Controls.dll")));
                Assert.False(File.Exists(hotFix.InFolder("Act.Web.Controls_web.dll")));
                Assert.False(File.Exists(hotFix.InFolder("Act.Web.Controls_win.dll")));
            }
        }

        [Fact]
        public void OnlyTheFileNameIsLookedAtAndOnlyItsTagIsCut()
        {
            // The folder name holds _win, yet the web variant is still taken, so only the file
            // name is looked at.
            using (HotFixFolder hotFix = new HotFixFolder(sFolderName: "hot_fix_win"))
            {
                hotFix.Config("");
                hotFix.Add("Act_Web_Controls_web.dll", "Act_Web_Controls_win.dll", "Other.dll");

                Assert.True(hotFix.Run(), hotFix.Log);

                // Only the trailing _web tag is cut; the other underscores in the name stay.
                Assert.Equal("Act_Web_Controls_web.dll", File.ReadAllText(hotFix.InFolder("Act_Web_Controls.dll")));
                Assert.False(File.Exists(hotFix.InFolder("Act_Web_Controls_win.dll")));
                // A file without a tag is left alone.
                Assert.True(File.Exists(hotFix.InFolder("Other.dll")));
            }
        }
    }
}
