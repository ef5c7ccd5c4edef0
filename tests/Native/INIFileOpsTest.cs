using System;
using System.IO;
using ALDAREX.Controls;
using Xunit;

namespace DeviceManager.Tests.Native
{
    /// <summary>
    /// INIFileOps through the kernel32 stand-in (stubs/native): DeviceManager.ini lives in the
    /// folder that WINDIR names, here a fresh temporary one.
    /// </summary>
    public class INIFileOpsTest : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "dm-ini-" + Guid.NewGuid().ToString("N"));
        readonly string oldWinDir = Environment.GetEnvironmentVariable("WINDIR");

        public INIFileOpsTest()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("WINDIR", dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WINDIR", oldWinDir);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WritesReadsAndDeletesKeysAndSections()
        {
            INIFileOps.SetValue("LAYOUT", "Path", "/tmp/a.layout");
            INIFileOps.SetValue("LAYOUT", "Size", 42);
            INIFileOps.SetValue("Other", "Key", "v");
            INIFileOps.SetValue("LAYOUT", "Path", "/tmp/b.layout");

            Assert.Equal("/tmp/b.layout", INIFileOps.GetValue("LAYOUT", "Path"));
            Assert.Equal(new[] { "LAYOUT", "Other" }, INIFileOps.GetSectionNames());
            Assert.Equal(new[] { "Path", "Size" }, INIFileOps.GetEntryNames("LAYOUT"));

            INIFileOps.RemoveEntry("LAYOUT", "Path");
            Assert.Null(INIFileOps.GetValue("LAYOUT", "Path"));
            Assert.Equal("42", INIFileOps.GetValue("LAYOUT", "Size"));

            INIFileOps.RemoveSection("LAYOUT");
            Assert.False(INIFileOps.HasSection("LAYOUT"));
            Assert.Null(INIFileOps.GetEntryNames("LAYOUT"));
            Assert.Equal("[Other]\nKey=v\n", File.ReadAllText(Path.Combine(dir, "DeviceManager.ini")));
        }

        [Fact]
        public void GetValueGrowsItsBufferAndTellsEmptyFromMissing()
        {
            string longValue = new string('x', 600);
            INIFileOps.SetValue("S", "Long", longValue);
            INIFileOps.SetValue("S", "Empty", "");

            Assert.Equal(longValue, INIFileOps.GetValue("S", "Long"));
            Assert.Equal("", INIFileOps.GetValue("S", "Empty"));
            Assert.Null(INIFileOps.GetValue("S", "Missing"));
        }
    }
}
