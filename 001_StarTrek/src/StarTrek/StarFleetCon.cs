/*
 * Defines a StarFleet ship of the "Constallation" model, whose name is set at construction and
 * whose components are fitted as a fixed set. The base constructor has already created the
 * component list and set power to 5000 before this constructor adds to it.
 */
using StarTrek.World;
using StarTrek.Weapon;
using StarTrek.Space;

namespace StarTrek.Ship
{
    class StarFleetCon : BaseShip
    {
        public StarFleetCon(string VesselName)
        {
            cVesselName = VesselName;
            cPowerUnit = 5000;
            // The Repair and Shield entries supply the hull and shield figures, since BaseShip
            // reads these two components for HullStrength, ShieldStrength and ApplyDamage.
            cWeapon.Add(new StarTrek.Weapon.Repair(1000));
            cWeapon.Add(new StarTrek.Weapon.Shield(3000, 0.9f));
            cWeapon.Add(new StarTrek.Weapon.Phaser("Foward", .85f, 7f));
            cWeapon.Add(new StarTrek.Weapon.Phaser("Rear", .70f, 3f));
            cWeapon.Add(new StarTrek.Weapon.Photon("Mark IV", 2, 4000, 4f));
        }

        #region Vessel Definiion Constants

        readonly string cVesselName = string.Empty;
        #endregion

        #region iShip Members

        public override string BuilderRace
        {
            get
            {
                return "StarFleet";
            }
        }

        public override string ShipModel
        {
            get
            {
                return "Constallation";
            }
        }

        public override string ShipName
        {
            get
            {
                return cVesselName;
            }
        }

        #endregion
    }
}
