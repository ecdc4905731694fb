using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Saucers
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // A destroyed saucer: its parts, alien and pet.

        private void explodeSaucer(int p, SpriteObject saucer)
        {
        }

        private void checkCollisionAliensPets(int row, int slot, int p)
        {
        }

        private void redirectAway(SpriteObject mover, SpriteObject obstacle)
        {
        }

        private void constrainToScreen(SpriteObject mover)
        {
        }
    }
}
