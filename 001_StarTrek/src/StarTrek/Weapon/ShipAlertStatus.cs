/*
 * Ship alert levels, with None placed ahead of Green.
 */
namespace StarTrek.Weapon {
	public enum ShipAlertStatus
    {
        None,
        Green,
        Yellow,
        Red
    }
}
