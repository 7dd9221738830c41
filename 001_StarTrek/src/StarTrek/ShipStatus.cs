/*
 * Gives a read-only view of one ship for reporting. Each property reads the ship it was built from
 * at the moment of access, so values follow later changes to that ship rather than being fixed at
 * construction.
 */
using StarTrek.Ship;
using StarTrek.Weapon;
using StarTrek.World;

namespace StarTrek.World
{
    public class ShipStatus
    {
        iShip Source;

        public ShipStatus(iShip From)
        {
            Source = From;
        }

        public float Power 
        {
            get { return Source.PowerUnit; }
        }

        public float ShieldStrength
        {
            // Returns the shield's fraction of its maximum, not its absolute strength. If the
            // weapon returned for "Shield" is not a Shield, the as cast yields null and the read
            // throws.
            get { return (Source.GetWeapon("Shield") as Shield).ShieldPerc; }
        }

        public float HullStrength
        {
            get { return (Source.GetWeapon("Repair") as Repair).HullPerc; }
        }

        public bool isDestoryed
        {
            get
            {
                #region Inner Code

                return (HullStrength <= 0.0f);
                #endregion
            }
        }

        public string Name
        {
            get { return Source.ShipName; }
        }

        public string[] WeaponOperationalStatus()
        {
            return Source.GetWeapons().ConvertAll<string>(WeaponStatus).ToArray();
        }

        /// <summary>
        /// Labels each weapon by its runtime class name rather than its Name property; null entries
        /// become empty strings.
        /// </summary>
        static string WeaponStatus(iWeapon arg)
        {
            if (arg != null)
            {
                return string.Format("{0} Status: {1}", arg.GetType().Name, (arg.isFunctional) ? "Operational" : "Damaged");
            }
            return string.Empty;
        }
    }

}
