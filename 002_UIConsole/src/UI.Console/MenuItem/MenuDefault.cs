using System;
using System.Collections.Generic;
using System.Linq;

namespace StarTrek.UI.Console.MenuItem
{
    /// <summary>
    /// Default item to replay if no other menu items respond.
    /// </summary>
    class MenuDefault : iMenuItem
    {

        private readonly List<string> Answers = new List<string>();

        public MenuDefault()
        {
            Answers.Add(Properties.Resources.MenuDefault1);
            Answers.Add(Properties.Resources.MenuDefault2);
            Answers.Add(Properties.Resources.MenuDefault3);
            Answers.Add(Properties.Resources.MenuDefault4);
            Answers.Add(Properties.Resources.MenuDefault5);
        }

        public bool ProcessSomeRequest(MenuContext Menu, System.IO.TextWriter sw, System.IO.TextReader tr)
        {
            Random r = new Random();
            sw.WriteLine(Menu.wordWrap(Answers[r.Next(0, Answers.Count)]));
            return true;
        }

        /// <summary>
        /// Which MenuAction will activate this menu item?
        /// </summary>
        public string MenuAction
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Terse, less descriptive menu item name
        /// </summary>
        public string Text
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// more verbose description, useful for help menu item.
        /// </summary>
        public string VerboseText
        {
            get { return string.Empty; }
        }
    }
}
