/*
 * Runs the Start program as a child process on a fresh temporary game folder and checks the lines
 * it prints: items with their recipes, glass pieces with their icons, the portal range and the
 * module count. Cases that change settings first write the core's config file and then start
 * again. After a start the tests also read the file back, since binding saves every setting with
 * its value.
 */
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
        /// <summary>
        /// xUnit makes a new instance for each test, so each case gets its own random folder under
        /// the temp directory and so its own config file.
        /// </summary>
        private readonly string game = Path.Combine(Path.GetTempPath(), "valex-" + Path.GetRandomFileName());

        /// <summary>
        /// This is where the BaseUnityPlugin stub puts the file of the plug-in with GUID
        /// TorraVex.ValEx, which is Core, whose ConfigFile every module binds into through
        /// API.Config.
        /// </summary>
        private string ConfigPath => Path.Combine(game, "BepInEx", "config", "TorraVex.ValEx.cfg");

        /// <summary>
        /// Deletes the whole game folder after each case. The check skips a folder that was never
        /// created.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(game)) Directory.Delete(game, true);
        }

        /// <summary>
        /// Starts Start.dll from the test output folder under dotnet, passing the game folder.
        /// Standard output is read to the end before WaitForExit, so a full pipe cannot stall the
        /// child. A non-zero exit, as from the usage error, fails the case. Trimming '\r' lets
        /// lines be compared the same on Windows.
        /// </summary>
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

        /// <summary>
        /// Overwrites the file completely. On the next start, settings missing from the text take
        /// their defaults and are written back as they are bound, so "[01_Materials]\nGlass =
        /// false\n" changes only that one switch.
        /// </summary>
        private void WriteConfig(string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllText(ConfigPath, text);
        }

        /// <summary>
        /// Item lines look like "Item &lt;name&gt; from &lt;base&gt;: &lt;recipe or no recipe&gt;".
        /// </summary>
        private static string[] Items(string[] output) => output.Where(line => line.StartsWith("Item ")).ToArray();

        /// <summary>
        /// The first start saves the default of 5. Editing the saved line to 12 and starting again
        /// must change both the logged range and the field read after the portal's Awake.
        /// </summary>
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

        /// <summary>
        /// Armour and weapon items are made without an ItemConfig and print "no recipe", so no such
        /// line means both groups stay off by default.
        /// </summary>
        [Fact]
        public void EachModuleCountsItselfOnceWithArmourAndWeaponsOff()
        {
            var output = Start();
            Assert.DoesNotContain(output, line => line.EndsWith("no recipe"));
            Assert.Contains("Core.ModuleCount: 3", output);
        }

        /// <summary>
        /// Only one file may exist in the config folder. Bools are saved as lowercase true/false.
        /// Stripping '\r' lets the section header and its entry be matched as adjacent lines.
        /// </summary>
        [Fact]
        public void FirstStartWritesEveryModulesSettingsIntoTheCoresFile()
        {
            Start();
            Assert.Equal(new[] { ConfigPath }, Directory.GetFiles(Path.GetDirectoryName(ConfigPath)));
            var config = File.ReadAllText(ConfigPath);
            foreach (var key in new[] { "Toggle ALL Armors On/Off", "Toggle ALL Weapons On/Off", "Enable Armors", "Enable Weapons" })
                Assert.Contains($"{key} = false", config);
            foreach (var key in new[] { "Essences", "Glass", "Metals", "Scales", "Coins" })
                Assert.Contains($"{key} = true", config);
            Assert.Contains("[-1_Mechanics]\nTeleport Range of Wooden Portals, in meters = 5", config.Replace("\r", ""));
        }

        /// <summary>
        /// All 41 pieces share table, category, station and cost. Their ", icon ..." tails must all
        /// differ. With Glass off there are no pieces and no glass items.
        /// </summary>
        [Fact]
        public void GlassPiecesTakeIconsOfTheirOwnFromEitherBundleAndGoWithTheGlassSwitch()
        {
            var pieces = Start().Where(line => line.StartsWith("Piece ")).ToArray();
            Assert.Equal(41, pieces.Length);
            Assert.All(pieces, piece => Assert.Contains(": Hammer, Glass, piece_workbench, 2 Glass_VE, icon icon_glass", piece));
            Assert.Equal(pieces.Length, pieces.Select(piece => piece.Substring(piece.LastIndexOf(", icon "))).Distinct().Count());
            Assert.Contains(pieces, piece => piece.StartsWith("Piece Glass Wall 4x2 from stone_wall_4x2:"));
            Assert.Contains(pieces, piece => piece.StartsWith("Piece Glass Floor from wood_floor:"));

            WriteConfig("[01_Materials]\nGlass = false\n");
            var output = Start();
            Assert.DoesNotContain(output, line => line.StartsWith("Piece "));
            Assert.DoesNotContain(output, line => line.StartsWith("Item Glass_VE") || line.StartsWith("Item SlagGlass_VE"));
        }

        /// <summary>
        /// By default there are 29 items. Turning Coins off removes 9 items, all named Coins...,
        /// and leaves Steel_VE.
        /// </summary>
        [Fact]
        public void MaterialItemsComeWithTheirRecipesPerGroupSwitch()
        {
            var items = Items(Start());
            Assert.Equal(29, items.Length);
            Assert.Contains("Item Steel_VE from Iron: 1 at forge level 5 from 1 Titanium_VE, 2 IronScrap, 2 Resin", items);

            WriteConfig("[01_Materials]\nCoins = false\n");
            items = Items(Start());
            Assert.Equal(20, items.Length);
            Assert.DoesNotContain(items, item => item.StartsWith("Item Coins"));
            Assert.Contains(items, item => item.StartsWith("Item Steel_VE "));
        }

        /// <summary>
        /// Turning on the armour group, the Wood set and its helmet slot must make just
        /// WoodHelmet_VE. The other Wood slots are saved as false, and no Stone helmet section is
        /// written.
        /// </summary>
        [Fact]
        public void OneArmourPieceSwitchMakesExactlyThatPiece()
        {
            WriteConfig("[00_PreGen]\nEnable Armors = true\n[01_Wood]\nGenerate Armor Set = true\n[01_Wood.Helmet]\nGenerate Armor = true\n");
            var output = Start();
            Assert.Equal(new[] { "Item WoodHelmet_VE from HelmetLeather: no recipe" }, output.Where(line => line.EndsWith("no recipe")));
            var config = File.ReadAllText(ConfigPath).Replace("\r", "");
            foreach (var slot in new[] { "Belt", "Cape", "Chest", "Legs" })
                Assert.Contains($"[01_Wood.{slot}]\nGenerate Armor = false", config);
            Assert.DoesNotContain("[02_Stone.Helmet]", config);
        }

        /// <summary>
        /// The test expects 85 armour and 204 weapon items. Each item's saved switch is counted by
        /// exact line match, which relies on the "key = value" format with lowercase true.
        /// </summary>
        [Fact]
        public void ToggleAllMakesEveryArmourAndWeaponAndSavesTheirSwitches()
        {
            WriteConfig("[00_PreGen]\nEnable Armors = true\nToggle ALL Armors On/Off = true\nEnable Weapons = true\nToggle ALL Weapons On/Off = true\n");
            var made = Start().Where(line => line.EndsWith("no recipe")).ToArray();
            Assert.Equal(85 + 204, made.Length);
            Assert.Contains("Item SteelSword_VE from SwordBlackmetal: no recipe", made);
            Assert.Contains("Item FlamyrLegs_VE from ArmorPaddedGreaves: no recipe", made);
            var config = File.ReadAllLines(ConfigPath);
            Assert.Equal(85, config.Count(line => line == "Generate Armor = true"));
            Assert.Equal(204, config.Count(line => line == "Generate Weapon Configs = true"));
        }
    }
}
