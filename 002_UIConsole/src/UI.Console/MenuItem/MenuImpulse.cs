/*
 * Handles the "I" menu command. When the trimmed last input matches, it asks for a sector
 * coordinate and moves the current ship to the space item at that X,Y within the parent of its
 * current location. A Travel that throws InvalidFlightPath is reported as a wrapped error message.
 */
using System;
using StarTrek.Ship;
using StarTrek.World;
using StarTrek.Space;

namespace StarTrek.UI.Console.MenuItem {
    /// <summary>
    /// Class to allow user input to Impulse to a new location within the Quadrant.
    /// </summary>
    class MenuImpulse : iMenuItem
    {
        private const string ACTION_KEY = "I";



        /// <summary>
        /// Returns true whenever the input is "I", even if travel fails, so DispatchAction still
        /// counts the command as a turn.
        /// </summary>
        public bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            bool isActionValid = Menu.Action == MenuAction;

            if (isActionValid)
            {
                Galaxy g = Galaxy.Instance;

                sw.Write(Menu.wordWrap(Properties.Resources.MenuImpulsePrompt + Properties.Resources.MenuPrompt));
                string input = tr.ReadLine();
                // Parsing sits outside the try, so only InvalidFlightPath from Travel is handled
                // here; anything ParseVector or GetSpaceItem throws goes to the caller.
                SectorPoint target = SectorPoint.ParseVector(input);
                try {
                    g.CurrentShip.Travel(g.CurrentShip.CurrentLocation.Parent.GetSpaceItem(target.X,target.Y));

                } catch(InvalidFlightPath) {
                    sw.WriteLine(Menu.wordWrap(Properties.Resources.MenuImpulseError));
                }
            }

            return isActionValid;
            
        }



        public string MenuAction {
            get { return ACTION_KEY; }
        }

        public string Text {
            get { return Properties.Resources.MenuImpulseText; }
        }

        public string VerboseText {
            get { return Properties.Resources.MenuImpulseVebose; }
        }
    }
}
