using System;


namespace StarTrek.UI.Console.MenuItem
{
    /// <summary>
    /// MenuItem which allows the user to kill the program.
    /// </summary>
    class MenuExit : iMenuItem
    {
        private const string ACTION_KEY = "X";



        public bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            Menu.TerminateApplicaiton = Menu.Action == ACTION_KEY;


            return Menu.TerminateApplicaiton;
        }


        /// <summary>
        /// Which MenuAction will activate this menu item?
        /// </summary>
        public string MenuAction
        {
            get {return ACTION_KEY;}
        }

        /// <summary>
        /// Terse, less descriptive menu item name
        /// </summary>
        public string Text
        {
            get { return Properties.Resources.MenuExitText; }
        }

        /// <summary>
        /// more verbose description, useful for help menu item.
        /// </summary>
        public string VerboseText
        {
            get { return Properties.Resources.MenuExitVerbose; }
        }
    }
}
