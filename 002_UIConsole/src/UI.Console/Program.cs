/*
 * Entry point. It places the current ship at a fixed start, builds the menu with MenuDefault as
 * fallback, then loops: draw the map, read one command, dispatch it, until the exit item sets
 * TerminateApplicaiton.
 */
using System;

using StarTrek.World;
using StarTrek.UI.Console.MenuItem;



namespace StarTrek.UI.Console {
    class Program {

        static void Main(string[] args) {
            Galaxy g = Galaxy.Instance;
            // The ship needs a location before the loop, since each pass draws
            // CurrentLocation.Parent.
            g.CurrentShip.Travel(g.GetLocation(0, 0, 0, 7, 7));

            // Building the menu of options available to the user
            MenuContext Menu = new MenuContext(new MenuDefault());
            // Add order sets the order of menu lines and help lines. In dispatch, once an item
            // returns true, the || stops later items from being called.
            Menu.Add(new MenuHelp());
            Menu.Add(new MenuExit());
            Menu.Add(new MenuImpulse());
            Menu.Add(new MenuWarp());
            Menu.Add(new MenuAttack());
            Menu.Add(new MenuRepair());
            Menu.Add(new MenuStatus());

            //start the main game loop
            while (!Menu.TerminateApplicaiton) {
                DrawWorld.DrawItem(g.CurrentShip.CurrentLocation.Parent, System.Console.Out);
                Menu.DisplayMenu(System.Console.Out);
                Menu.WaitForInput(System.Console.In);

                // AITurn runs only if the command reports a turn; status is redrawn only if AITurn
                // returns true and the ship survives.
                if (Menu.DispatchAction(System.Console.Out, System.Console.In) && g.AITurn()) {
                    if (!g.CurrentShip.CreateShipStatus().isDestoryed) {
                        MenuStatus.Draw(Menu, System.Console.Out, System.Console.In);
                    }
                }
            }
        }
    }
}
