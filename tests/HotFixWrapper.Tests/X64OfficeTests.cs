/*
 * Checks the x64, x64LocaleSpecific and x64GAC sections. The tests expect them applied only when
 * the Bitness for the current Outlook version is x64. Office writes the CurVer value and the
 * Bitness under the matching version key, then adds a French-locale config and its hotfix files.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace HotFixWrapper.Tests
{
    public class X64OfficeTests
    {
        private static HotFixFolder Office(string sBitness, string sLocale = "FR")
        {
            HotFixFolder hotFix = new HotFixFolder(sLocale: sLocale);
            // CurVer names version 16, which matches the 16.0 key that holds Bitness.
            Registry.ClassesRoot.CreateSubKey(@"Outlook.Application\CurVer").SetValue("", "Outlook.Application.16");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office\16.0\Outlook").SetValue("Bitness", sBitness);
            hotFix.Config("[x64]\r\nFiles=Act.Outlook.Addin.dll\r\n[x64LocaleSpecific]\r\nFiles=Act.Outlook.Addin.resources.dll\r\n" +
                "[x64GAC]\r\nFiles=Act.Shared.Office.dll\r\n");
            // The x64 files come from an x64 subfolder, and the Act9AB32 variant is chosen by 64
            // plus the locale as a prefix.
            hotFix.Add(@"x64\Act.Outlook.Addin.dll", @"x64\fr-FR_assembly\Act.Outlook.Addin.resources.dll", "64FR_Act9AB32.dll");
            return hotFix;
        }

        [Fact]
        public void X64OfficeGetsTheX64FilesAndGacsThem()
        {
            using (HotFixFolder hotFix = Office("x64"))
            {
                string sGacutilLog = HotFixFolder.Stub("gacutil.exe", hotFix.Install + "gacutil.exe");

                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.Equal(@"x64\Act.Outlook.Addin.dll", File.ReadAllText(hotFix.Install + "Act.Outlook.Addin.dll"));
                Assert.Equal(@"x64\fr-FR_assembly\Act.Outlook.Addin.resources.dll", File.ReadAllText(hotFix.Install + @"fr-FR\Act.Outlook.Addin.resources.dll"));
                // A leading backslash is not a root here, so this is a single file name inside the
                // hotfix folder.
                Assert.Equal("64FR_Act9AB32.dll", File.ReadAllText(hotFix.InFolder(@"\Act9AB32.dll")));
                // gacutil is expected to run with /i and x64Act.Shared.Office.dll, the listed name
                // with x64 prefixed.
                Assert.Contains("/i x64Act.Shared.Office.dll", File.ReadAllLines(sGacutilLog));
            }
        }

        [Fact]
        public void SpanishGetsTheSpanishAct9AB32()
        {
            using (HotFixFolder hotFix = Office("x64", "ES"))
            {
                // Both ES and LA variants are present, and ES is the one expected.
                hotFix.Add("64ES_Act9AB32.dll", "64LA_Act9AB32.dll");
                HotFixFolder.Stub("gacutil.exe", hotFix.Install + "gacutil.exe");

                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.Equal("64ES_Act9AB32.dll", File.ReadAllText(hotFix.InFolder(@"\Act9AB32.dll")));
            }
        }

        [Fact]
        public void X86OfficeGetsNone()
        {
            using (HotFixFolder hotFix = Office("x86"))
            {
                string sGacutilLog = HotFixFolder.Stub("gacutil.exe", hotFix.Install + "gacutil.exe");

                Assert.True(hotFix.Run(), hotFix.Log);

                Assert.False(File.Exists(hotFix.Install + "Act.Outlook.Addin.dll"));
                Assert.False(File.Exists(hotFix.Install + @"fr-FR\Act.Outlook.Addin.resources.dll"));
                Assert.False(File.Exists(hotFix.InFolder(@"\Act9AB32.dll")));
                // A missing gacutil log means gacutil was never started.
                Assert.False(File.Exists(sGacutilLog));
            }
        }
    }
}
