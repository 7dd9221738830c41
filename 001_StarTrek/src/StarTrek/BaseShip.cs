/*
 * Provides the shared behaviour of every ship: a power reserve, a list of fitted components and
 * the space item the ship occupies, with name, model and builder left to subclasses. Shield and
 * hull figures and damage handling are read from the component list by looking up its "Shield" and
 * "Repair" entries. Travel moves the ship between space items, charging power and updating the
 * present and docked slots of both the item left and the item reached. ApplyDamage runs damage
 * through the shield and then the hull, and removes the ship from its quadrant when any damage is
 * left over.
 */
using System;
using System.Collections.Generic;
using StarTrek.World;
using StarTrek.Weapon;
using StarTrek.Space;

namespace StarTrek.Ship
{
    public abstract class BaseShip : iShip
    {
        /// <summary>
        /// Power charged per unit of distance. A distance of 3 costs 30 before the terrain penalty
        /// is added.
        /// </summary>
        const float ENGINE_MPG = 10.0f;
        protected WeaponList cWeapon;
        protected float cPowerUnit = float.NaN;
        iSpaceItem cCurrentLocation;

        protected BaseShip()
        {
            // The list is given this ship as its owner. Subclass constructors run after this one,
            // so they add their components to a list that already exists.
            cWeapon = new WeaponList(this);

            //Setup Default Stats
            cPowerUnit = 5000;
        }

        internal WeaponList Weapons
        {
            set
            {
                // Replaces the whole component list, so later shield and hull lookups read from
                // the new list.
                cWeapon = value;
            }
        }

        #region iShip Members

        public abstract string BuilderRace
        {
            get;
        }

        public abstract string ShipModel
        {
            get;
        }

        public abstract string ShipName
        {
            get;
        }
        public float ShieldStrength
        {
            get 
            {
                #region Inner Code
                // Gives 0 when no component is found under "Shield" or that component is not a
                // Shield, so an unshielded ship reports zero strength instead of failing.
                Shield shield = cWeapon.GetWeaponType("Shield") as Shield;

                if (shield != null)
                {
                    return shield.ShieldStrength;
                }

                #endregion
                return 0;
            }
        }

        public float HullStrength
        {
            get 
            {
                #region Inner Code
                // The same lookup for the "Repair" component, whose HullStrength stands for the
                // ship's hull. Without one the hull reads 0.
                Repair rep = cWeapon.GetWeaponType("Repair") as Repair;

                if (rep != null)
                {
                    return rep.HullStrength;
                }
                #endregion
                return 0;
            }
        }

        public float PowerUnit
        {
            get
            {
                return cPowerUnit;
            }
            set
            {
                cPowerUnit = value;
            }
        }

        public StarTrek.Space.iSpaceItem CurrentLocation
        {
            get
            {
                return cCurrentLocation;
            }
            set
            {
                //Clean Up Old Space
                if ((cCurrentLocation != null) && (cCurrentLocation.DockedShip == this))
                { 
                    cCurrentLocation.DockedShip = null;
                }
                cCurrentLocation = value;
            }
        }
        public List<iWeapon> GetWeapons()
        {
            return cWeapon.InnerList;
        }

