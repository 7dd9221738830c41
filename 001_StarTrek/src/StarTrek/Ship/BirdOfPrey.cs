/*
 * Defines a Klingon-built Bird Of Prey ship on top of BaseShip, fixing its race and model text,
 * keeping the given name and starting with 5000 power units.
 */
namespace StarTrek.Ship {
	internal class KlingonBoP : BaseShip
    {
        private readonly string cVesselName = string.Empty;
        public KlingonBoP(string VesselName)
        {
            cVesselName = VesselName;
            cPowerUnit = 5000f;
        }

        public override string BuilderRace
        {
            get { return "Klingon"; }
        }

        public override string ShipModel
        {
            get { return "Bird Of Prey"; }
        }

        public override string ShipName
        {
            get { return cVesselName; }
        }
    }
}
