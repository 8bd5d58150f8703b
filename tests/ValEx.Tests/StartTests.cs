using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ValEx.Tests
{
    /// <summary>
    /// Each case runs the start as a child process on a game folder of its own, since the
    /// plug-ins hold static state.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string game = Path.Combine(Path.GetTempPath(), "valex-" + Path.GetRandomFileName());

        private string ConfigPath => Path.Combine(game, "BepInEx", "config", "TorraVex.ValEx.cfg");

        public void Dispose()
        {
            if (Directory.Exists(game)) Directory.Delete(game, true);
        }

        private string[] Start()
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Start.dll"));
            info.ArgumentList.Add(game);
            using var process = Process.Start(info);
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output.Split('\n').Select(line => line.TrimEnd('\r')).ToArray();
        }

        private void WriteConfig(string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllText(ConfigPath, text);
        }

        [Fact]
        public void PortalRangeIsTheMechanicsSettingSetBeforeAwake()
        {
            var output = Start();
            Assert.Contains("[Info: Jotunn] Current Portal Range:  5", output);
            Assert.Contains("Portal activation range: 5", output);

            WriteConfig(File.ReadAllText(ConfigPath).Replace("in meters = 5", "in meters = 12"));
            output = Start();
            Assert.Contains("[Info: Jotunn] Current Portal Range:  12", output);
            Assert.Contains("Portal activation range: 12", output);
        }
    }
}
