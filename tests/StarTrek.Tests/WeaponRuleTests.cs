/*
 * Checks how weapons are read from XML onto a ship, and how a ship's phaser and photon torpedoes
 * deal damage. Worlds come from TestWorld, and Offense is called on the world's CurrentShip with a
 * target, a weapon and an energy amount.
 */
using System;
using System.Xml;
using StarTrek.Ship;
using StarTrek.Weapon;
using StarTrek.World;
using Xunit;

namespace StarTrek.Tests
{
    public class WeaponRuleTests
    {
        [Fact]
        public void WeaponsLoadFromXmlOntoTheirShip()
        {
            // Of the seven child nodes, the comment and the Tractor element produce no weapon,
            // leaving five names, with AlertStatus named "Alert".
            XmlDocument d = new XmlDocument();
            d.LoadXml("<Weapons><Repair Name=\"Hull\" Strength=\"2000\" /><Shield Name=\"Deflector\" Strength=\"1500\" RepairEff=\"0.5\" />" +
                      "<!-- spare --><Phaser Name=\"Disruptor\" Eff=\"0.5\" Range=\"4\" /><Photon Name=\"Mark I\" Msls=\"3\" Strength=\"900\" Range=\"3\" />" +
                      "<Tractor /><AlertStatus /></Weapons>");
            KlingonBoP ship = new KlingonBoP("Rotarran");

            WeaponList.LoadWeapon(d.DocumentElement, ship);

            // The Repair and Shield strengths set the ship's hull and shields.
            Assert.Equal(2000, ship.HullStrength);
            Assert.Equal(1500, ship.ShieldStrength);
            Assert.Equal(new[] { "Hull", "Deflector", "Disruptor", "Mark I", "Alert" }, ship.GetWeapons().ConvertAll(w => w.Name));
            // Each weapon must point back to the ship it was loaded onto.
            Assert.All(ship.GetWeapons(), w => Assert.Same(ship, w.Parent));
            Assert.Equal("There are 3 of 3 torpedos remaing", ship.GetWeapon("Photon").WeaponReport());
            Assert.Equal("Ship is currently not at alert status", ship.GetWeapon("AlertStatus").WeaponReport());

            // 1000 damage leaves 500 of the 1500 shields, and 100 energy at RepairEff 0.5 adds 50,
            // giving 550.
            ship.ApplyDamage(1000);
            ship.GetWeapon("Shield").ApplyDefenseToShip(100);
            Assert.Equal(550, ship.ShieldStrength);
        }

        [Fact]
        public void AWeaponIsFoundByNameBesideAnUnnamedRepairUnit()
        {
            // The Repair is built with only a strength, so a lookup by name must pass over it to
            // reach Disruptor.
            WeaponList list = new WeaponList(new KlingonBoP("Rotarran"));
            list.Add(new Repair(1000));
            list.Add(new Phaser("Disruptor", 0.1f, 8f));

            Assert.Equal("Disruptor", list.GetWeaponName("Disruptor").Name);
        }

        [Fact]
        public void APhaserDoesMostDamageAtItsOptimumRange()
        {
            // Both targets carry 9000 shields, so each hit shows as shield loss alone.
            Galaxy g = TestWorld.Load(
                "<World Shape=\"1,1,1\"><Quadrant Loc=\"0,0,0\" />" +
                "<Ship Type=\"KlingonBoP\" Name=\"Near\" Loc=\"0,0,0\" Sec=\"1,6\"><Weapons><Shield Name=\"Deflector\" Strength=\"9000\" RepairEff=\"0.9\" /></Weapons></Ship>" +
                "<Ship Type=\"KlingonBoP\" Name=\"Far\" Loc=\"0,0,0\" Sec=\"7,3\"><Weapons><Shield Name=\"Deflector\" Strength=\"9000\" RepairEff=\"0.9\" /></Weapons></Ship></World>");
            iWeapon rear = g.CurrentShip.GetWeapons().Find(w => w.Name == "Rear");

            g.CurrentShip.Offense(g.GetVessel("Near"), rear, 1000);
            g.CurrentShip.Offense(g.GetVessel("Far"), rear, 1000);

            // From the same 1000 energy, Near loses 1700 and Far loses 1350, so sector 1,6 must
            // lie nearer the Rear phaser's best range than sector 7,3 does.
            Assert.Equal(8300, g.GetVessel("Near").ShieldStrength, 2);
            Assert.Equal(8650, g.GetVessel("Far").ShieldStrength, 2);
        }

        [Fact]
        public void EachTorpedoInTheBankHitsAndNoneAfterTheLast()
        {
            // Rotarran has 1000 shields and 9000 hull, so each torpedo's damage shows in the hull
            // figures.
            Galaxy g = TestWorld.Load(
                "<World Shape=\"1,1,1\"><Quadrant Loc=\"0,0,0\" /><Ship Type=\"KlingonBoP\" Name=\"Rotarran\" Loc=\"0,0,0\" Sec=\"2,4\">" +
                "<Weapons><Repair Name=\"Hull\" Strength=\"9000\" /><Shield Name=\"Deflector\" Strength=\"1000\" RepairEff=\"0.9\" /></Weapons></Ship></World>");
            iShip klingon = g.GetVessel("Rotarran");
            iWeapon photon = g.CurrentShip.GetWeapon("Photon");

            // Each torpedo takes 4000 here, with the energy argument 0 both times: the first
            // empties the 1000 shields and takes 3000 hull, and the second takes 4000 more.
            Assert.NotNull(g.CurrentShip.Offense(klingon, photon, 0));
            Assert.Equal(6000, klingon.HullStrength);
            Assert.NotNull(g.CurrentShip.Offense(klingon, photon, 0));
            Assert.Equal(2000, klingon.HullStrength);

            // After two shots the bank is empty: the weapon is no longer offensive, Offense
            // returns null and the hull stays at 2000.
            Assert.False(photon.isOffensive);
            Assert.Null(g.CurrentShip.Offense(klingon, photon, 0));
            Assert.Equal(2000, klingon.HullStrength);
            Assert.Equal("There are 0 of 2 torpedos remaing", photon.WeaponReport());
        }
    }
}
