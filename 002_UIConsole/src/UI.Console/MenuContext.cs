using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using StarTrek.UI.Console.MenuItem;
using System.Collections;

namespace StarTrek.UI.Console {
    /// <summary>
    /// Class which monitors the menu, resizing menu as needed, notifying if program execution should be shutdown,
    /// and keeps track of the last user selection.
    /// </summary>
    class MenuContext : ICollection<iMenuItem> {
        /// <summary>
        /// holds the value indicateting if the program needs to terminate.
        /// </summary>
        private bool terminateApplicaiton;

        /// <summary>
        /// Holds the value of the last user action, which should be the same as one of the menu keys.
        /// </summary>
        private string inputAction;
        
        /// <summary>
        /// Holds the default choice is neither of the menu items activated.
        /// </summary>
        private readonly iMenuItem defaultChoice;

        /// <summary>
        /// Hold the width of the column for word wraping.
        /// </summary>
        private readonly int LINE_WIDTH = 40;

        /// <summary>
        /// hold the string used to indent the menu items.
        /// </summary>
        private readonly string MENU_INDENT = new string(' ', 5);

        /// <summary>
        /// List holding all the iMenuItems to display in the menu.
        /// </summary>
        private List<iMenuItem> menuItems = new List<iMenuItem>();


        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="DefaultChoice">Choice to use if no MenulActions are activated.</param>
        public MenuContext(iMenuItem DefaultChoice)
        {
            defaultChoice = DefaultChoice;
        }

        /// <summary>
        /// Displays a list of the programs active menu items.  
        /// </summary>
        /// <param name="sw">The output location for the display</param>
        public void DisplayMenu(TextWriter sw)
        {


            sw.WriteLine(Properties.Resources.MenuHeader);
            foreach (iMenuItem i in menuItems)
            {
                sw.WriteLine("{0}{1} - {2}", MENU_INDENT, i.MenuAction, i.Text);
            }
            sw.Write(Properties.Resources.MenuPrompt);
        }


        /// <summary>
        /// Waits for the user to respond to the last prompt.
        /// </summary>
        public void WaitForInput(TextReader tr)
        {
            inputAction = tr.ReadLine();
        }


        /// <summary>
        /// Finds the correct response to the users action, and initiates that action
        /// </summary>
        /// <param name="sw">The location to output the results.</param>
        /// <param name="tr">The location the needed input comes from</param>
        /// <returns>A boolean indicating if a turn needs to be taken.</returns>
        public bool DispatchAction(TextWriter sw, TextReader tr)
        {
            bool rVal = false;
            try
            {
                menuItems.ForEach(i => rVal = rVal || i.ProcessSomeRequest(this, sw, tr));
                if (!rVal)
                {
                    defaultChoice.ProcessSomeRequest(this, sw, tr);
                }
            }
            catch (InvalidDataException ex)
            {
                sw.WriteLine(wordWrap(ex.Message));
                defaultChoice.ProcessSomeRequest(this, sw, tr);
            }

            return rVal;
        }

        /// <summary>
        /// Flag which informs if the application needs to be terminated.
        /// </summary>
        public bool TerminateApplicaiton
        {
            get{return terminateApplicaiton;}
            set{terminateApplicaiton = value;}
        }

        /// <summary>
        /// Method to perform ASCII word wrapping on the provided string
        /// </summary>
        public string wordWrap(string s)
        {
            string[] words = s.Split(" ".ToCharArray());
            int index = LINE_WIDTH;
            int i = 0;
            foreach (string w in words)
            {
                if (w.Length > index)
                {
                    words[i] = "\r\n" + w;
                    index = LINE_WIDTH - w.Length;
                }
                else
                {
                    index -= w.Length + 1;
                }

                
                i++;
            }
            return string.Join(" ", words);
        }


        #region Properties and Methods which wrap the above level to this level.
        /// <summary>
        /// Property to allow access to the last user selection
        /// </summary>
        public string Action
        {
            get { return inputAction.Trim(); }
        }

        public void Add(iMenuItem item)
        {
            menuItems.Add(item);
        }

        public void Clear()
        {
            menuItems.Clear();
        }

        public bool Contains(iMenuItem item)
        {
            return menuItems.Contains(item);
        }

        void ICollection<iMenuItem>.CopyTo(iMenuItem[] array, int arrayIndex)
        {
            menuItems.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return menuItems.Count; }
        }

        bool ICollection<iMenuItem>.IsReadOnly
        {
            get { return ((ICollection<iMenuItem>)menuItems).IsReadOnly; }
        }

        public bool Remove(iMenuItem item)
        {
            return menuItems.Remove(item);
        }

        public IEnumerator<iMenuItem> GetEnumerator()
        {
            return menuItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return menuItems.GetEnumerator();
        }
        #endregion
    }
}
