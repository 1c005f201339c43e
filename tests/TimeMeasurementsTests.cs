/*
 * Runs the timing program under Mono from a new directory two levels below a unique temp root. It
 * requires exit code 0, shows standard error on failure, and needs a genVector line in the output.
 * It then reads the result file from that root, two levels up, expecting 3000 lines with an
 * interfaceVector timing third.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class TimeMeasurementsTests
    {
        [Fact]
        public void ProgramPrintsTimingsAndWritesItsFile()
        {
            string root = Path.Combine(Path.GetTempPath(), "evrolia-tm-" + System.Guid.NewGuid());
            string workDir = Path.Combine(root, "a", "b");
            Directory.CreateDirectory(workDir);
            string exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TimeMeasurements.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // MONO_IOMAP=all makes Mono resolve file paths regardless of case and of backslash
            // separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Reading output to its end before WaitForExit keeps a full pipe from blocking the
                // child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, process.StandardError.ReadToEnd());
                Assert.Contains("Time elapsed / genVector:", output);
            }

            string[] lines = File.ReadAllLines(Path.Combine(root, "VectorTimeMeasurements.txt"));
            Assert.Equal(3000, lines.Length);
            Assert.StartsWith("Time elapsed / interfaceVector: ", lines[2]);
            Directory.Delete(root, true);
        }
    }
}
