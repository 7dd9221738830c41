/*
 * Checks world rules: distances between locations, parsing of quadrant and sector vectors,
 * building a quadrant from a string, and the enemy turn. The last test swaps Galaxy.Instance
 * through its private Singleton field and restores it in finally. The class shares the
 * "Galaxy.Instance" collection with JobTests, so xUnit does not run them at the same time.
 */
using System;
using System.Reflection;
using StarTrek.Space;
using StarTrek.World;
using Xunit;

namespace StarTrek.Tests
{
    [Collection("Galaxy.Instance")]
    public class WorldRuleTests
    {
        [Fact]
        public void DistancesAreSectorsWithinAQuadrantAndElevenPerQuadrantAcross()
        {
            Galaxy g = TestWorld.Load("<World Shape=\"2,2,1\" />");
            iSpaceItem source = g.GetLocation(0, 0, 0, 0, 0);

            // Within one quadrant the distance is a straight line in sectors, so 3,4 gives 5.
            Assert.Equal(5f, source.CalculateDistance(g.GetLocation(0, 0, 0, 3, 4)));
            // One quadrant across on both X and Y gives 11 times root 2, about 15.556, checked to
            // three places; the 5,5 sector offset adds nothing to it.
            Assert.Equal(11f * (float)Math.Sqrt(2), source.CalculateDistance(g.GetLocation(1, 1, 0, 5, 5)), 3);
            // A SpaceUnit created on its own, outside this quadrant, is at infinite distance.
            Assert.Equal(float.PositiveInfinity, source.Parent.CalculateDistance(source, new SpaceUnit()));
        }

        [Fact]
        public void VectorsParseAndRefuseWhatIsNotANumber()
        {
            // Vectors are comma-separated integers, three for a quadrant and two for a sector.
            QuadrantPoint q = QuadrantPoint.ParseVector("1,2,3");
            SectorPoint s = SectorPoint.ParseVector("4,5");
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { q.X, q.Y, q.Z, s.X, s.Y });

            Assert.Throws<ArgumentException>(() => QuadrantPoint.ParseVector("1,x,3"));
            Assert.Throws<ArgumentException>(() => SectorPoint.ParseVector("a,5"));
        }

        [Fact]
        public void AQuadrantBuiltFromAStringHoldsPlanetsStarsStarbasesAndVoid()
        {
            // M is at row 0, column 1, g at row 2, column 2, and 1 at row 3, column 3. The
            // trailing 32 zeros fill rows 4 to 7.
            Quadrant q = Quadrant.FromString("0M000000" + "00000000" + "00g00000" + "00010000" + new string('0', 32));

            Assert.Equal("M class Planet, ", q.GetSpaceItem(0, 1).ToString());
            // The lower-case g prints as a G class star, and that star cannot be travelled
            // through.
            Assert.Equal("G class Star, ", q.GetSpaceItem(2, 2).ToString());
            Assert.False(q.GetSpaceItem(2, 2).isTravelable);
            Assert.IsType<ManMade>(q.GetSpaceItem(3, 3));
            Assert.IsType<SpaceUnit>(q.GetSpaceItem(7, 7));
            // Every cell, even empty space, is an item whose Parent is the quadrant.
            Assert.Same(q, q.GetSpaceItem(7, 7).Parent);
        }

        [Fact]
        public void EveryEnemyCaptainTakesItsTurnAfterAnotherFiresAndWithoutWeaponsOrPower()
        {
            // The captains aim at Galaxy.Instance, so each test world stands in for it; their dice are not fixed, hence forty worlds.
            FieldInfo singleton = typeof(Galaxy).GetField("Singleton", BindingFlags.NonPublic | BindingFlags.Static);
            // Kept so the finally block can put the real galaxy back for later tests.
            Galaxy original = Galaxy.Instance;
            int hits = 0;
            try
            {
                for (int i = 0; i < 40; i++)
                {
                    // Rotarran is armed, Unarmed has only a repair unit, and Drained has a phaser
                    // but zero power.
                    Galaxy g = TestWorld.Load(
                        "<World Shape=\"1,1,1\"><Quadrant Loc=\"0,0,0\" />" +
                        "<Ship Type=\"KlingonBoP\" Name=\"Rotarran\" Loc=\"0,0,0\" Sec=\"5,5\"><Weapons><Phaser Name=\"Disruptor\" Eff=\"0.1\" Range=\"8\" /></Weapons></Ship>" +
                        "<Ship Type=\"KlingonBoP\" Name=\"Unarmed\" Loc=\"0,0,0\" Sec=\"7,7\"><Weapons><Repair Name=\"Hull\" Strength=\"1000\" /></Weapons></Ship>" +
                        "<Ship Type=\"KlingonBoP\" Name=\"Drained\" Loc=\"0,0,0\" Sec=\"2,6\"><PowerUnits>0</PowerUnits><Weapons><Phaser Name=\"Disruptor\" Eff=\"0.1\" Range=\"8\" /></Weapons></Ship></World>");
                    singleton.SetValue(null, g);

                    g.AITurn();

                    // Shields below 3000 count as a hit on the CurrentShip. On those runs the
                    // unarmed ship must still have spent power, so its turn was not skipped after
                    // the shot.
                    if (g.CurrentShip.ShieldStrength < 3000)
                    {
                        hits++;
                        Assert.True(g.GetVessel("Unarmed").PowerUnit < 5000);
                    }
                }
            }
            finally
            {
                singleton.SetValue(null, original);
            }
            // At least one of the forty runs must have fired, or the check inside the loop never
            // ran.
            Assert.True(hits > 0);
        }
    }
}
