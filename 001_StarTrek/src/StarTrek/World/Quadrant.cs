/*
 * Holds a square grid of space items for a galaxy. The grid is built either from a character
 * string whose length is a perfect square, or from XML child elements that each name an item type
 * and a Loc; in the XML case, empty cells are then filled with plain SpaceUnit objects. Ships live
 * in a separate list, and RemoveShip forwards their removal to the parent Galaxy. Distances are
 * found by locating both items' SectorIdentifier in the grid. The class is its own enumerator, so
 * every enumeration shares and resets the same cursor fields.
 */
using System;
namespace StarTrek.World {
	using System.Collections;
    using System.Collections.Generic;
    using StarTrek.Space;
    using StarTrek.Ship;
    using System.Xml;
    public class Quadrant : IEnumerable<iSpaceItem>, IEnumerator<iSpaceItem>
    {
        #region local vars
        /// <summary>
        /// Fixed side length used by FromXML and by the enumerator, independent of the size passed
        /// to the constructor.
        /// </summary>
        public const int QUAD_SIZE = 8;
        private iSpaceItem[,] QuadrantInstance;
        
        private Galaxy  cParent;
        public Galaxy Parent
        {
            get { return cParent; }
            set { cParent = value; }
        }
        #endregion
        #region local properties
        /// <summary>
        /// Ships placed in this quadrant, kept apart from the grid, which holds only terrain items.
        /// </summary>
        private List<iShip> enemies = new List<iShip>();
        #endregion
        public Quadrant(int Size)
        {
            QuadrantInstance = new iSpaceItem[Size, Size];
        }
        public iSpaceItem GetSpaceItem(int SecX, int SecY)
        {
            return QuadrantInstance[SecX, SecY];
        }
        /// <summary>
        /// Returns a Space item that can be of the type travelable
        /// </summary>
        /// <returns></returns>
        public iSpaceItem GetOccupyableLocation()
        {
            Random getRandomSpot = new Random();
            SectorPoint val = new SectorPoint(5, 5);
            // Random.Next(0, 7) returns 0 through 6, and the loop repeats until it draws a
            // travelable cell; the initial (5, 5) is overwritten before use.
            do
            {
                val.X = getRandomSpot.Next(0, 7);
                val.Y = getRandomSpot.Next(0, 7);
            } while (!QuadrantInstance[val.X, val.Y].isTravelable);
            return QuadrantInstance[val.X, val.Y];
        }
        public void AddItem(int X, int Y, iShip Item)
        {
            // The ship is positioned on whatever item already occupies the cell; the grid itself
            // is not changed.
            Item.CurrentLocation = QuadrantInstance[X, Y];
            enemies.Add(Item);
        }
        public void AddItem(int X, int Y, iSpaceItem Item)
        {
            iSpaceItem repItem = QuadrantInstance[X, Y];
            // The replaced item is detached from this quadrant before the new one takes its cell.
            if (repItem != null)
            {
                repItem.Parent = null;
            }
            Item.Parent = this;
            QuadrantInstance[X, Y] = Item;
        }
        public float CalculateDistance(iSpaceItem Source, iSpaceItem Target)
        {
            SectorPoint p1, p2;
            float rVal = float.PositiveInfinity;
            if (FindSpaceItem(Source, out p1) && FindSpaceItem(Target, out p2))
            {
                // Euclidean distance in cell units: items at (1,2) and (4,6) give sqrt(9 + 16) =
                // 5. If either item is not found, the result stays positive infinity.
                rVal = Convert.ToSingle(Math.Sqrt(((p1.X - p2.X) * (p1.X - p2.X)) + ((p1.Y - p2.Y) * (p1.Y - p2.Y))));
            }
            return rVal;
        }

