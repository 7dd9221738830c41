/*
 * Exception for a location a ship cannot travel to, holding the ship and the target; its message
 * shows the target's ToString text and the ship's name.
 */
using System;
namespace StarTrek.World {
	
	using System;
    using StarTrek.Ship;
    using StarTrek.Space;
    public class InvalidFlightPath: ApplicationException
    {
        private iSpaceItem target;
        private iShip vessel;

        public InvalidFlightPath()
        {
        }

        public InvalidFlightPath(iShip Used): this()
        {
            vessel = Used;
        }

        public InvalidFlightPath(iShip Used, iSpaceItem Target):this(Used)
        {
            target = Target;
        }

        public override string Message
        {
            get
            {
                // Calls target.ToString and vessel.ShipName, so it relies on the two-argument
                // constructor having supplied both.
                return string.Format("The location, {0}, can not be traveled to by the vessel,{1}.", target.ToString(), vessel.ShipName);

            }
        }


    }
}
