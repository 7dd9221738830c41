/*
 * Declares what every ship offers: shield, hull and power readings, a current location it can
 * travel from, weapons found by list or by name, damage intake, attack and defence calls that each
 * take a weapon and an energy amount, Research overloads reporting on a ship, space item, quadrant
 * or galaxy, and a status snapshot.
 */
using System.Collections.Generic;
namespace StarTrek.Ship {
	public interface iShip
	{
        float ShieldStrength { get; }
        float HullStrength { get; }
        float PowerUnit { get; set; }

		Space.iSpaceItem CurrentLocation{get;set;}

        void Travel(Space.iSpaceItem Target);
        List<Weapon.iWeapon> GetWeapons();

        Weapon.iWeapon GetWeapon(string weapon);

        void ApplyDamage(float DamagePoints);

        World.ShipStatus Offense(iShip Target, Weapon.iWeapon Weapon, float Engery);

        iShip Defense(Weapon.iWeapon Weapon, float Engery);

        World.ShipStatus Research(iShip Target);

        Space.SpaceUnitInfo Research(Space.iSpaceItem Target);

        World.QuadrantInfo Research(World.Quadrant Target);

        World.GalaxyInfo Research(World.Galaxy Target);

        string BuilderRace { get; }

        string ShipModel { get; }

        string ShipName { get; }

        /// <summary>
        /// Duplicats the expected report of this ship
        /// </summary>
        /// <returns></returns>
        World.ShipStatus CreateShipStatus();
	}
}
