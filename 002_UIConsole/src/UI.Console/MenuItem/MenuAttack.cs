/*
 * Runs an attack when the last user action is "A". It lists the current ship's working offensive
 * weapons and reads a weapon number. If that weapon needs energy, it reads a non-negative energy
 * amount. It then lists the vessels in the parent of the ship's current location, reads a target
 * number, calls Offense and reports either the target's destruction or its shield and hull levels.
 * Bad input throws InvalidDataException, which MenuContext.DispatchAction catches and reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using StarTrek.Ship;
using StarTrek.World;
using StarTrek.Space;
using StarTrek.Weapon;



namespace StarTrek.UI.Console.MenuItem
{
    /// <summary>
    /// Menu item facilitates the player's attack on other ships
    /// </summary>
    class MenuAttack : iMenuItem
    {
        private const string ACTION_KEY = "A";
        private readonly string INDENT = new string(' ',8);
       

        public bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            // Only a matching key starts the prompts. A false return lets DispatchAction try the
            // other items and then fall back to the default choice.
            bool isActionValid = Menu.Action == MenuAction;

            if (isActionValid)
            {
                int index = 0;
                int weaponIndex = 0;
                int vesselIndex = 0;
                float enegery = 0;
                Galaxy g = Galaxy.Instance;
                
                
                List<iWeapon> myWeapons = g.CurrentShip.GetWeapons().FindAll(w => w.isFunctional && w.isOffensive);
                // index++ numbers the entries from 0, which matches the list position the user
                // types back; three weapons show as 0, 1 and 2.
                myWeapons.ForEach(w => sw.WriteLine("{0}{1}. {2} {3}",INDENT,index++,w.GetType().Name,w.Name));
                sw.Write(Properties.Resources.MenuAttackPromptWeapon + Properties.Resources.MenuPrompt);
                // Rejects text that is not a number and any out-of-range pick; with 3 weapons, 3
                // or -1 fails, and with no weapons every pick fails.
                if (!int.TryParse(tr.ReadLine(), out weaponIndex) || 0 > weaponIndex || weaponIndex >= myWeapons.Count)
                {
                    throw new InvalidDataException(Properties.Resources.MenuAttackErrorWeapon);
                }

                if (myWeapons[weaponIndex].NeedsEnegery)
                {
                    sw.Write(Properties.Resources.MenuAttackPromptEnegery + Properties.Resources.MenuPrompt);

                    // Writing the test as !(0 <= enegery) also rejects NaN, because every
                    // comparison with NaN is false.
                    if (!float.TryParse(tr.ReadLine(), out enegery) || !(0 <= enegery))
                    {
                        throw new InvalidDataException(Properties.Resources.MenuAttackErrorEnegery);
                    }
                }

                // The counter is reset so that the vessel list also starts numbering at 0.
                index = 0;
                List<iShip> localShips = g.GetLocalVessels(g.CurrentShip.CurrentLocation.Parent);
                localShips.ForEach(v => sw.WriteLine("{0}{1}. the {2}",INDENT,index++, v.ShipName));
                sw.Write(Properties.Resources.MenuAttackPromptVessel + Properties.Resources.MenuPrompt);
                if (!int.TryParse(tr.ReadLine(), out vesselIndex) || 0 > vesselIndex || vesselIndex >= localShips.Count)
                {
                    throw new InvalidDataException(Properties.Resources.MenuAttackErrorVessel);
                }

                // If Offense returns null, the target's own status is read instead.
                ShipStatus results = g.CurrentShip.Offense(localShips[vesselIndex], myWeapons[weaponIndex], enegery) ?? localShips[vesselIndex].CreateShipStatus();
                if (results.HullStrength <= 0f)
                {
                    sw.WriteLine(Properties.Resources.MenuAttackResultFmtString1, localShips[vesselIndex].ShipName);
                }
                else
                {
                    // Both strengths are multiplied by 100 before printing, so 0.45 prints as 45.
                    sw.WriteLine(Properties.Resources.MenuAttackResultFmtString2, localShips[vesselIndex].ShipName, results.ShieldStrength * 100, results.HullStrength * 100);
                }
            }
            return isActionValid;
        }


        /// <summary>
        /// Which MenuAction will activate this menu item?
        /// </summary>
        public string MenuAction
        {
            get { return ACTION_KEY; }
        }

        /// <summary>
        /// Terse, less descriptive menu item name
        /// </summary>
        public string Text
        {
            get { return Properties.Resources.MenuAttackText; }
        }

        /// <summary>
        /// more verbose description, useful for help menu item.
        /// </summary>
        public string VerboseText
        {
            get { return Properties.Resources.MenuAttackVerbose; }
        }
    }
}
