using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Saucers
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // The player's laser and death ray.

        private void fireLaser(int row, int segment, SpriteObject beam, bool fromShip, bool reflection)
        {
        }

        private void shutDownDR(int p)
        {
        }

        private void disruptDeathRay(int p)
        {
        }

        private void checkForDeathRay(int p)
        {
        }

        private void uncaptureOrd(int row, int slot)
        {
        }
    }
}
