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
            // The ship comes back out of the middle of the hole and glides at its animSpeed (10)
            // out to a random point 200 away, where the hole's shrinking ends, so it is full size
            // again as the path ends. inBlackHole is set again for the way out (a parked ship
            // loses it on its first frame in limbo, as it is not animating), so the path is not
            // cut short, the ship spins, and it is fired off when the path ends.
            float exitAngle = (float)(random.NextDouble() * MathHelper.TwoPi);
            player[p].inBlackHole = true;
            player[p].location = planet.location;
            player[p].velocity = Vector2.Zero;
            player[p].animLocation = planet.location + new Vector2((float)Math.Cos(exitAngle), (float)Math.Sin(exitAngle)) * 200;
            player[p].animate = AnimType.Path;
        }

        // hud_edge is a point in the HUD image (pivot 217, 227), which is drawn at the mount
        // point. Each icon hangs centred under it, and hud_edge moves down by the icon's height
        // in that image, so the icons placed in one frame stack in a column.
        private void setHudIcon(int p, SpriteObject icon, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
            float height = icon.sprite.Height * icon.scale.Y / hud[p].scale.Y;
            icon.location = player[p].location + mountingPoint + (hud_edge + new Vector2(0, height / 2) - hud[p].center) * hud[p].scale;
            icon.alive = true;
            hud_edge.Y += height;
        }

        private void setHudIcon_battery(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
            setHudIcon(p, playerSheild[p], ref mountingPoint, ref hud_edge);
        }

        private void setHudIcon_score(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
            setHudIcon(p, playerScore[p], ref mountingPoint, ref hud_edge);
        }

        private void setHudIcon_phase(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
            setHudIcon(p, playerBomb[p, 0], ref mountingPoint, ref hud_edge);
        }

        private void setHudIcon_laser(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
            setHudIcon(p, playerLaser[p, 0], ref mountingPoint, ref hud_edge);
        }

        private void setHudIcon_photon(int p, ref Vector2 mountingPoint, ref Vector2 hud_edge)
        {
            setHudIcon(p, playerTorpedo[p, 0], ref mountingPoint, ref hud_edge);
        }

        private void updateInventoryIcons()
        {
            for (int p = 0; p < 4; p++)
            {
                // Level N shows the art LoadContent loaded from the _N file. The score tops out at
                // the last number graphic, as on the winner's medals.
                playerSheild[p].sprite = fuelIcon[playerInventory[p].energyLevel];
                playerScore[p].sprite = num[Math.Min(playerInventory[p].points, maxNums - 1)].sprite;
                playerBomb[p, 0].sprite = phaseIcon[bombWeaponLevel[p] - 1];
                playerLaser[p, 0].sprite = laserIcon[laserWeaponLevel[p] - 1];
                playerTorpedo[p, 0].sprite = photonIcon[torpWeaponLevel[p] - 1];
                playerSheild[p].reCenter();
                playerScore[p].reCenter();
                playerBomb[p, 0].reCenter();
                playerLaser[p, 0].reCenter();
                playerTorpedo[p, 0].reCenter();
            }
        }
    }
}
