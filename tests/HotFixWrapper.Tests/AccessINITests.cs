/*
 * Checks that keys before any section, repeated keys and blank lines leave the AccessINI lookups
 * intact.
 */
using System.IO;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class AccessINITests
    {
        [Fact]
        public void ReadsKeysBySectionIgnoringCaseAndGivesEmptyWhenMissing()
        {
            AccessINI ini = new AccessINI(new StringReader(
                "Files=outside\r\n[Application]\r\nFiles = a.dll,b.dll\r\nfiles=second\r\n\r\n[APFW]\r\nFiles=c.aspx\r\nEmpty=\r\n"));

            // Of Files and files only the first is kept, because keys match without case and later
            // duplicates are skipped; the spaces around = are trimmed.
            Assert.Equal("a.dll,b.dll", ini.GetValue("Application", "Files"));
            Assert.Equal("a.dll,b.dll", ini.GetValue("application", "FILES"));
            Assert.Equal("c.aspx", ini.GetValue("APFW", "Files"));
            Assert.Equal("", ini.GetValue("APFW", "Empty"));
            Assert.Equal("", ini.GetValue("APFW", "Client"));
            Assert.Equal("", ini.GetValue("Plugins", "Files"));
        }
    }
}
