namespace StarTrek.Weapon {
    using StarTrek.Ship;
    using System.Xml;

    /// <summary>
    /// Interface for a Weapon
    /// </summary>
    public interface iWeapon
    {
        iShip Parent { get; set; }
        /// <summary>
        /// Applys this weapon to the target ship.
        /// </summary>
        /// <param name="Target"></param>
        /// <returns></returns>
        World.ShipStatus ApplyWeponToShip(iShip Target, float Energy);
        /// <summary>
        /// Applys this defserve to ship
        /// </summary>
        /// <param name="Enegery"></param>
        /// <returns></returns>
        iShip ApplyDefenseToShip(float Enegery);
        /// <summary>
        /// Inforamtion about the realitive status of this weapon
        /// </summary>
        string Name { get; }
        bool isFunctional { get; set; }
        bool isOffensive { get; }
        
        bool NeedsEnegery { get; }
        string WeaponReport();

        /// <summary>
        /// Takes a weapon and loads the stats
        /// </summary>
        /// <param name="node"></param>
        void Load(XmlNode node);
    }
}