        public bool Contains(iSpaceItem Item)
        {
            return FindSpaceItem(Item, out _);
        }
        private bool FindSpaceItem(iSpaceItem Item, out SectorPoint rVal)
        {
            for (int i = 0; i <= QuadrantInstance.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= QuadrantInstance.GetUpperBound(1); j++)
                {
                    // Scans row by row and matches on SectorIdentifier rather than on reference,
                    // returning the first matching cell; every cell must be non-null for this
                    // comparison.
                    if (QuadrantInstance[i, j].SectorIdentifier == Item.SectorIdentifier)
                    {
                        rVal = new SectorPoint(i, j);
                        return true;
                    }
                }
            }
            rVal = null;
            return false;
        }
        /// <summary>
        /// Creates a new Quadrant from the string given
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        internal static Quadrant FromString(string item)
        {
            // The side length is the square root of the string length, so 64 characters give an 8
            // by 8 grid.
            int size = Convert.ToInt16(Math.Sqrt(item.Length));
            Quadrant rVal = new Quadrant(size);
            char[] items = item.ToCharArray();
            rVal.QuadrantInstance = new iSpaceItem[size, size];
            for (int i = 0;
                  i < size;
                  i++)
            {
                for (int j = 0;
                      j < size;
                      j++)
                {
                    // Character (i * size) + j fills cell [i, j], so index 10 of 64 goes to [1,
                    // 2]. An unmapped character yields null, and AddItem then throws when it sets
                    // Parent.
                    rVal.AddItem(i, j, Quadrant.buildSpaceUnit(items[(i * size) + j]));
                }
            }
            return rVal;
        }
        /// <summary>
        /// Creates a new Quadrant from the XML provided
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        internal static Quadrant FromXML(XmlNode item)
        {
            Quadrant rVal = new Quadrant(QUAD_SIZE);
            SectorPoint loc = null;
            iSpaceItem sVal;
            foreach (XmlNode val in item.ChildNodes)
            {
                // Loc is parsed before the element name is checked, so every child needs a Loc
                // attribute, even one whose name maps to no type and is skipped.
                loc = SectorPoint.ParseVector(val.Attributes["Loc"].Value);
                sVal = buildSpaceUnit(val.Name);
                if (sVal != null)
                {
                    sVal.FromXml(val);
                    rVal.AddItem(loc.X, loc.Y, sVal);
                }
            }
            // Fills each cell the XML left empty with a plain SpaceUnit, so later scans such as
            // FindSpaceItem and ToString can dereference every cell.
            for (int i = 0; i < QUAD_SIZE; i++)
            {
                for (int j = 0; j < QUAD_SIZE; j++)
                {
                    if (rVal.QuadrantInstance[i, j] == null)
                    {
                        rVal.AddItem(i, j, new SpaceUnit());
                    }
                }
            }
            return rVal;
        }
        /// <summary>
        /// Returns a string representation of the given object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            System.Text.StringBuilder rVal = new System.Text.StringBuilder();
            for (int i = 0; i <= QuadrantInstance.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= QuadrantInstance.GetUpperBound(1); j++)
                {
                    // Only cells whose exact type is not SpaceUnit are listed, so empty space
                    // produces no lines.
                    if (!QuadrantInstance[i, j].GetType().Equals(typeof(SpaceUnit)))
                    {
                        rVal.AppendFormat("Sector[{0},{1}] contains {2}\r\n", i, j, QuadrantInstance[i, j].ToString());
                    }
                }
            }
            return rVal.ToString();
        }

        private static iSpaceItem buildSpaceUnit(char value)
        {
            // Uppercase A to N become planets, the listed lowercase letters become stars with the
            // letter uppercased, '0' is empty space, digits 1 to 9 become ManMade items, and any
            // other character yields null.
            switch (value)
            {
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                case 'H':
                case 'I':
                case 'J':
                case 'K':
                case 'L':
                case 'M'://- Class M planets represent planets suitable for life
                case 'N':
                    return new Planet(value);
                case 'a':
                case 'b':
                case 'f':
                case 'g':
                case 'k':
                case 'm':
                case 'o':
                    return new Star(char.ToUpper(value));
                case '0':
                    return new SpaceUnit();
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    return new ManMade(value);
                default:
                    return null;
            }
        }
        private static iSpaceItem buildSpaceUnit(string type)
        {
            // Maps an XML element name to an empty item for FromXml to populate; unknown names
            // return null, and FromXML skips them.
            switch (type)
            {
                case "Planet":
                    return new Planet();
                case "Star":
                    return new Star();
                case "SpaceUnit":
                    return new SpaceUnit();
                case "ManMade":
                    return new ManMade();
            }
            return null;
        }
        #region Ship Methods
        public void RemoveShip(iShip ship)
        {
            enemies.Remove(ship);
            // Parent must be set, since the removal is forwarded to the owning Galaxy.
            Parent.RemoveShip(ship);
        }
        #endregion

        #region IEnumerable<iSpaceItem> Members

        IEnumerator<iSpaceItem> IEnumerable<iSpaceItem>.GetEnumerator()
        {
            ((IEnumerator)this).Reset();
            return this;
        }

        #endregion


        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            ((IEnumerator)this).Reset();
            return this;
        }

        #endregion

        #region IEnumerator<iSpaceItem> Members

        iSpaceItem IEnumerator<iSpaceItem>.Current
        {
            get { return QuadrantInstance[iteratorI,iteratorJ]; }
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            //do no thing currently
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get { return QuadrantInstance[iteratorI,iteratorJ]; }
        }

        private int iteratorI = -1;
        private int iteratorJ = -1;
        bool IEnumerator.MoveNext()
        {
            // Advances the first index fastest: starting from (-1,-1), the first call gives [0,0],
            // then [1,0] through [7,0], then [0,1]. After [7,7] the cursor wraps to [0,8] and
            // false is returned, so QUAD_SIZE by QUAD_SIZE cells are visited.
            iteratorI = (iteratorI + 1) % QUAD_SIZE;
            if (iteratorI == 0)
            {
                iteratorJ++;
            }
            return !(iteratorI == 0 && iteratorJ == QUAD_SIZE);
        }

        void IEnumerator.Reset()
        {
            // Both indices return to -1, so the next MoveNext lands on [0,0].
            iteratorI = (iteratorJ = -1);
        }

        #endregion
    }
    public class QuadrantInfo
    {
        public QuadrantInfo()
        {
        }
    }
}
