using System;
using StarTrek.Space;
using StarTrek.World;
using Xunit;

namespace StarTrek.Tests
{
    public class WorldRuleTests
    {
        [Fact]
        public void DistancesAreSectorsWithinAQuadrantAndElevenPerQuadrantAcross()
        {
            Galaxy g = TestWorld.Load("<World Shape=\"2,2,1\" />");
            iSpaceItem source = g.GetLocation(0, 0, 0, 0, 0);

            Assert.Equal(5f, source.CalculateDistance(g.GetLocation(0, 0, 0, 3, 4)));
            Assert.Equal(11f * (float)Math.Sqrt(2), source.CalculateDistance(g.GetLocation(1, 1, 0, 5, 5)), 3);
            Assert.Equal(float.PositiveInfinity, source.Parent.CalculateDistance(source, new SpaceUnit()));
        }

        [Fact]
        public void VectorsParseAndRefuseWhatIsNotANumber()
        {
            QuadrantPoint q = QuadrantPoint.ParseVector("1,2,3");
            SectorPoint s = SectorPoint.ParseVector("4,5");
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { q.X, q.Y, q.Z, s.X, s.Y });

            Assert.Throws<ArgumentException>(() => QuadrantPoint.ParseVector("1,x,3"));
            Assert.Throws<ArgumentException>(() => SectorPoint.ParseVector("a,5"));
        }

        [Fact]
        public void AQuadrantBuiltFromAStringHoldsPlanetsStarsStarbasesAndVoid()
        {
            Quadrant q = Quadrant.FromString("0M000000" + "00000000" + "00g00000" + "00010000" + new string('0', 32));

            Assert.Equal("M class Planet, ", q.GetSpaceItem(0, 1).ToString());
            Assert.Equal("G class Star, ", q.GetSpaceItem(2, 2).ToString());
            Assert.False(q.GetSpaceItem(2, 2).isTravelable);
            Assert.IsType<ManMade>(q.GetSpaceItem(3, 3));
            Assert.IsType<SpaceUnit>(q.GetSpaceItem(7, 7));
            Assert.Same(q, q.GetSpaceItem(7, 7).Parent);
        }
    }
}
