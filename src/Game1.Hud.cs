using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Saucers
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // The black hole's exit path and the on-ship HUD icons.

        private void setupBHPath(int p)
        {
        }

        private void setHudIcon_battery(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
        }

        private void setHudIcon_score(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
        }

        private void setHudIcon_phase(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
        }

        private void setHudIcon_laser(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
        }

        private void setHudIcon_photon(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
        }

        private void updateInventoryIcons()
        {
        }
    }
}
