/*
 * Represents a man-made object in a quadrant that ships can travel to and dock at, filled in from
 * an XML node whose child elements set classification, name, mass and escape velocity. Its escape
 * velocity is the terrain penalty a ship pays when leaving it. Distances are worked out by its
 * quadrant, or by that quadrant's parent for targets outside it. Separate docked and present slots
 * hold ships, and BaseShip.Travel sets and clears them.
 */
using System;
using System.Xml;
using StarTrek.Ship;
using StarTrek.World;

namespace StarTrek.Space
{
    class ManMade : iSpaceItem
    {
        //How to Create an Instance
        public ManMade(char Classification)
            : this()
        {
            cClassification = Classification;
        }

        public ManMade()
        {
            // Each instance gets a new Guid as its sector identifier, so two items with equal data
            // still differ.
            id = Guid.NewGuid();
        }

        #region iSpaceItem Members

        public iSpaceItem FromXml(XmlNode val)
        {
            foreach (XmlNode node in val.ChildNodes)
            {
                // Element names are matched case-insensitively and comments are skipped. Any other
                // element raises NotImplementedException, stopping the load partway with the
                // earlier fields already set.
                switch (node.Name.ToUpper())
                {
                    case "#COMMENT":
                        continue;
                    case "CLASSIFICATION":
                        // Only the first character of the text is kept, upper-cased, so "m-class"
                        // becomes 'M'.
                        cClassification = char.ToUpper(node.InnerText.ToCharArray()[0]);
                        continue;
                    case "NAME":
                        name = node.InnerText;
                        continue;
                    case "MASS":
                        // A value that does not parse leaves the field at 0, because TryParse sets
                        // its out argument to 0 on failure.
                        float.TryParse(node.InnerText,out mass);
                        continue;
                    case "ESCAPEVEL":
                        float.TryParse(node.InnerText,out EscapeVel);
                        continue;
                }
                throw new NotImplementedException();
            }
            return this;
            
        }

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
            return (vessel != null);
        }

        public iShip DockedShip
        {
            get
            {
                return vessel;
            }
            set
            {
                vessel = value;
            }
        }

        public iShip PresentShip
        {
            get
            {
                return PresentVessel;
            }
            set
            {
                PresentVessel = value;
            }
        }

        public SpaceUnitInfo BuildInfo()
        {
            throw new NotImplementedException();
        }

        public float CalculateDistance(iSpaceItem Target)
        {
            // Targets in the same quadrant are measured by that quadrant; others are handed to the
            // quadrant's parent. Parent must be set before this is called.
            if (parent.Contains(Target))
            {
                return parent.CalculateDistance(this, Target);
            }
            return (Parent.Parent.CalculateDistance(this,Target));
        }

        public float TerrainPenalty
        {
            get { return EscapeVel; }
        }


        public System.Guid SectorIdentifier
        {
            get { return id;}
        }

        public override string ToString()
        {
            // With no NAME element the name is null and prints as empty, giving "ManMade Item, ".
            string rVal = "ManMade Item, {0}";
            return string.Format(rVal, name);
        }

        public bool isDockable
        {
            get { return true; }
        }

        public bool isTravelable
        {
            get { return true; }
        }

        #endregion

        #region Inner Vars

        char cClassification;
        string name;
        float mass, EscapeVel;
        Quadrant parent;
        iShip vessel;
        Guid id;
        iShip PresentVessel;
        #endregion

    }
}
