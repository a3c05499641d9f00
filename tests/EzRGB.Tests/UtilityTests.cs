using System;
using System.IO;
using Utility;
using Xunit;

namespace EzRGB.Tests
{
    /// <summary>The helpers in src/Utility that no window reaches: settings, dates, text and files.</summary>
    public class UtilityTests
    {
        [Fact]
        public void LoadingTextFormatsLeavesTheFileFree()
        {
            string file = Path.Combine(Path.GetTempPath(), "ezrgb-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "00FF");
            try
            {
                Type type = typeof(FormMain).Assembly.GetType("Utility.GraphMultiFormat");
                Type format = typeof(FormMain).Assembly.GetType("Utility.enumGraphFileFormat");
                foreach (string name in new[] { "Format_C", "Format_Hex" })
                {
                    object graph = Activator.CreateInstance(type, true);
                    Assert.True((bool)type.GetMethod("Load").Invoke(graph, new[] { file, Enum.Parse(format, name) }));
                    // Mono refuses an exclusive open while a stream of this process has the file.
                    File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
