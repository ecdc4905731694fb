/*
 * Holds one player's energy, ordnance counts, laser power, points and finishing place. A new
 * inventory starts with everything at zero and place set to Last, and lastEnergyLevel and
 * lastPoints keep their default of zero.
 */
namespace Saucers
{
    class Inventory
    {
        public int energyLevel;
        public int lastEnergyLevel;
        public float energy;
        public int photonTorps;
        public int phaseBombs;
        public int laserPower;
        public int points;
        public int totalPoints;
        public int lastPoints;
        public PlaceType place;

        public Inventory()
        {
            energyLevel = 0;
            energy = 0.0f;
            photonTorps = 0;
            laserPower = 0;
            phaseBombs = 0;
            points = 0;
            totalPoints = 0;
            place = PlaceType.Last;
        }

    }
}
