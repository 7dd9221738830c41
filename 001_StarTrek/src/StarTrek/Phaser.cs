using System;
using System.Xml;
namespace StarTrek.Weapon
{
    class Phaser : iWeapon
    {
        #region Phaser Class Definition

        /*  I represent the Phaser Weapon.

            Attributes:
            effectiveness : how less powerful the weapon is diminished at distance
            OptimumRange: The point at which the weapon does the most damage.
       */
        #endregion

        //Constructors
        public Phaser(string Name, float efficiency, float Range)
        {
            effectiveness = efficiency;
            OptimumRange = Range;
            name = Name;
        }

        public Phaser()
        {

        }

        public World.ShipStatus ApplyWeponToShip(Ship.iShip Target, float Enegery)
        {
            World.ShipStatus tRval = null;

            //Calculate distance from Target
            float dist = Parent.CurrentLocation.CalculateDistance(Target.CurrentLocation);
            
            //Calculate Percentage
            float mod = Math.Min(dist, OptimumRange) / Math.Max(dist, OptimumRange);
            
            //Apply Quadradic Action
            float ActionPoints = Enegery * effectiveness * mod;

            // Zero, negative or NaN points do no damage and return null, so callers must allow for
            // a null status.
            if (ActionPoints > 0)
            {
                //Apply!
                Target.ApplyDamage(ActionPoints);

                //Grab A Status
                tRval = Target.CreateShipStatus();
            }
            
            return tRval;
        }

        public Ship.iShip ApplyDefenseToShip(float Energy)
        {
            //My Attempt to make this work.  Neat Eh?   Unfortunatly this does not work
            //Because of how the Ship Object and weapon interact.
            throw new InvalidWeaponException(this, parent);

        }

        public Ship.iShip Parent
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
            get { return !damaged; }
            set { damaged = !value; }
        }

        public string WeaponReport()
        {
            // This reports the parent ship's power rather than anything held by the phaser, so
            // Parent must be set first.
            return string.Format("Ship has {0} units of power remaining.", parent.PowerUnit);
        }

        public void Load(XmlNode node)
        {
            // Eff, Range and Name must all be present. A missing attribute makes the indexer
            // return null and throw here. Numbers are parsed with the current culture.
            effectiveness = Convert.ToSingle(node.Attributes["Eff"].Value);
            OptimumRange = Convert.ToSingle(node.Attributes["Range"].Value);
            name = node.Attributes["Name"].Value;

        }

        public bool isOffensive
        {
            get { return true; }
        }

        public bool NeedsEnegery
        {
            get { return true; }
        }

        public string Name
        {
            get { return name; }
        }

        #region Innner Class Vars
        float effectiveness;
        float OptimumRange;
        string name;
        Ship.iShip parent;
        bool damaged;
        #endregion
    }
}
