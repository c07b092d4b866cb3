using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Xunit;

namespace Stepper.Tests
{
    public class AppRunTest
    {
        // Enter, about 2.5 s after the window opens
        private sealed class LateEnter : TextReader
        {
            public override string ReadLine()
            {
                // Enter comes between the loop steps at 2 s and 3 s, so exactly three loop steps
                // are seen.
                Thread.Sleep(2500);
                return "";
            }
        }

        [Fact]
        public void RunOpensPinsStepsOncePerSecondThenClosesAndSuspends()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new LateEnter());

            // As Program starts it: no synchronization context, which xunit's would wait for the motor's loop
            SynchronizationContext.SetSynchronizationContext(null);

            Application.Start((p) => new App());

            var lines = output.ToString().Split(Environment.NewLine);
            var gpio = lines
                .Select(line => Regex.Match(line, @"^\s*(\d+\.\d+)s GPIO (\d+) (.+)$"))
                .Where(match => match.Success)
                .Select(match => (
                    Time: double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture),
                    Pin: match.Groups[2].Value,
                    What: match.Groups[3].Value))
                .ToList();
            var pins = new[] { "5", "13", "19", "26" };

            // Opened, written Low and set to Output before the motor steps
            var setup = gpio.Take(12).ToList();
            foreach (var what in new[] { "opened", "Low", "mode Output" })
            {
                Assert.Equal(pins, setup.Where(e => e.What == what).Select(e => e.Pin).OrderBy(int.Parse));
            }

            // Coil patterns: the constructor's four steps at once, then the loop's steps a second apart
            var writes = gpio.Skip(12).TakeWhile(e => e.What != "closed").ToList();
            // A step writes all four pins, so no remainder may be left.
            Assert.Equal(0, writes.Count % 4);
            // Times are rounded from the first write, so a step 1.003 s later shows as @1.
            var steps = writes.Chunk(4)
                .Select(step => string.Join("+", step.Where(e => e.What == "High").Select(e => e.Pin))
                    + "@" + Math.Round(step[0].Time - writes[0].Time))
                .ToList();
            Assert.Equal(
                new[] { "19+5@0", "19+13@0", "26+13@0", "26+5@0", "19+5@0", "19+13@1", "26+13@2" },
                steps);

            // After Enter: each pin closed, then the suspension completes
            var closed = Array.FindIndex(lines, line => line.EndsWith(" closed"));
            Assert.Equal(pins, gpio.Where(e => e.What == "closed").Select(e => e.Pin).OrderBy(int.Parse));
            // The four closed lines run from closed to closed + 3, so the suspension line follows
            // them.
            Assert.Equal("App suspended", lines[closed + 4]);

            var frame = (Frame)Window.Current.Content;
            // Navigate raises NavigationFailed for a type that is not a Page, and the App's
            // handler is expected to throw.
            var failure = Assert.Throws<Exception>(() => frame.Navigate(typeof(string), null));
            Assert.Equal("Failed to load Page System.String", failure.Message);
        }
    }
}
