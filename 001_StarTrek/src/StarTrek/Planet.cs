/*
 * Models a planet as a space item that ships can travel to and dock at. Its fields come from an
 * XML node, and its escape velocity is the penalty charged to a ship departing it. Distance
 * requests go to the owning quadrant when it holds the target, and to that quadrant's parent
 * otherwise. SpaceUnitInfo, declared here, is the empty type that BuildInfo is declared to return.
 */
using System;
using StarTrek.Weapon;
using StarTrek.World;
using StarTrek.Ship;
using System.Xml;

namespace StarTrek.Space
{
    class Planet : iSpaceItem
    {

        #region Constructors

        public Planet(char PlanetaryClassification)
            : this()
        {
            // Sets only the classification; name, mass and escape velocity keep their defaults
            // until FromXml runs.
            Classification = PlanetaryClassification;
        }

        public Planet()
        {
            id = Guid.NewGuid();
        }



        #endregion

        public override string ToString()
        {
            // A class 'M' planet named "Vulcan" prints as "M class Planet, Vulcan". An unset
            // classification prints as the null character.
            string rVal = "{0} class Planet, {1}";
            return String.Format(rVal, Classification, Name);
        }

        #region iSpaceItem Members

        public StarTrek.World.Quadrant Parent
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
            // Only the docked slot counts here; a ship that is merely present does not make this
            // true.
            return (vessel != null);
        }

        public Ship.iShip DockedShip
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

        public Ship.iShip PresentShip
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
            // The quadrant measures targets it holds, and anything outside it goes one level up.
            // Both paths need Parent to be assigned first.
            if (parent.Contains(Target))
            {
                return parent.CalculateDistance(this, Target);
            }
            return (Parent.Parent.CalculateDistance(this, Target));
        }

        public float TerrainPenalty
        {
            // BaseShip.Travel charges this when a ship leaves this planet, on top of distance
            // times ENGINE_MPG.
            get { return EscapeVel; }
        }

        StarTrek.Ship.iShip PresentVessel;

        public System.Guid SectorIdentifier
        {
            get { return id;}
        }
        public iSpaceItem FromXml(XmlNode val)
        {
            foreach (XmlNode node in val.ChildNodes)
            {
                // Upper-casing the element name makes matching case-insensitive. An unrecognised
                // element throws NotImplementedException after the earlier fields have already
                // been set.
                switch (node.Name.ToUpper())
                {
                    case "#COMMENT":
                        continue;
                    case "CLASSIFICATION":
                        // Keeps only the first character, upper-cased.
                        Classification = char.ToUpper(node.InnerText.ToCharArray()[0]);
                        continue;
                    case "NAME":
                        Name = node.InnerText;
                        continue;
                    case "MASS":
                        // A number that does not parse leaves 0 in the field, because TryParse
                        // writes 0 on failure.
                        float.TryParse(node.InnerText,out Mass);
                        continue;
                    case "ESCAPEVEL":
                        float.TryParse(node.InnerText,out EscapeVel);
                        continue;
                }
                throw new NotImplementedException();
            }
            return this;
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

        #region Vars
        char Classification;
        string Name;
        float Mass, EscapeVel;
        iShip vessel;
        Quadrant parent;
        Guid id;
        #endregion


    }
    public class SpaceUnitInfo
    {
    }
}
