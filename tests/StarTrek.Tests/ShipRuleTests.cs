/*
 * Checks ship rules on worlds built from an XML string or a quadrant string, without the console.
 * It covers how damage divides between shields and hull, how repair energy turns into hull, and
 * how travel spends power and stops at a star.
 */
using System;
using StarTrek.Ship;
using StarTrek.Space;
using StarTrek.World;
using Xunit;

namespace StarTrek.Tests
{
    public class ShipRuleTests
    {
        /// <summary>
        /// One Klingon with 1000 hull and 3000 deflector shields; the damage and repair figures
        /// below all start from these.
        /// </summary>
        const string KlingonWorld =
            "<World Shape=\"1,1,1\"><Quadrant Loc=\"0,0,0\" />" +
            "<Ship Type=\"KlingonBoP\" Name=\"Rotarran\" Loc=\"0,0,0\" Sec=\"5,5\"><Weapons>" +
            "<Repair Name=\"Hull\" Strength=\"1000\" /><Shield Name=\"Deflector\" Strength=\"3000\" RepairEff=\"0.9\" />" +
            "</Weapons></Ship></World>";

        [Fact]
        public void DamageFallsOnShieldsThenHullAndRemovesTheShipWhenBothAreGone()
        {
            Galaxy g = TestWorld.Load(KlingonWorld);
            iShip klingon = g.GetVessel("Rotarran");
            iSpaceItem location = klingon.CurrentLocation;

            // The 2500 damage comes off the 3000 shields, leaving 500 and the hull whole.
            klingon.ApplyDamage(2500);
            Assert.Equal(500, klingon.ShieldStrength);
            Assert.Equal(1000, klingon.HullStrength);

            // The remaining 500 of shields absorbs half of the 1000, and the rest comes off the
            // hull: 0 shields, 500 hull.
            klingon.ApplyDamage(1000);
            Assert.Equal(0, klingon.ShieldStrength);
            Assert.Equal(500, klingon.HullStrength);
            Assert.Same(klingon, location.PresentShip);

            // 600 exceeds the remaining 500 hull, so the ship must be destroyed and gone from both
            // its sector and its quadrant's vessel list.
            klingon.ApplyDamage(600);
            Assert.True(klingon.CreateShipStatus().isDestoryed);
            Assert.Null(location.PresentShip);
            Assert.Empty(g.GetLocalVessels(location.Parent));
        }

        [Fact]
        public void RepairRestoresTheHullAtLabourEfficiencyUpToItsMaximum()
        {
            iShip klingon = TestWorld.Load(KlingonWorld).GetVessel("Rotarran");
            // 3500 clears the 3000 shields and takes 500 off the hull, leaving 500.
            klingon.ApplyDamage(3500);

            // Here 100 energy adds 80 to the hull, taking it from 500 to 580.
            klingon.GetWeapon("Repair").ApplyDefenseToShip(100);
            Assert.Equal(580, klingon.HullStrength);

            // A very large amount only brings the hull back to its loaded 1000.
            klingon.GetWeapon("Repair").ApplyDefenseToShip(10000);
            Assert.Equal(1000, klingon.HullStrength);
        }

        [Fact]
        public void TravelSpendsPowerByDistanceAndRefusesToFlyIntoAStar()
        {
            // 64 characters make eight rows of eight, and the g at row 2, column 2 is a star.
            Quadrant q = Quadrant.FromString("00000000" + "00000000" + "00g00000" + new string('0', 40));
            iShip ship = new StarFleetCon("Enterprise");
            ship.CurrentLocation = q.GetSpaceItem(0, 0);

            // From 0,0 to 3,4 is five sectors, and 4950 is the power expected after that hop.
            ship.Travel(q.GetSpaceItem(3, 4));
            Assert.Equal(4950, ship.PowerUnit);
            Assert.Same(ship, q.GetSpaceItem(3, 4).PresentShip);

            // The refused flight must leave both power and position as they were.
            Assert.Throws<InvalidFlightPath>(() => ship.Travel(q.GetSpaceItem(2, 2)));
            Assert.Equal(4950, ship.PowerUnit);
            Assert.Same(q.GetSpaceItem(3, 4), ship.CurrentLocation);
        }
    }
}