        /// <summary>
        /// CurrentLocation must already be set, since both the distance and the penalty are read
        /// from it. A target that is not travelable raises InvalidFlightPath before any state
        /// changes.
        /// </summary>
        public void Travel(StarTrek.Space.iSpaceItem Target)
        {
            //Checked Flight Path
            if (!Target.isTravelable)
            {
                throw new StarTrek.World.InvalidFlightPath(this, Target);
            }
            //Calucate cost from current location to new location
            float flightCost = CurrentLocation.CalculateDistance(Target);
            // Cost is distance × ENGINE_MPG plus the penalty of the place being left, not of the
            // target. Leaving a SpaceUnit (penalty 0) over distance 2.5 costs 25; leaving a planet
            // with EscapeVel 11.2 over the same distance costs 36.2.
            float travelCost = flightCost * ENGINE_MPG;
            //This would be the standard computation for flight cost
            travelCost += CurrentLocation.TerrainPenalty;

            //Remove Vessel From Space Unit
            CurrentLocation.PresentShip = null;
            // Both slots of the departure item are cleared before power is charged.
            if (CurrentLocation.isDockable)
            {
                CurrentLocation.DockedShip = null;
            }
            //This is done before we realize we can't make it.

            //We could make it complicated by allowing for partial energy usage
            //but we're not into proering fanfic here.
            PowerUnit -= travelCost;


            // Assigning through the property also checks the old item's docked slot, which the
            // clearing above has already emptied.
            CurrentLocation = Target;
            //Arrived Safely
            Target.PresentShip = this;
            // Only dockable items record the ship as docked. SpaceUnit would discard the value
            // anyway.
            if (Target.isDockable)
            {
                Target.DockedShip = this;
            }
        }

        public World.ShipStatus Offense(iShip Target, iWeapon Weapon, float Energy)
        {
            // The weapon decides the effect on the target and builds the returned status; the
            // attacking ship adds nothing of its own.
            return Weapon.ApplyWeponToShip(Target, Energy);
        }
        public iShip Defense(iWeapon Weapon, float Energy)
        {
            Weapon.ApplyDefenseToShip(Energy);
            // Returns the ship itself so the caller can go on working with it after the defence is
            // applied.
            return this;
        }

        public iWeapon GetWeapon(string weapon)
        {
            return cWeapon.GetWeaponType(weapon);
        }
        public void ApplyDamage(float DamagePoints)
        {
            Shield shield = cWeapon.GetWeaponType("Shield") as Shield;
            Repair repair = cWeapon.GetWeaponType("Repair") as Repair;

            // Damage passes down a chain. The shield returns what it did not absorb, that
            // remainder goes to the hull, and whatever the hull returns decides destruction. A
            // ship with neither component is destroyed by any positive damage.
            if ((shield != null) && ( DamagePoints > 0))
            {
                DamagePoints = shield.DamageShield(DamagePoints);
            }
            if ((repair != null) && (DamagePoints > 0))
            {
                DamagePoints = repair.DamageHull(DamagePoints);
            }

            // Any remainder above zero counts as destruction. The ship is cleared from its
            // location's slots and removed through the location's quadrant, while CurrentLocation
            // itself still points there.
            if (DamagePoints > 0)
            {
                //We've destroyed the ship
                CurrentLocation.PresentShip   = null;
                CurrentLocation.DockedShip = null;
                CurrentLocation.Parent.RemoveShip(this);
            }
        }
        public string[] ShipReport()
        {
            //It looks complicated in Code
            //It will be worse to read in IL so try to write clean code.
            List<string> rVal = 
                GetWeapons().ConvertAll<string>(WeaponStatus);
            // "#.00" gives two decimals without a forced leading digit: 5000 prints as 5000.00,
            // but 0.5 prints as .50.
            rVal.Add(String.Format("Current {0}:{1} class vessel maintains power reserves of {2:#.00} units ",
                                                ShipName,ShipModel,cPowerUnit));
            rVal.Add(String.Format("Current location at {0}", CurrentLocation.ToString()));
            return rVal.ToArray();
        }

        /// <summary>
        /// Null entries in the component list produce empty report lines instead of failing the
        /// conversion.
        /// </summary>
        static string WeaponStatus(iWeapon arg)
        {
            if (arg != null)
            {
                return arg.WeaponReport();
            }
            return string.Empty;
        }

        public ShipStatus CreateShipStatus()
        {
            return new ShipStatus(this);
        }

        public ShipStatus Research(iShip Target)
        {
            // Researching another ship just asks that ship to build its own status.
            return Target.CreateShipStatus();
        }


        public Space.SpaceUnitInfo Research(Space.iSpaceItem Target)
        {
            throw new NotImplementedException();
        }

        public QuadrantInfo Research(Quadrant Target)
        {
            throw new NotImplementedException();
        }

        public GalaxyInfo Research(Galaxy Target)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
