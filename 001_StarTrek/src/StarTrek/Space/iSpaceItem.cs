using System;
namespace StarTrek.Space {
	
	using System;
    using System.Xml;
	using StarTrek.World;
    using StarTrek.Ship;

    /// <summary>
    /// iSpaceItems represent the physical items in any space environment.
    /// </summary>
    public interface iSpaceItem
    {
        Quadrant Parent { get; set; }
        Guid SectorIdentifier { get; }
        bool isShipDocked();
        iShip DockedShip { get; set; }
        iShip PresentShip { get; set; }
        bool isDockable { get; }
        bool isTravelable { get; }
        float CalculateDistance(iSpaceItem Target);
        /// <summary>
        /// This is used for rudnementry terrian calculations 
        /// </summary>
        float TerrainPenalty { get;}

        /// <summary>
        /// Builds a space unit
        /// </summary>
        /// <returns></returns>
        SpaceUnitInfo BuildInfo();

        /// <summary>
        /// Homemade Reflection specific to the Natural Oobject defined
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
		iSpaceItem FromXml(XmlNode val);
    }
}
