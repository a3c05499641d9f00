/*
 * Calls helpers from the Utility namespace directly, without opening a window. The tests cover
 * settings written to and read back from the registry, day and hour offsets, splitting of empty
 * text, and loading one file in two text formats. Each test builds its own objects; the file test
 * makes a temporary file and deletes it at the end.
 */
using System;
using System.IO;
using System.Linq;
using Utility;
using Xunit;

namespace EzRGB.Tests
{
    /// <summary>The helpers in src/Utility that no window reaches: settings, dates, text and files.</summary>
    public class UtilityTests
    {
        [Fact]
        public void RegistryValuesAreReadBackAsWrittenAndListed()
        {
            var settings = new EzRegistry("Tons", "EzRGBTests");
            settings.Open("Values");
            settings.WriteDouble("Numbers", "Ratio", 1.5);
            // 4000000000 is above int.MaxValue, so the value must come back as an unsigned 32-bit
            // number.
            settings.WriteDWORD("Numbers", "Big", 4000000000);
            Assert.Equal(1.5, settings.GetDouble("Numbers", "Ratio"));
            Assert.Equal(4000000000u, settings.GetDWORD("Numbers", "Big"));
            // Names are expected in lower case and in no fixed order, so they are sorted before
            // comparing.
            Assert.Equal(new[] { "big", "ratio" }, settings.GetAllKeyNames("Numbers").OrderBy(n => n));
        }

        [Fact]
        public void ANegativeDayCountGoesBack()
        {
            var noon = new DateTime(2026, 12, 14, 12, 0, 0);
            Assert.Equal(new DateTime(2026, 12, 13, 12, 0, 0), exTools.fGetTimeOffset(noon, -1, 0));
            // Day and hour offsets add together: noon, minus one day, minus two hours, is 10:00 on
            // the 13th.
            Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 0), exTools.fGetTimeOffset(noon, -1, -2));
        }

        [Fact]
        public void SplittingEmptyContentGivesNoLines()
        {
            Assert.Empty(exTools.fSplitContentToStrings(""));
        }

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
                    // Passing true lets a non-public parameterless constructor be used.
                    object graph = Activator.CreateInstance(type, true);
                    Assert.True((bool)type.GetMethod("Load").Invoke(graph, new[] { file, Enum.Parse(format, name) }));
                    // Mono refuses an exclusive open while a stream of this process has the file.
                    File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the temporary file never outlives the
                // test.
                File.Delete(file);
            }
        }
    }
}
