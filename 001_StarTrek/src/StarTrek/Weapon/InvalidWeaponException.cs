/*
 * Exception for a weapon used where it cannot act, holding the weapon and the ship involved; its
 * message names the weapon's runtime type and the ship.
 */
using System;
namespace StarTrek.Weapon {
	using System;
    using StarTrek.Ship;

    internal class InvalidWeaponException: ApplicationException
    {
        private iWeapon source;
        private iShip target;

        public InvalidWeaponException()
        {
        }

        public InvalidWeaponException(iWeapon Used): this()
        {
            source = Used;
        }

        public InvalidWeaponException(iWeapon Used, iShip Target):this(Used)
        {
            target = Target;
        }

        public override string Message
        {
            get
            {
                // Reads source's type and target's ShipName, so it relies on both having been
                // passed in through the two-argument constructor.
                return string.Format("The weapon system,{0}, can not be applied to the target {1}.", source.GetType().Name, target.ShipName);

            }
        }


    }
}
