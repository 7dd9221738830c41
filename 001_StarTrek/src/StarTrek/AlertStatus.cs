/*
 * Holds a ship's alert level as an iWeapon that cannot attack. It reports itself as non-offensive,
 * firing it throws InvalidWeaponException, and using it defensively changes nothing. Its report
 * text follows the Status value, and isFunctional is the inverse of the damaged flag.
 */
using StarTrek.World;
using System.Xml;

namespace StarTrek.Weapon
{
    class AlertStatus : iWeapon
    {

        #region InnerVars Exchangable Between iShips
        ShipAlertStatus status;
        bool damaged;
        StarTrek.Ship.iShip parent;
        #endregion

        #region Public Api
        public ShipAlertStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        #endregion
        #region iWeapon

        public ShipStatus ApplyWeponToShip(Ship.iShip Target, float Energy)
        {
            throw new InvalidWeaponException(this, Target);
        }

        /// <summary>
        /// Ignores Energy and leaves all state untouched, only handing back the ship set through
        /// Parent.
        /// </summary>
        public Ship.iShip ApplyDefenseToShip(float Energy)
        {
            return parent;
        }

        public bool isFunctional
        {
            get { return !damaged; }
            set { damaged = !value; }
        }

        public StarTrek.Ship.iShip Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public string WeaponReport()
        {
            string rVal = "Ship is currently not at alert status";
            // None gets a fixed sentence; any other level is inserted into the text by its enum
            // name.
            if (status != ShipAlertStatus.None)
            {
                rVal = string.Format("Ship is currently at {0} Alert Status", status);
            }
            return rVal;
        }

        public void Load(XmlNode node)
        {
        }

        public bool isOffensive
        {
            get { return false; }
        }

        public bool NeedsEnegery
        {
            get { return true; }
        }

        public string Name
        {
            get { return "Alert"; }
        }
        #endregion
    }
}
