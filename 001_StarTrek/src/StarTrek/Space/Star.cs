/*
 * Models a star as a space item that sits in a quadrant and supplies distance and terrain data but
 * holds no ship. Its class, name, mass and escape velocity are filled from XML child elements by
 * FromXml, which returns the same instance. Parent has to be assigned before CalculateDistance is
 * called, since the measuring is handed to the quadrant or the level above it.
 */
using System;
namespace StarTrek.Space {
	using System;
    using System.Xml;
    using StarTrek.World;
    using StarTrek.Ship;

    /// <summary>
    /// Star: generalized system unit supplying energy
    /// </summary>
    internal class Star : iSpaceItem
    {
        #region Start specifities
        /// <summary>
        /// Spectral class letter; stays the null character when the default constructor is used and
        /// the XML has no CLASSIFICATION element.
        /// </summary>
        private char Classification;
        private Quadrant parent;
        private Guid id;

        public Star(char SpectralClass) : this()
        {
            Classification = SpectralClass;
        }

        public Star()
        {
            // Every star gets a fresh Guid, which is what SectorIdentifier returns.
            id = Guid.NewGuid();
        }
        #endregion
        #region Star parameters
        string Name;
        float Mass;
        float EscapeVel;
        #endregion
        /// <summary>
        /// Human-readable report of information for this item
        /// </summary>
        public override string ToString()
        {
            // For class 'G' named "Sol" this gives "G class Star, Sol".
            string rVal = "{0} class Star, {1}";
            return string.Format(rVal, Classification, Name);
        }

        /// <summary>
        /// Builds a star object from the XML file, starting with the root node
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public iSpaceItem FromXml(XmlNode val)
        {
            // Children are matched by upper-cased name, so tag case does not matter; XML comments
            // are skipped and any other element throws NotSupportedException.
            foreach (XmlNode child in val.ChildNodes)
            {
                switch (child.Name.ToUpper())
                {
                    case "#COMMENT": //stop processing this child node
                        break;
                    case "CLASSIFICATION"://spectral classification
                        // Only the first character is kept, upper-cased, so "g2v" stores 'G';
                        // empty text has no first character and the indexing throws.
                        Classification = char.ToUpper(child.InnerText.ToCharArray()[0]);
                        break;
                    case "NAME":
                        Name = child.InnerText;
                        break;
                    case "MASS":
                        // Text that fails to parse leaves the field at 0.
                        float.TryParse(child.InnerText, out Mass);
                        break;
                    case "ESCAPEVEL":
                        float.TryParse(child.InnerText, out EscapeVel);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            return this;
        }


        #region iSpaceItem Members

        public Quadrant Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public bool isShipDocked()
        {
            return false;
        }

        /// <summary>
        /// Stars take no ships: both getters give null and both setters throw, in line with
        /// isDockable and isTravelable being false.
        /// </summary>
        public iShip DockedShip
        {
            get
            {
                return null;
            }
            set
            {
                throw new ArgumentException("Can't dock a ship at a star");
            }
        }

        public iShip PresentShip
        {
            get
            {
                return null;
            }
            set
            {
                throw new ArgumentException("Can't fly a ship into a star");
            }
        }

        /// <summary>
        /// Builds a SpaceUnitInfo class based on the contents of the class
        /// </summary>
        /// <returns></returns>
        public SpaceUnitInfo BuildInfo()
        {
            throw new NotSupportedException();
        }

        public float CalculateDistance(iSpaceItem Target)
        {
            // Targets in the same quadrant are measured by that quadrant; any other target is
            // measured by the quadrant's own Parent.
            if (parent.Contains(Target))
            {
                return parent.CalculateDistance(this, Target);
            }
            return Parent.Parent.CalculateDistance(this, Target);
        }

        public float TerrainPenalty
        {
            // Escape velocity serves as the terrain penalty.
            get { return EscapeVel; }
        }

        public Guid SectorIdentifier
        {
            get { return id; }
        }



        public bool isDockable
        {
            get { return false; }
        }

        public bool isTravelable
        {
            get { return false; }
        }

        #endregion
    }
}
