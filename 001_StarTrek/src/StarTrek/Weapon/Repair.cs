/*
 * Models a ship's hull-repair capacity as a non-offensive iWeapon that keeps a current and a
 * maximum hull value. Load sets both values from the same Strength attribute, so a loaded unit
 * starts fully intact. DamageHull lowers the current value and returns any damage the hull could
 * not absorb. ApplyDefenseToShip turns supplied energy into restored hull, capped at the maximum.
 * Calling ApplyWeponToShip throws InvalidWeaponException.
 */
using System;
namespace StarTrek.Weapon {

	
	using System;
    using StarTrek.Ship;
    using StarTrek.World;
    using System.Xml;    

    internal class Repair: iWeapon
    {
        private const float LABOR_EFF = 0.8f;
        private float cHullStrength;
        private float cMaxHull;
        private bool damaged;
        private string name;

        private iShip parent;

        /// <summary>
        /// Starts at full integrity: current and maximum hull both take the given strength.
        /// </summary>
        public Repair(float HullStrength)
        {
            cHullStrength = HullStrength;
            cMaxHull = HullStrength;
        }

        public Repair()
        {
        }
        /// <summary>
        /// Hull Strength can at most be 1=100%HullStrength, no matter how long or long the station docks for 
        /// </summary>
        public float HullStrength
        {
            get
            {
                return cHullStrength;
            }
        }
        /// <summary>
        /// returns the percentage of the hulls strength or realistic value
        /// </summary>
        public float HullPerc
        {
            get
            {
                return (cHullStrength / cMaxHull);
            }
        }

        /// <summary>
        /// Damages the Hull an amount specified in DamagePoints
        /// </summary>
        /// <param name="DamagePoints"></param>
        internal float DamageHull(float DamagePoints)
        {
            // Returns the damage left over once hull reaches zero: with 10 hull and 15 damage,
            // hull becomes 0 and 5 is returned. Damage below the hull returns 0, and damage
            // exactly equal to it also leaves 0 hull and returns 0.
            float hull = cHullStrength - DamagePoints;
            float holder;
            if (hull > 0)
            {
                this.cHullStrength = hull;
                holder = 0;
            }
            else
            {
                this.cHullStrength = 0;
                holder = 0 - hull;
            }
            return holder;
        }

        public ShipStatus ApplyWeponToShip(iShip Target, float Energy)
        {
            throw new InvalidWeaponException(this, Target);
        }

        public iShip ApplyDefenseToShip(float Energy)
        {
            // Only 80% of the energy becomes hull, so 10 energy restores 8 points, and the result
            // is clamped so it cannot exceed cMaxHull.
            cHullStrength += (Energy * LABOR_EFF);
            if (cHullStrength > cMaxHull)
            {
                cHullStrength = cMaxHull;
            }
            return parent;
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
            // Rounds the ratio to two decimals before scaling, so 75.6 of 100 hull gives 0.76 and
            // reports 76%.
            return string.Format("Ship hull integrity is currently at {0:###}% ", Math.Round(cHullStrength / cMaxHull, 2)*100);
        }
        /// <summary>
        /// Loads the needed values from the XML given
        /// </summary>
        /// <param name="node"></param>
        public void Load(XmlNode node)
        {
            name = node.Attributes["Name"].Value;
            cHullStrength = Convert.ToSingle(node.Attributes["Strength"].Value);
            cMaxHull = Convert.ToSingle(node.Attributes["Strength"].Value);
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
            get { return name; }
        }
    }
}
