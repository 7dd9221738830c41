/*
 * Holds the game world as one lazily loaded Galaxy: a three-dimensional grid of quadrants, the
 * player's ship, and a list pairing each enemy ship with its own EnemyCaptian. The first read of
 * Instance builds everything from WorldDef.xml in the application's base directory. LoadWorldXML
 * sizes the grid, places quadrants and reflection-built enemy ships with their power and weapons,
 * fills empty cells and finally places the player. Afterwards items are located by a linear grid
 * search, and AITurn lets each captain act once per turn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using StarTrek.Ship;
using StarTrek.Space;
using StarTrek.Weapon;

namespace StarTrek.World
{
    public class Galaxy
    {
        //I'm a Singleton
        static Galaxy Singleton;

        //The Galaxy must be 3D
        Quadrant[,,] cGalaxy;

        //The current star ship (number 1) 
        iShip cCurrentShip;

        public static Galaxy Instance
        {
            get 
            {
                // Loading happens only on first access. If it throws, Singleton stays null and the
                // next access tries again.
                if (Singleton == null)
                {
                    Singleton = LoadWorld(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WorldDef.xml")));
                }
                return Singleton;
            }

        }
        //Property for Star Ship 1
        public iShip CurrentShip
        {
            get { return cCurrentShip; }
        }

        //Overload for QuadrantPoints
        public iSpaceItem GetLocation(QuadrantPoint point)
        {
            return GetLocation(point.X,point.Y,point.Z);
        }

        //Access to Quadrants from Galaxy, Use Like getters/setters
        public iSpaceItem GetLocation(int x, int y, int z)
        {
            return (cGalaxy[x, y, z].GetOccupyableLocation());
        }

        //Access to Quadrant.   Use Like getters/setters
        public iSpaceItem GetLocation(int x, int y, int z, int secX, int secY)
        {
            return cGalaxy[x, y, z].GetSpaceItem(secX, secY);
        }

        //Accept an item from a Quadrant
        public void AddItem(int X, int Y, int Z, Quadrant Item)
        {
            // Detaches any quadrant already in the cell before the new one takes its place, so
            // only the stored quadrant points back at this galaxy.
            Quadrant test = cGalaxy[X, Y, Z];
            if (test != null)
            {
                test.Parent = null;
            }
            Item.Parent = this;
            cGalaxy[X, Y, Z] = Item;
        }

        public float CalculateDistance(iSpaceItem Source, iSpaceItem Target)
        {
            //Find out the distance between Quadrants.
            float Modifier = 11;

            QuadrantPoint SourceLoc, TargetLoc;
            // Stays positive infinity if either item is in no quadrant. Otherwise it is the
            // straight-line distance between quadrant indices times 11: quadrants (0,0,0) and
            // (1,2,2) give sqrt(9) = 3, so 33. Items in the same quadrant measure 0.
            float distance = float.PositiveInfinity;

            if (FindSpaceItem(Source, out SourceLoc) && FindSpaceItem(Target, out TargetLoc))
            {
                int dx = SourceLoc.X - TargetLoc.X;
                int dy = SourceLoc.Y - TargetLoc.Y;
                int dz = SourceLoc.Z - TargetLoc.Z;
                distance = Convert.ToSingle(Math.Sqrt(dx * dx + dy * dy + dz * dz));

                distance *= Modifier;
            }
            return distance;
        }

        public StarTrek.Ship.iShip GetVessel(string VesselName)
        {
            // If no enemy ship has that name, Find returns null and reading Left throws a
            // NullReferenceException. The player's ship is not in this list.
            return  
                EvilVessels.Find(
                    (itm => 
                        itm.Left.ShipName == VesselName)).Left;
        }

        public List<iShip> GetLocalVessels(Quadrant Quad) 
        {
            return 
                EvilVessels.ConvertAll<StarTrek.Ship.iShip>(itm=>itm.Left)
                .FindAll(v=>v.CurrentLocation.Parent == Quad);
        }
        bool FindSpaceItem(iSpaceItem Item, out QuadrantPoint rVal)
        {

            // Scans x, then y, then z, stopping at the first quadrant whose Contains accepts the
            // item. Every cell must be non-null, which the fill loop in LoadWorldXML ensures.
            for (int x = 0; x <= cGalaxy.GetUpperBound(0); x++)
            {
                for (int y = 0; y <= cGalaxy.GetUpperBound(1); y++)
                {
                    for (int z = 0; z <= cGalaxy.GetUpperBound(2); z++)
                    {
                        if (cGalaxy[x, y, z].Contains(Item))
                        {
                            rVal = new QuadrantPoint(x, y, z);
                            return true;
                        }
                    }
                }
            }
            rVal = null;

            return false;
        }

        private   static Galaxy LoadWorldXML(FileInfo target)
        {
            Galaxy rVal = new Galaxy();

            rVal.cCurrentShip = new StarTrek.Ship.StarFleetCon("Enterprise NCC1701-C");

            XmlDocument d = new XmlDocument();
            d.Load(target.OpenText());
            XmlNodeList ele = d.GetElementsByTagName("World");

            // Only one World element is allowed, and its Shape attribute gives the X, Y and Z
            // sizes of the grid.
            if (ele.Count > 1)
            {
                throw new IOException("Invalid Configuration file");
            }
            QuadrantPoint Outer = QuadrantPoint.ParseVector(ele[0].Attributes["Shape"].Value);
            rVal.cGalaxy = new Quadrant[Outer.X,Outer.Y,Outer.Z];

            //Load Quadrant Information
            QuadrantPoint point=null;

            foreach (XmlNode node in ele[0].ChildNodes)
            {
                if (node.Name == "Quadrant")
                {
                    point = QuadrantPoint.ParseVector(node.Attributes["Loc"].Value);
                    rVal.AddItem(point.X, point.Y, point.Z, Quadrant.FromXML(node));
                }
                // Type names a class in the StarTrek.Ship namespace, which is built through
                // reflection by its single-string constructor, receiving the Name attribute.
                if (node.Name == "Ship")
                {
                    //Grab the class name.   Make sure it exist
                    System.Type shipType = 
                        System.Reflection.Assembly.GetExecutingAssembly().GetType("StarTrek.Ship." + node.Attributes["Type"].Value);

                    //Grab it's constructor
                    System.Reflection.ConstructorInfo cTor = shipType.GetConstructor(new Type[] {typeof(string) });

                    //Build the object
                    iShip vessel = cTor.Invoke(new object[] { node.Attributes["Name"].Value }) as iShip;

                    //Place Vessel on space map
                    point = QuadrantPoint.ParseVector(node.Attributes["Loc"].Value);
                    // ",0" is appended before parsing, and only X and Y of the result pick the
                    // sector inside the Loc quadrant. The vessel and that sector then reference
                    // each other.
                    QuadrantPoint secPoint = QuadrantPoint.ParseVector(node.Attributes["Sec"].Value + ",0");
                    vessel.CurrentLocation = rVal.GetLocation(point.X,point.Y,point.Z,secPoint.X,secPoint.Y);
                    vessel.CurrentLocation.PresentShip = vessel;

                    //Begin loading weapon information
                    foreach(XmlNode childnode in node.ChildNodes)
                    {

                        // Names are compared in upper case, so letter case does not matter. Any
                        // child other than PowerUnits or Weapons, including an XML comment node,
                        // throws NotImplementedException.
                        switch (childnode.Name.ToUpper())
                        {
                            case "POWERUNITS":
                               float val = float.NegativeInfinity;
                               float.TryParse(childnode.InnerText,out val);
                               if (val == float.NegativeInfinity)
                               {
                                   continue;
                               }
                               #region InnerCode
                                   vessel.PowerUnit = val;
                               
                               #endregion
                               break;
                            case "WEAPONS":
                                #region InnerCode


                                    WeaponList.LoadWeapon(childnode, vessel as BaseShip);

                                #endregion
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                    }

                    //Vessel is completly loaded
                    #region Temporary AI Init
                    rVal.EvilVessels.Add(new Pair<iShip, EnemyCaptian>(vessel,new EnemyCaptian()));
                    #endregion
                    //Write Status to Debug
                    foreach(string message in (vessel as BaseShip).ShipReport())
                    {
                        System.Diagnostics.Debug.WriteLine(message);
                    }
                }
            }

            // Any cell left empty by the file gets a quadrant built from a 64-character string of
            // '0', so FindSpaceItem and GetLocation never meet a null cell.
            for (int x = 0; x < Outer.X; x++)
            {
                for (int y = 0; y < Outer.Y; y++)
                {
                    for (int z = 0; z < Outer.Z; z++)
                    {
                        if (rVal.cGalaxy[x, y, z] == null)
                        {
                            rVal.AddItem(x, y, z, Quadrant.FromString(new string('0', 64)));
                        }
                    }
                }
            }
            // The player's ship is placed last, once every cell exists, always at quadrant
            // (0,0,0), sector (1,3).
            rVal.CurrentShip.CurrentLocation = rVal.GetLocation(0, 0, 0, 1, 3);

            return rVal;
        }

        public void RemoveShip(iShip ship)
        {
            // If the ship is not listed, Find returns null and Remove finds nothing, so the call
            // has no effect.
            Pair<iShip, EnemyCaptian> v1 = EvilVessels.Find(itm => itm.Left == ship);
            EvilVessels.Remove(v1);
        }

        public bool AITurn()
        {
            bool updatedPlayer = false;

            EvilVessels.ForEach(itm =>
            {
                // The call comes before ||, so every captain acts each turn even after one has
                // reported a player update. The result is true if any did.
                updatedPlayer = itm.Right.PerformShipAction(itm.Left) || updatedPlayer;
            });

            return updatedPlayer;
        }

        public static Galaxy LoadWorld(FileInfo target)
        {
            // Only a .xml extension, in any letter case, is supported.
            switch (target.Extension.ToUpper())
            {
                case ".XML":
                    return LoadWorldXML(target);
                default:
                    throw new NotImplementedException();
            }
        }

        #region InnerVars
        /// <summary>
        /// Left is an enemy ship and Right the captain controlling it. Entries are added during
        /// loading and removed by RemoveShip.
        /// </summary>
        List<Pair<iShip, EnemyCaptian> > EvilVessels = new List<Pair<iShip,EnemyCaptian>>();
        #endregion
    }

    public class Pair<T,T1>
    { 
        readonly T    InnerLeft;
        readonly T1 InnerRight;

        public T Left
        {
            get { return InnerLeft; }
        }

        public T1 Right
        {
            get { return InnerRight; }
        }

        public Pair(T lft, T1 Rht)
        {
            InnerLeft = lft;
            InnerRight = Rht;
        }
    }

    public class GalaxyInfo
    {

    }

}
