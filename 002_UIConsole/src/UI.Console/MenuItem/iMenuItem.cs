using System;
using System.Linq;

namespace StarTrek.UI.Console.MenuItem
{
    /// <summary>
    /// Interface for building the game's main menu.
    /// </summary>
    interface iMenuItem
    {

        /// <summary>
        /// Method which processes a user's request.
        /// </summary>
        /// <param name="Menu">Reference to the object holding the menu.</param>
        /// <param name="sw">The stream to write any output needed</param>
        /// <param name="tr">The stream to recive input from the user.</param>
        /// <returns>A bool indicating if any action was taken.</returns>
        bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr);

        /// <summary>
        /// Which MenuAction will activate this menu item?
        /// </summary>
        string MenuAction{ get;}

        /// <summary>
        /// Terse, less descriptive menu item name
        /// </summary>
        string Text{ get;}

        /// <summary>
        /// more verbose description, useful for help menu item.
        /// </summary>
        string VerboseText{get;}
    }
}
