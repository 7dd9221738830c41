/*
 * Models a ship's shield as a non-offensive iWeapon whose strength absorbs incoming damage and
 * regrows when energy is fed in. The strength starts at, and is capped by, a maximum set by the
 * constructor or by Load. DamageShield drains it and returns whatever damage gets through, and
 * ApplyDefenseToShip refills it. ShieldPerc and WeaponReport both express the current strength as
 * a share of that maximum.
 */
using System;
using System.Xml;
using StarTrek.World;

namespace StarTrek.Weapon
{
    class Shield : iWeapon
    {
        /* I represent the Shield Weapon
         
         Attributes:
         Shield Strength: How Powerful Our Shield is
         Repair Efficiency: Percent of Strength That the Repair regains on a Turn*/
        public Shield(float ShieldStrength, float RepairEff)
        {
            cShieldStrength = ShieldStrength;
            // The maximum is taken from the starting strength, so a new shield begins full and
            // repairs can never push it above this value.
            cMaxStrength = cShieldStrength;
            cRepairEff = RepairEff;
        }

        public Shield()
        {
           
        }

        //Properties
        public float ShieldStrength
        {
            get { return cShieldStrength; }
        }

        public float ShieldPerc
        {
            get
            {
                return cShieldStrength / cMaxStrength;
            }
        }

        //When we damage a ship, we ask the InnerClass to assist in the process.
        internal float DamageShield(float DamagePoints)
        {
            #region Inner Code

            // Strength 50 hit for 30 leaves 20 and returns 0. Hit for 70 gives Left = -20, so
            // strength drops to 0 and 20 overflow points are returned. A hit exactly equal to the
            // strength takes the else branch and returns zero.
            float Left = cShieldStrength - DamagePoints;
            float rVal;
            if (Left > 0)
            {   

                //No Damage to the ship
                cShieldStrength = Left;
                rVal = 0.0f;
            }
            else
            {
                cShieldStrength = 0.0f;
                rVal = -Left;
            }
            #endregion
            return rVal;
           
        }


        public World.ShipStatus ApplyWeponToShip(Ship.iShip Target, float Energy)
        {
            throw new InvalidWeaponException(this,Target);
        }

        public Ship.iShip ApplyDefenseToShip(float Energy)
        {
            //Not much

            cShieldStrength += (Energy * cRepairEff);
            // Repair adds Energy times the repair efficiency, then clamps. Strength 40 of 100 with
            // Energy 50 and efficiency 0.5 gives 65, and Energy 200 would be capped at 100.
            if (cShieldStrength > cMaxStrength)
            {
                cShieldStrength = cMaxStrength;
            }
            return parent;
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
            // The ratio is rounded to two places before scaling, so 0.756 prints as 76.
            return string.Format("Shields operating at {0:###}% capacity.",
                Math.Round(cShieldStrength / cMaxStrength, 2) * 100);
        }

        public void Load(XmlNode node)
        {
            cShieldStrength = Convert.ToSingle(node.Attributes["Strength"].Value);
            // As in the constructor, the loaded strength also becomes the maximum, so the shield
            // starts full.
            cMaxStrength = cShieldStrength;
            cRepairEff = Convert.ToSingle(node.Attributes["RepairEff"].Value);
            name = node.Attributes["Name"].Value;
        }


        public bool isOffensive
        {
            get { return false; }
        }

        public bool NeedsEnegery
        {
            get { return true;}
        }

        public string Name
        {
            get { return name; }
        }

        #region Innner Class Vars
        float cRepairEff,cMaxStrength;
        float cShieldStrength;
        bool damaged;
        string name;
        Ship.iShip parent;
        #endregion
    }
}
