/*
 * Runs the console game as a child process for each test, feeding it a fixed list of typed lines
 * on standard input and checking the text it prints. Play returns the whole output with line ends
 * turned to \n. Maps cuts that output into the 8-by-8 quadrant grids in the order they were drawn,
 * and Cell reads one three-character cell from a grid by column and row. One test instead calls
 * the status menu in process on Galaxy.Instance, so the class sits in the "Galaxy.Instance"
 * collection, whose tests xUnit does not run in parallel with one another.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using StarTrek.UI.Console;
using StarTrek.UI.Console.MenuItem;
using StarTrek.World;
using Xunit;

namespace StarTrek.Tests
{
    /// <summary>
    /// The jobs of shared/JOBS.md, typed into the console program as a player does.
    /// The dice (enemy captains, free sectors, torpedo luck) are not fixed: each test asserts what holds whatever they say.
    /// </summary>
    [Collection("Galaxy.Instance")]
    public class JobTests
    {
        /// <summary>
        /// Group 1 captures the Enterprise's shield percentage, and \s+ lets the line wrap between
        /// "shield" and "strength".
        /// </summary>
        const string EnterpriseStatus = @"The Enterprise NCC1701-C has a shield\s+strength of ([\d.]+)%";

        [Fact]
        public void StartShowsTheEnterpriseAtSevenSevenInItsQuadrantAndTheMenu()
        {
            string output = Play("X");
            string[] map = Maps(output)[0];

            // Cell takes the column first, then the row: [E] sits at column 7, row 7 of the
            // opening grid.
            Assert.Equal("[E]", Cell(map, 7, 7));
            Assert.Equal("[R]", Cell(map, 5, 5));
            Assert.Equal("(M)", Cell(map, 2, 5));
            Assert.Equal("(G)", Cell(map, 4, 2));
            Assert.Equal(" - ", Cell(map, 0, 0));
            Assert.Contains("Helm control room:", output);
        }

        [Fact]
        public void HelpGivesEveryKeyWithItsLongerTextWordWrapped()
        {
            string output = Play("?", "X");

            // The \n inside the A entry checks that its long text wraps at that point, not just
            // that the text is present.
            foreach (string line in new[] { "? - The help menu", "X - Terminates", "I - You may impulse", "W - Warp to another",
                                            "A - You may use an enegery based weapon, \nor a missled", "R - Repair by", "S - Gives a report" })
            {
                Assert.Contains(line, output);
            }
        }

        [Fact]
        public void StatusReportsShieldsHullAndEachWeapon()
        {
            string output = Play("S", "X");

            // On a fresh ship, group 1 of EnterpriseStatus must read exactly 100.
            Assert.Equal("100", Regex.Match(output, EnterpriseStatus).Groups[1].Value);
            Assert.Contains("a hull strength of \n100%", output);
            Assert.Contains("Phaser Status: Operational", output);
            Assert.Contains("Photon Status: Operational", output);
        }

        [Fact]
        public void StatusSaysTheShipHasBeenDestroyedOnceItIs()
        {
            // This acts on the in-process Galaxy.Instance rather than a child game, and the test
            // takes 5000 damage to be enough to destroy the ship.
            Galaxy.Instance.CurrentShip.ApplyDamage(5000);
            StringWriter sw = new StringWriter();

            MenuStatus.Draw(new MenuContext(new MenuDefault()), sw, null);

            // The expected text keeps \r\n because it comes straight from the StringWriter,
            // without the \n conversion that Play applies.
            Assert.Equal("The Enterprise NCC1701-C has been \r\ndestroyed.", sw.ToString().Trim());
        }

        [Fact]
        public void ImpulseMovesWithinTheQuadrantButNotIntoAStar()
        {
            // The opening map shows a (G) star at 4,2, so that move is refused and only the move
            // to 7,0 lands.
            string output = Play("I", "4,2", "I", "7,0", "X");
            List<string[]> maps = Maps(output);

            Assert.Contains("There is no space there. Only move \nwithin the Quadrant.", output);
            // maps[1] is the grid drawn after the refused move and still has the ship at 7,7.
            // maps[2] follows the move to 7,0 and leaves 7,7 empty.
            Assert.Equal("[E]", Cell(maps[1], 7, 7));
            Assert.Equal("[E]", Cell(maps[2], 7, 0));
            Assert.Equal(" - ", Cell(maps[2], 7, 7));
        }

        [Fact]
        public void WarpPlacesTheShipInTheOtherQuadrant()
        {
            // maps[1] is the first grid drawn after the warp to quadrant 1,0,0.
            string[] map = Maps(Play("W", "1,0,0", "X"))[1];

            Assert.Equal("(K)", Cell(map, 3, 3));
            Assert.Equal("(K)", Cell(map, 4, 4));
            // The new grid must hold exactly one [E] and none of the [R] that the opening quadrant
            // had.
            Assert.Single(map.SelectMany(row => Regex.Matches(row, @"\[E\]")));
            Assert.DoesNotContain(map, row => row.Contains("[R]"));
        }

        [Fact]
        public void AttackReportsTheTargetRefusesAWrongWeaponOrShipAndRunsOutOfTorpedoes()
        {
            // The two weapon-9 rounds and one round with an out-of-range ship number produce the
            // two errors. The four other A rounds each reach the Rotarran and end in one status
            // line or its destruction, so exactly four matches are expected.
            string output = Play("A", "0", "0", "0", "A", "9", "A", "0", "100", "5", "A", "0", "100", "0", "A", "2", "0", "A", "2", "0", "A", "9", "X");

            Assert.Contains("ERROR: Did not select a valid weapon.", output);
            Assert.Contains("ERROR: Did not select a valid ship.", output);
            Assert.Contains("The Rotarran has a shield strength of 100% and a hull strength of 100%", output);
            Assert.Equal(4, Regex.Matches(output, @"The Rotarran has a shield strength of [\d.]+% and a hull strength of [\d.]+%|You have destroyed the Rotarran").Count);
            // Once the torpedo rounds are over, the last weapon list printed, found by its "0.
            // Phaser Foward" entry, must no longer offer Photon.
            Assert.DoesNotContain("Photon", output.Substring(output.LastIndexOf("0. Phaser Foward")));
        }

        [Fact]
        public void RepairCompletesAndRefusesEnergyThatIsNotANumber()
        {
            // "abc" is not a number, so the energy prompt must appear, and 100 then gives a
            // complete repair.
            string output = Play("R", "abc", "R", "100", "X");

            Assert.Contains("What is the amount of enegery to use, or \nBlank for default amount?", output);
            Assert.Contains("Repair Complete", output);
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            // The S after X is never handled as a command, so the menu header appears only once.
            string output = Play("X", "S");

            Assert.Single(Regex.Matches(output, "Helm control room:"));
        }

        [Fact]
        public void AnUnknownCommandGetsADefaultReply()
        {
            string output = Play("Z", "X");

            // The reply is one of five texts, one of them spelled "respnose", and each one ends
            // its line.
            Assert.Matches(@"(response [1-4]|respnose 5)\n", output);
        }

        [Fact]
        public void EnemyCaptainFiresOnTheEnterpriseOrMovesEachTurn()
        {
            // Each of the three zero-energy repairs hands a turn to the enemy captain.
            string output = Play("R", "0", "R", "0", "R", "0", "X");
            List<string[]> maps = Maps(output);
            Match hit = Regex.Match(output, EnterpriseStatus);

            // If an Enterprise status line appears, the ship was fired on and its shields must be
            // below 100. Otherwise the [R] must have moved.
            if (hit.Success)
            {
                Assert.True(float.Parse(hit.Groups[1].Value) < 100);
            }
            else
            {
                // IndexOf over each grid's rows joined into one string gives the [R]'s position,
                // and more than one distinct value means it moved.
                Assert.True(maps.Select(m => string.Join("", m).IndexOf("[R]")).Distinct().Count() > 1);
            }
        }

        static string Play(params string[] typed)
        {
            // Starts dotnet on UI.Console.dll in the test's own base directory, with standard
            // input and output both piped.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "UI.Console.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process game = Process.Start(start))
            {
                // All input goes in at once, one entry per line. Closing stdin gives the game end
                // of input after the last entry.
                game.StandardInput.Write(string.Join("\n", typed) + "\n");
                game.StandardInput.Close();
                // Reading starts before the wait, so a full output pipe cannot block the child
                // while the test waits for it to exit.
                Task<string> output = game.StandardOutput.ReadToEndAsync();
                // After 30 seconds the game is killed, and the exit-code check below then decides
                // the test.
                if (!game.WaitForExit(30000))
                {
                    game.Kill();
                }
                Assert.Equal(0, game.ExitCode);
                // Turning \r\n into \n lets the asserts hold whatever line ends the platform
                // writes.
                return output.Result.Replace("\r\n", "\n");
            }
        }

        static List<string[]> Maps(string output)
        {
            // A grid row is "| ", then eight three-character cells each followed by a space, then
            // "|". Rows from every drawn grid are collected in output order.
            string[] rows = Regex.Matches(output, @"\| (.{3} ){8}\|").Select(row => row.Value).ToArray();
            // Each eight rows make one grid, and any rows past the last full eight are dropped by
            // the integer division.
            return Enumerable.Range(0, rows.Length / 8).Select(m => rows.Skip(m * 8).Take(8).ToArray()).ToList();
        }

        static string Cell(string[] map, int x, int y)
        {
            // Row y, column x: skip the two characters of "| ", then four characters per cell, so
            // x=7 starts at 2+28=30.
            return map[y].Substring(2 + 4 * x, 3);
        }
    }
}
