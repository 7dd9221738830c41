using System;
using StarTrek.World;
using StarTrek.Ship;
using StarTrek.Space;
using System.Linq;
using System.Collections.Generic;

namespace StarTrek
{
    class EnemyCaptian
    {
        //I represent an evil captian.
        public EnemyCaptian()
        {
            // Next(0, 3) returns 0, 1 or 2, so each trait takes one of the first three enum
            // values, picked separately.
            Random r = new Random();
            smarts = (CaptianKnowlageQuanta)r.Next(0, 3);
            hate   = (CaptianAgressionQuanta)r.Next(0, 3);
        }

        /// <summary>
        /// Takes this vessel's single action for the turn. Returns true only when Offense returned
        /// non-null. Otherwise the vessel may travel instead.
        /// </summary>
        public bool PerformShipAction(iShip Vessel)
        {
            //Asuming A Vilian can only accomplish one thing
            //per turn let see what we do.
            bool updatedPlayer = false;

            //Do We Have a target?
            Galaxy g = Galaxy.Instance;
            //How Far Away are they?
            float dist = g.CalculateDistance(Vessel.CurrentLocation, g.CurrentShip.CurrentLocation);
            //Is the  Enemy there?
            
            bool inEnemyArea = Vessel.CurrentLocation.Parent.Contains(g.CurrentShip.CurrentLocation);
            
            //Get Our Weapon
            StarTrek.Weapon.iWeapon weapon = ChooseWeapon(dist, Vessel.PowerUnit, Vessel.GetWeapons());
            //And Our random number.
            Random rand = new Random();
            //How much power do we have
            float localE = Vessel.PowerUnit;

            //If smart we don't waste the big energy weapons.
            if (smarts >= CaptianKnowlageQuanta.Proficent)
            {
                // Proficent or better rolls against a third of the power. For example, 5000
                // becomes 1666.67, floors to 1666, and the roll below gives 1 to 1665.
                localE /= 3.0f;
            }

            //If the enemy is here
            if (inEnemyArea)
            {
                //And hate is in our mind.
                //FIRE MISSILES!
                if (hate >= CaptianAgressionQuanta.Agressive && weapon != null)
                {
                    // Math.Max keeps the upper bound at least 1. With power under 1 the floor is
                    // 0, and Next(1, 1) returns 1 rather than throwing.
                    updatedPlayer = 
                        Vessel.Offense(g.CurrentShip, weapon, rand.Next(1,Math.Max(1,(int)Math.Floor(localE)))) != null;
                }
            }

            //We Still didn't to anything
            //Move towards the target
            if ((!updatedPlayer) && (dist< 11))
            {
                // Runs only when nothing was fired and the player is under 11 away. The
                // destination is any occupyable spot in this vessel's own quadrant.
                iSpaceItem presentTarget =Vessel.CurrentLocation.Parent.GetOccupyableLocation();
                //travel 
                Vessel.Travel(presentTarget);
            }
            return updatedPlayer;
        }
       

        /// <summary>
        /// Returns the first offensive, functional weapon in list order, or null when none
        /// qualifies.
        /// </summary>
        private StarTrek.Weapon.iWeapon ChooseWeapon(float dist, float localE,List<StarTrek.Weapon.iWeapon> Choices)
        {
            //Based upon Local Parameters Choose the weapon
            //We decide what choices perform within our distance rules
            //and have enough enegery to coustruct a missile
            List<StarTrek.Weapon.iWeapon> localChoices = Choices.FindAll(w => w.isOffensive && w.isFunctional);
            // This is strictly greater, unlike the >= above, so only the top level drops energy
            // weapons beyond 4 units.
            if (smarts > CaptianKnowlageQuanta.Proficent)
            {
                if (dist > 4.0f)
                {
                    localChoices = localChoices.FindAll(w => !w.NeedsEnegery);
                }
            }

            //This means we are here, so we can still use
            //energy weapons
            return localChoices.FirstOrDefault();
        }



        #region InnerVars
        /// <summary>
        /// Both traits are fixed once, at construction.
        /// </summary>
        CaptianKnowlageQuanta smarts;
        CaptianAgressionQuanta hate;
        #endregion
    }
}
