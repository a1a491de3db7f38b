/*
 * Runs the program's entry point once with console output captured, then checks its non-empty
 * lines by position: timing lines, a speedup derived from them, and task output order.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace ElementyProgramowaniaWspółbieżnego
{
    public class ProgramTesty
    {
        // One run of Main serves both tests: it takes seconds and prints both jobs.
        static readonly Lazy<string[]> wiersze = new Lazy<string[]>(() =>
        {
            var wyjscie = new StringWriter();
            var poprzednie = Console.Out;
            Console.SetOut(wyjscie);
            try
            {
                Assembly.Load("ElementyProgramowaniaWspolbieznego").EntryPoint
                    .Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                // Restored in finally so a throwing Main still leaves the console usable.
                Console.SetOut(poprzednie);
            }
            return wyjscie.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        });

        [Fact]
        public void ObliczeniaSekwencyjneIWspolbiezne()
        {
            var sekw = Regex.Match(wiersze.Value[0], "^Obliczenia sekwencyjne trwały ([0-9]+) ms$");
            var wspolb = Regex.Match(wiersze.Value[1], "^Obliczenia współbieżne trwały ([0-9]+) ms$");
            Assert.True(sekw.Success, wiersze.Value[0]);
            Assert.True(wspolb.Success, wiersze.Value[1]);
            // For 900 and 300 ms this gives 3; the expected text uses the same default double
            // formatting.
            double przyspieszenie = double.Parse(sekw.Groups[1].Value) / double.Parse(wspolb.Groups[1].Value);
            Assert.Equal("Przyspieszenie: " + przyspieszenie, wiersze.Value[2]);
        }

        [Fact]
        public void ZadanieIJegoOczekiwanie()
        {
            Assert.Equal("1", wiersze.Value[3]);
            // These two lines may come in either order, so they are sorted before comparing.
            Assert.Equal(new[] { "2", "t1" }, new[] { wiersze.Value[4], wiersze.Value[5] }.OrderBy(w => w));
            // The range requires t2 and 3 to be the final lines.
            Assert.Equal(new[] { "t2", "3" }, wiersze.Value[6..]);
        }
    }
}
