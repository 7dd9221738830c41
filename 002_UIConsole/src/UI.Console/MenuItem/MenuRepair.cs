using System;
using System.IO;


using StarTrek.Ship;
using StarTrek.World;
using StarTrek.Weapon;

namespace StarTrek.UI.Console.MenuItem
{
    /// <summary>
    /// Class used to facilitate repairing user's vessel
    /// </summary>
    class MenuRepair : iMenuItem
    {
        public bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            bool isActionValid = Menu.Action == MenuAction;

            if (isActionValid)
            {



                Galaxy g = Galaxy.Instance;

                iWeapon w = g.CurrentShip.GetWeapon("Repair");
                float enegery = 0;

                if (w.NeedsEnegery)
                {
                    sw.Write(Properties.Resources.MenuRepairPromptEnegery + Properties.Resources.MenuPrompt);
                    if (!float.TryParse(tr.ReadLine(), out enegery) || !(0 <= enegery))
                    {
                        throw new InvalidDataException(Properties.Resources.MenuAttackErrorEnegery);
                    }
                }

                w.ApplyDefenseToShip(enegery);
                sw.WriteLine(Menu.wordWrap(Properties.Resources.MenuRepairOut));
            }

            return isActionValid;
        }


        /// <summary>
        /// Which MenuAction will activate this menu item?
        /// </summary>
        public string MenuAction
        {
            get { return "R"; }
        }

        /// <summary>
        /// Terse, less descriptive menu item name
        /// </summary>
        public string Text
        {
            get { return Properties.Resources.MenuRepairText; }
        }

        /// <summary>
        /// more verbose description, useful for help menu item.
        /// </summary>
        public string VerboseText
        {
            get { return Properties.Resources.MenuRepairVerbose; }
        }
    }
}
