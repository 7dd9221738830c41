/*
 * Handles the "W" command. On a match it asks for a quadrant coordinate, parses it with
 * QuadrantPoint.ParseVector, looks up that location in the Galaxy singleton and moves the current
 * ship there. If Travel throws InvalidFlightPath, it prints a wrapped error message.
 */
using System;
using StarTrek.Ship;
using StarTrek.World;
using StarTrek.Space;

namespace StarTrek.UI.Console.MenuItem {
    /// <summary>
    /// Class to allow user input to Warp to a new location.
    /// </summary>
    class MenuWarp : iMenuItem
    {
        /// <summary>
        /// Returns true for a matching "W" even if the jump fails, so the caller still counts a
        /// turn.
        /// </summary>
        public bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            bool isActionValid = Menu.Action == MenuAction;

            if (isActionValid)
            {
                Galaxy g = Galaxy.Instance;

                sw.Write(Menu.wordWrap(Properties.Resources.MenuWarpPrompt + Properties.Resources.MenuPrompt));
                string input = tr.ReadLine();
                // Only Travel sits inside the try; exceptions from parsing or GetLocation reach
                // DispatchAction.
                QuadrantPoint target = QuadrantPoint.ParseVector(input);
                try
                {
                    g.CurrentShip.Travel(g.GetLocation(target));

                }
                catch (InvalidFlightPath)
                {
                    sw.WriteLine(Menu.wordWrap(Properties.Resources.MenuWarpError));
                }
            }

            return isActionValid;
            
        }



        public string MenuAction
        {
            get { return "W"; }
        }

        public string Text
        {
            get { return Properties.Resources.MenuWarpText; }
        }

        public string VerboseText
        {
            get { return Properties.Resources.MenuWarpVerbose; }
        }
    }
}
