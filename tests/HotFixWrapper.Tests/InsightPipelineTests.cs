/*
 * Checks that keys in the ActInsight, ActPipeline, APFWInsight and APFWPipeline sections send
 * files to folders chosen by the key name. The desktop sections target fixed Program Files paths,
 * which here land inside the hotfix folder, and the APFW sections target folders under the
 * install's APFW folder.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class InsightPipelineTests
    {
        [Fact]
        public void InsightAndPipelineFilesGoToTheirFolders()
        {
            using (HotFixFolder hotFix = new HotFixFolder())
            {
                // The key picks the folder: actinsight and actpipeline mean the section's root,
                // css and src a subfolder of that name, hosted the Analytics\hosted folder, and
                // libamchartsammap lib\amcharts\ammap.
                hotFix.Config("[ActInsight]\r\nactinsight=insight.html\r\ncss=insight.css\r\n[ActPipeline]\r\nactpipeline=pipeline.html\r\nsrc=pipeline.js\r\n" +
                    "[APFWInsight]\r\nhosted=index.html\r\n[APFWPipeline]\r\ncss=hosted.css\r\nlibamchartsammap=ammap.js\r\n");
                // Files for the APFW sections are read from a hotfix subfolder named after the
                // section.
                hotFix.Add("insight.html", "insight.css", "pipeline.html", "pipeline.js", @"APFWInsight\index.html", @"APFWPipeline\hosted.css", @"APFWPipeline\ammap.js");

                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.True(File.Exists(hotFix.InFolder(@"C:\Program Files\ACT\act.insight\actinsight\insight.html")));
                Assert.True(File.Exists(hotFix.InFolder(@"C:\Program Files\ACT\act.insight\actinsight\css\insight.css")));
                Assert.True(File.Exists(hotFix.InFolder(@"C:\Program Files\ACT\act.pipeline\pipeline.html")));
                Assert.True(File.Exists(hotFix.InFolder(@"C:\Program Files\ACT\act.pipeline\src\pipeline.js")));
                Assert.Equal(@"APFWInsight\index.html", File.ReadAllText(hotFix.Install + @"APFW\Analytics\hosted\index.html"));
                Assert.Equal(@"APFWPipeline\hosted.css", File.ReadAllText(hotFix.Install + @"APFW\Opportunities\hostedPipeline\css\hosted.css"));
                // A maps\js folder is expected beside ammap.js, though no file is placed there.
                Assert.True(Directory.Exists(hotFix.Install + @"APFW\Opportunities\hostedPipeline\lib\amcharts\ammap\maps\js\"));
                Assert.Equal(@"APFWPipeline\ammap.js", File.ReadAllText(hotFix.Install + @"APFW\Opportunities\hostedPipeline\lib\amcharts\ammap\ammap.js"));
            }
        }
    }
}
