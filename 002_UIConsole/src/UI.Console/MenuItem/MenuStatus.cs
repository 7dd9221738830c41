/*
 * Handles the "S" command by printing a status report for the current ship. Draw is static so that
 * Program can call it after the AI turn without a matching input. Each report comes from a single
 * ShipStatus snapshot: three formatted lines and one indented line per weapon status string, or
 * just a destroyed message when hull strength is not above zero.
 */
using System;
using StarTrek.Ship;
using StarTrek.World;

namespace StarTrek.UI.Console.MenuItem {
    /// <summary>
    /// Class used to give a detailed status of the user's ship.
    /// </summary>
    class MenuStatus : iMenuItem {
        /// <summary>
        /// Eight spaces go before each weapon line, deeper than the five-space menu indent in
        /// MenuContext.
        /// </summary>
        private static readonly string INDENT = new string(' ', 8);


        public bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            bool isActionValid = Menu.Action == MenuAction;

            if (isActionValid)
            {
                Draw(Menu, sw, tr);
            }

            return isActionValid;
        }


        /// <summary>
        /// Uses the MenuContext only for wordWrap; the reader is never read.
        /// </summary>
        public static void Draw(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            Galaxy g = Galaxy.Instance;
            ShipStatus s = g.CurrentShip.CreateShipStatus();
            if (s.HullStrength > 0)
            {
                // Every template gets the same three arguments: name, shield times 100 and hull
                // times 100, so a shield of 0.75 is passed as 75; string.Format ignores any
                // argument a template does not use.
                sw.WriteLine(Menu.wordWrap(string.Format(global::StarTrek.UI.Console.Properties.Resources.MenuStatus1,
                                                        s.Name, s.ShieldStrength * 100, s.HullStrength * 100)));

                sw.WriteLine(Menu.wordWrap(string.Format(global::StarTrek.UI.Console.Properties.Resources.MenuStatus2,
                                                        s.Name, s.ShieldStrength * 100, s.HullStrength * 100)));

                sw.WriteLine(Menu.wordWrap(string.Format(global::StarTrek.UI.Console.Properties.Resources.MenuStatus3,
                                                        s.Name, s.ShieldStrength * 100, s.HullStrength * 100)));
                foreach (string item in s.WeaponOperationalStatus())
                {
                    // INDENT is put only before the whole wrapped string, so any line after a
                    // break that wordWrap inserts starts at the left margin.
                    sw.WriteLine("{0}{1}", INDENT, Menu.wordWrap(item));
                }
            }
            else
            {
                // Reached when HullStrength is zero or negative.
                sw.WriteLine(Menu.wordWrap(string.Format(global::StarTrek.UI.Console.Properties.Resources.MenuStatusDead, s.Name)));
            }
        }


        /// <summary>
        /// Which MenuAction will activate this menu item?
        /// </summary>
        public string MenuAction
        {
            get { return "S"; }
        }

        /// <summary>
        /// Terse, less descriptive menu item name
        /// </summary>
        public string Text
        {
            get { return Properties.Resources.MenuStatusText; }
        }

        /// <summary>
        /// more verbose description, useful for help menu item.
        /// </summary>
        public string VerboseText
        {
            get { return Properties.Resources.MenuStatusVerbose; }
        }
    }
}
