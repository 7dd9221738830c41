/*
 * Stands for an empty stretch of space in a quadrant. Ships can pass through it and be present
 * there but never dock, and leaving it adds no terrain penalty. Distances are measured by the
 * owning quadrant, or by that quadrant's parent when the target lies outside it.
 */
using System;
using StarTrek.World;
using StarTrek.Weapon;
using StarTrek.Ship;
using System.Xml;

namespace StarTrek.Space
{
    public class SpaceUnit : iSpaceItem
    {

        Quadrant parent;
        Guid id;
        iShip PresentVessel;

        public SpaceUnit()
        {
            // A fresh Guid gives each stretch of empty space its own sector identifier.
            id = Guid.NewGuid();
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
            // Docking is never recorded here: the setter below discards any value and the getter
            // always returns null. BaseShip's clearing of the docked slot therefore has no effect
            // on this item.
            return false;
        }

        public iShip DockedShip
        {
            get
            {
                return null;
            }
            set
            {
                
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
            if (parent.Contains(Target))
            {
                return parent.CalculateDistance(this, Target);
            }
            return (Parent.Parent.CalculateDistance(this, Target));
        }

        public float TerrainPenalty
        {
            // Zero penalty means travel starting here costs only distance times ENGINE_MPG.
            get { return 0.0f; }
        }

        public Guid SectorIdentifier
        {
            get { return id;}
        }
        public iSpaceItem FromXml(XmlNode val)
        {
            throw new NotImplementedException();
        }

        public override string ToString()
        {
            // Every instance prints the same text; SectorIdentifier is what tells them apart.
            return "Void Space";
        }

        public bool isDockable
        {
            get { return false; }
        }

        public bool isTravelable
        {
            get { return true; }
        }

        #endregion
    }
}
