using System;

namespace StarTrek.UI.Console.MenuItem
{
    /// <summary>
    /// Menu item which provides the user further details on what commands he may use.
    /// </summary>
    partial class MenuHelp : iMenuItem
    {
        private const string HELP_KEY = "?";



        public bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            bool isActionValid = Menu.Action == MenuAction;

            if (isActionValid)
            {
                foreach (iMenuItem i in Menu)
                {
                    sw.WriteLine(Menu.wordWrap(string.Format("{0} - {1}", i.MenuAction, i.VerboseText)));
                }
            }

            return isActionValid;
        }


        /// <summary>
        /// Which MenuAction will activate this menu item?
        /// </summary>
        public string MenuAction
        {
            get {return HELP_KEY;}
        }

        /// <summary>
        /// Terse, less descriptive menu item name
        /// </summary>
        public string Text
        {
            get { return Properties.Resources.HelpMenuText; }
        }

        /// <summary>
        /// more verbose description, useful for help menu item.
        /// </summary>
        public string VerboseText
        {
            get { return Properties.Resources.MenuHelpVerbose; }
        }
    }
}
