using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Saucers
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // The player's laser and death ray.

        // Before a shot each beam of the row starts at the mount point, unbounced, with its
        // reflection dark.
        private void readyLaserBeams(int row, int spread, Vector2 from)
        {
            for (int j = 0; j < spread; j++)
            {
                laser[row, j].bounced = false;
                laserReflect[row, j].alive = false;
                laserReflect[row, j].animate = AnimType.Blink;
                laserReflect[row, j].scale.Y = .2f;
                // The reflect flash alternates width each shot: 0.1 → 40.1, then past 50
                // back to 0.1.
                laserReflect[row, j].scale.X += 40;
                if (laserReflect[row, j].scale.X > 50)
                    laserReflect[row, j].scale.X = .1f;
                laser[row, j].location = from;
            }
        }

        private void fireLaser(int row, int segment, SpriteObject beam, bool aimByStick, bool reflected)
        {
            // Rows 0-3 are the players' beams. Rows 8 and up belong to computer row - 8, and its
            // beams hurt players only.
            SpriteObject shooter;
            int level, spread, p;
            if (row < 8)
            {
                shooter = player[row];
                level = laserWeaponLevel[row];
                spread = laserSpread[row];
            }
            else
            {
                shooter = playerAI[row - 8];
                level = AIlaserWeaponLevel[row - 8];
                spread = AIlaserSpread[row - 8];
            }
            // The caller puts the beam at the mount point. A reflection already starts on the
            // planet, turned along the bounce, and keeps the flash length the caller gave it.
            if (!reflected)
            {
                // A player aims with the right stick; a computer sets laserRotation itself. A
                // dark beam lit by the stick starts a new burst, which may sound again.
                if (aimByStick)
                {
                    shooter.laserRotation = TurnToFace(Vector2.Zero, new Vector2(currentGamePadState[row].ThumbSticks.Right.X, -currentGamePadState[row].ThumbSticks.Right.Y), 0.0f, 10.0f);
                    if (!beam.alive)
                        laserSounded = false;
                }
                // The segments fan out around the aim, laserAngle apart.
                beam.rotation = shooter.laserRotation + (segment - (spread - 1) / 2.0f) * laserAngle;
                beam.scale.X = screenSize.Length();
            }
            beam.alive = true;
            beam.ray = new Ray(new Vector3(beam.location, 0), new Vector3((float)Math.Cos(beam.rotation), (float)Math.Sin(beam.rotation), 0));
            // The beam's length (scale.X of the 1 pixel sprite) is cut at the nearest thing on
            // its way. Its own ship is passed unless the beam comes back off the planet.
            SpriteObject hit = null;
            Inventory hitInventory = null;
            rayDist = beam.ray.Intersects(planet.boundingSphere);
            if (!reflected && rayDist < beam.scale.X)
            {
                beam.scale.X = rayDist.Value;
                hit = planet;
            }
            rayDist1 = beam.ray.Intersects(moon.boundingSphere);
            if (rayDist1 < beam.scale.X)
            {
                beam.scale.X = rayDist1.Value;
                hit = moon;
            }
            for (p = 0; p < 4; p++)
            {
                rayDist2 = beam.ray.Intersects(player[p].boundingSphere);
                if (player[p].alive && (p != row || reflected) && rayDist2 < beam.scale.X)
                {
                    beam.scale.X = rayDist2.Value;
                    hit = player[p];
                    hitInventory = playerInventory[p];
                }
            }
            if (row < 8)
            {
                for (p = 0; p < maxAI; p++)
                {
                    rayDist3 = beam.ray.Intersects(playerAI[p].boundingSphere);
                    if (playerAI[p].alive && rayDist3 < beam.scale.X)
                    {
                        beam.scale.X = rayDist3.Value;
                        hit = playerAI[p];
                        hitInventory = playerAIInventory[p];
                    }
                }
            }
            if (hit == planet)
            {
                // The beam bounces off the planet's surface, mirrored about its normal there.
                beam.bounced = true;
                Vector2 beamDir = new Vector2(beam.ray.Direction.X, beam.ray.Direction.Y);
                laserReflect[row, segment].location = beam.location + beamDir * beam.scale.X;
                normal = Vector2.Normalize(laserReflect[row, segment].location - new Vector2(planet.boundingSphere.Center.X, planet.boundingSphere.Center.Y));
                laserReflect[row, segment].rotation = TurnToFace(Vector2.Zero, Vector2.Reflect(beamDir, normal), 0.0f, 10.0f);
                fireLaser(row, segment, laserReflect[row, segment], false, true);
            }
            else if (hitInventory != null)
            {
                // A ship or computer in the beam loses battery every frame it stays there.
                hitInventory.energy -= damageLaser[level - 1];
                if (!laserSounded)
                {
                    Cue sound;
                    sound = soundBank.GetCue("hit_laser_beam");
                    sound.Play();
                    laserSounded = true;
                }
            }
        }

        private void shutDownDR(int p)
        {
            // The ray goes dark: its zones let go of what they hold and close.
            disruptDeathRay(p);
            for (int k = 0; k < maxDRZone; k++)
                drZone[p, k].turnOff();
            deathRayOn[p] = false;
        }

        private void disruptDeathRay(int p)
        {
            // Each zone of the player lets go of what it holds; enemy (and objectNumber for a
            // part) say which one.
            for (int k = 0; k < maxDRZone; k++)
            {
                switch (drZone[p, k].capturedObject)
                {
                    case objectType.Ship:
                        drZone[p, k].release(player[drZone[p, k].enemy]);
                        break;
                    case objectType.AI:
                        drZone[p, k].release(playerAI[drZone[p, k].enemy]);
                        break;
                    case objectType.Moon:
                        drZone[p, k].release(moon);
                        break;
                    case objectType.Alien:
                        drZone[p, k].release(playerAlien[drZone[p, k].enemy]);
                        break;
                    case objectType.Pet:
                        drZone[p, k].release(playerPet[drZone[p, k].enemy]);
                        break;
                    case objectType.Part:
                        drZone[p, k].release(ordinance[drZone[p, k].enemy, drZone[p, k].objectNumber]);
                        break;
                }
            }
        }

        private void checkForDeathRay(int p)
        {
            // A hit knocks a lit ray out of the player's hands: it goes dark and, as for a captured
            // ship, the player falls back to torpedoes.
            if ((player[p].weaponType == WeaponType.DeathRay) && deathRayOn[p])
            {
                shutDownDR(p);
                player[p].weaponType = WeaponType.PhotonTorpedo;
                weapon[p].alive = false;
            }
        }

        private void uncaptureOrd(int row, int slot)
        {
            // A shot or part that ends while a zone holds it leaves that zone empty.
            if (ordinance[row, slot].captured)
                drZone[ordinance[row, slot].enemy, ordinance[row, slot].capturedByZone].release(ordinance[row, slot]);
        }
    }
}
