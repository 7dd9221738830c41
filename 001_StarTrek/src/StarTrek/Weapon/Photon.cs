/*
 * Implements a torpedo launcher that draws on a fixed stock of torpedoes rather than energy. Its
 * stats come from the constructor or from Load reading XML attributes. Parent must be set to the
 * owning ship before firing, because range is measured from that ship's location. Each shot that
 * goes off uses one torpedo, passes damage to the target and returns the target's fresh status.
 */
using System;
namespace StarTrek.Weapon {
	
	using System;
    using StarTrek.Ship;
    using System.Xml;

    internal class Photon: iWeapon
    {
        /// <summary>
        /// Starts equal to MaxTorpedos and counts down per shot; isOffensive is true only while it
        /// is above zero.
        /// </summary>
        private int remainingTorpedos;
        private int MaxTorpedos;
        private float torpedoDamage;
        private float range;
        private string name;
        private bool damaged;
        private iShip parent;

        public Photon(string Name, int MissleBanks, float DamageStrength, float EffectiveRange)
        {
            remainingTorpedos = MissleBanks;
            MaxTorpedos = MissleBanks;
            torpedoDamage = DamageStrength;
            range = EffectiveRange;
            name = Name;
        }

        public Photon()
        {
        }

        /// <summary>
        /// applys this weapon to target ship
        /// </summary>
        /// <param name="Target"></param>
        public World.ShipStatus ApplyWeponToShip(iShip Target, float Energy)
        {
            //initalize the new value
            World.ShipStatus dupStatus = null;
            // Both the owning ship and the target need a CurrentLocation for this distance.
            float dist = Parent.CurrentLocation.CalculateDistance(Target.CurrentLocation);
            float damage = torpedoDamage;
            Random luckRoll = new Random();
            if (0 >= remainingTorpedos)
            {
                remainingTorpedos = 0;
            }
            // At or beyond range the damage becomes a random whole number from 0 to one below
            // torpedoDamage, so with 100 a far shot deals 0 to 99.
            if (dist >= range)//apply missing random chance
            {
                damage = luckRoll.Next(0, Convert.ToInt32(torpedoDamage));
            }
            // With no torpedoes left nothing is applied and null is returned in place of a status.
            if (0 < remainingTorpedos)//apply damage to shields or hull
            {
                remainingTorpedos--;
                Target.ApplyDamage(damage);
                dupStatus = Target.CreateShipStatus();
            }
            return dupStatus;
        }

        public iShip ApplyDefenseToShip(float Energy)
        {
            // Torpedoes have no defensive use, so this always throws.
            throw new InvalidWeaponException(this, parent);
        }

        public iShip Parent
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

        public bool isFunctional
        {
            get
            {
                return !damaged;
            }
            set
            {
                damaged=!value;
            }
        }

        public string WeaponReport()
        {
            return string.Format("There are {0} of {1} torpedos remaing", remainingTorpedos,MaxTorpedos);
        }

        public void Load(XmlNode node)
        {
            // The Msls attribute sets both the current and the maximum count, so a loaded launcher
            // starts full.
            remainingTorpedos = Convert.ToInt32(node.Attributes["Msls"].Value);
            MaxTorpedos = Convert.ToInt32(node.Attributes["Msls"].Value);
            torpedoDamage = Convert.ToSingle(node.Attributes["Strength"].Value);
            range = Convert.ToSingle(node.Attributes["Range"].Value);
            name = node.Attributes["Name"].Value;
        }


        public bool isOffensive
        {
            get { return remainingTorpedos>0; }
        }

        public bool NeedsEnegery
        {
            get { return false; }
        }

        public string Name
        {
            get { return name; }
        }
    }
}
