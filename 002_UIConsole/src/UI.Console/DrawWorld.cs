using System;

using StarTrek.Space;
using StarTrek.World;
using StarTrek.Ship;
using StarTrek.Weapon;

namespace StarTrek.UI.Console
{
    /// <summary>
    /// Class which will print an ASCII drawign of a Quadrant.
    /// </summary>
    public class DrawWorld
    {


        /// <summary>
        /// Prints a character represetion of a Quadrant to the provided stream, including any vessels within that Quadrant.
        /// </summary>
        /// <param name="q">The Quadrant to print</param>
        /// <param name="tw">The stream which should recive the output.</param>
        public static void DrawItem(Quadrant q, System.IO.TextWriter tw) {
            int index = 0;
            int line = 0;
            foreach (iSpaceItem s in q) {
                if (index == 0) {
                    tw.Write("| ");
                }
                // Docked or occupied cells are drawn as the ship, not the underlying space item.
                if (s.isShipDocked() || s.PresentShip != null) {
                    DrawItem(s.PresentShip,tw);
                } else {
                    DrawItem(s, tw);
                }

                tw.Write(" ");
                if (index == 7) {
                    tw.WriteLine("|");
                }
                // Index wraps to 0 after QUAD_SIZE cells, so the next cell writes a fresh "| " row
                // prefix.
                index = (index + 1)%Quadrant.QUAD_SIZE;
                if (index == 0) {
                    line = (line + 1) % Quadrant.QUAD_SIZE;
                }
            }
        }

        public static void DrawItem(iSpaceItem s, System.IO.TextWriter tw) {
            string format = " - ";
            // Only exact SpaceUnit instances, not subclasses, use the " - " placeholder, which
            // ignores the format argument.
            if (s.GetType() != typeof(SpaceUnit)) {
                format = "({0})";
            }

            tw.Write(format, s.ToString().Substring(0, 1));
        }

        public static void DrawItem(iShip s, System.IO.TextWriter tw) {
            // A ship shows as the uppercased first letter of its name, e.g. "enterprise" gives
            // "[E]".
            tw.Write("[{0}]",s.ShipName.Substring(0,1).ToUpper());
        }
    }
}
