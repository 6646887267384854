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

                Assert.Equal("Act.Web.Controls_web.dll", File.ReadAllText(hotFix.InFolder("Act.Web.Controls.dll")));
                Assert.False(File.Exists(hotFix.InFolder("Act.Web.Controls_web.dll")));
                Assert.False(File.Exists(hotFix.InFolder("Act.Web.Controls_win.dll")));
            }
        }
    }
}
