using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Saucers
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // The computer opponents' behaviours.

        private void actAI(AIPersonality.BehaviorType behavior, int ai, int p)
        {
            // Computer ai fires from ordinance and laser row 8 + ai.
            int i = 8 + ai;
            int j, k;
            float defaultSpeed = 8.0f;
            // A stunned saucer, like an escort just split from its boss, holds fire until
            // timeToRecoverA has run out.
            if ((behavior == AIPersonality.BehaviorType.wait) || (playerAI[ai].timeToRecoverA > 0))
                return;
            playerAIpersonality[ai].engage(p);
            mountingPoint.X = playerAISpecs[ai].X;
            mountingPoint.Y = playerAISpecs[ai].Y;
            mountingPoint = (mountingPoint - playerAI[ai].center) * playerAI[ai].scale;
            mountingPoint = RotateVector2(mountingPoint, playerAI[ai].rotation, Vector2.Zero);
            // Shots leave the mount point toward the player, off by up to half of
            // aimingVariability radians either way.
            float aim = TurnToFace(playerAI[ai].location + mountingPoint, player[p].location, 0.0f, 10.0f) +
                (float)(random.NextDouble() - 0.5) * playerAI[ai].aimingVariability;
            ordinanceDir[i] = new Vector2((float)Math.Cos(aim), (float)Math.Sin(aim));
            // A saucer with a weapon of its own fires it, with its speed, damage and sound, in
            // place of the photon torpedo and the plain missile.
            bool unique = (playerAI[ai].uniqueWeaponSprite != null);
            Cue sound;

            if (behavior == AIPersonality.BehaviorType.fireLaser)
            {
                // The beams take a new target loosely, laserAccy off, and close in by
                // 1/laserAccyDiv of the miss every frame they stay on it.
                if (playerAIpersonality[ai].lasersTracking != p)
                {
                    playerAIpersonality[ai].lasersTracking = p;
                    playerAI[ai].laserAccy = playerAIpersonality[ai].laserAccy;
                }
                playerAIpersonality[ai].laserCoolCount = 150;
                playerAI[ai].laserAccy -= playerAI[ai].laserAccy / playerAIpersonality[ai].laserAccyDiv;
                playerAI[ai].laserTargetLoc = player[p].location + playerAI[ai].laserAccy *
                    new Vector2((float)random.NextDouble() - 0.5f, (float)random.NextDouble() - 0.5f);
                playerAI[ai].laserRotation = TurnToFace(playerAI[ai].location + mountingPoint, playerAI[ai].laserTargetLoc, 0.0f, 10.0f);
                playerAI[ai].aimingVector = new Vector2((float)Math.Cos(playerAI[ai].laserRotation), (float)Math.Sin(playerAI[ai].laserRotation));
                readyLaserBeams(i, AIlaserSpread[ai], playerAI[ai].location + mountingPoint);
                for (j = 0; j < AIlaserSpread[ai]; j++)
                {
                    fireLaser(i, j, laser[i, j], false, false);
                }
            }
            if (((behavior == AIPersonality.BehaviorType.fireTorps) || (behavior == AIPersonality.BehaviorType.comboMissiles))
                && (playerAI[ai].recycleTorps <= 0))
            {
                // A burst of AItorpWeaponLevel torpedoes 5 frames apart, then torpRecycle frames
                // of rest.
                playerAI[ai].shotsFired++;
                if (playerAI[ai].shotsFired <= AItorpWeaponLevel[ai])
                    playerAI[ai].recycleTorps = 5;
                else
                {
                    playerAI[ai].recycleTorps = playerAI[ai].torpRecycle;
                    playerAI[ai].shotsFired = 1;
                }
                for (j = 0; j < 50; j++)
                {
                    if (!ordinance[i, j].alive)
                    {
                        launchAIShot(i, j, ai, WeaponType.PhotonTorpedo, unique ? playerAI[ai].uniqueWeaponSprite : photonAmmoImage,
                            playerAI[ai].location + mountingPoint,
                            ordinanceDir[i] * (unique ? playerAI[ai].uniqueVelocity : defaultSpeed) + playerAI[ai].velocity / 2f, aim,
                            unique ? playerAI[ai].uniqueDamage : 5.5f - (AItorpWeaponLevel[ai] * .5f), 250);
                        sound = soundBank.GetCue(unique ? playerAI[ai].uniqueSound : "fire_photon_torpedo_01");
                        sound.Play();
                        break;
                    }
                }
            }
            if (((behavior == AIPersonality.BehaviorType.fireBombs) || (behavior == AIPersonality.BehaviorType.comboPhaseMissiles))
                && (playerAI[ai].recycleBombs <= 0))
            {
                // A volley of AIbombWeaponLevel phase bombs, fanned by (k - 2) * 0.05 radians as
                // a player's are.
                playerAI[ai].recycleBombs = playerAI[ai].bombRecycle;
                for (j = 0, k = 0; (j < 50) && (k < AIbombWeaponLevel[ai]); j++)
                {
                    if (!ordinance[i, j].alive)
                    {
                        // A bomb keeps the slot's rotation and spins.
                        launchAIShot(i, j, ai, WeaponType.PhaseBomb, phaseAmmoImage, playerAI[ai].location + mountingPoint,
                            new Vector2((float)Math.Cos(aim + (k - 2.0f) * 0.05f), (float)Math.Sin(aim + (k - 2.0f) * 0.05f)) * defaultSpeed + playerAI[ai].velocity / 3f,
                            ordinance[i, j].rotation, 0.0f, 250);
                        ordinance[i, j].animRotation = 0.25f;
                        k++;
                    }
                }
                sound = soundBank.GetCue("fire_phase_cannon_01");
                sound.Play();
            }
            if (((behavior == AIPersonality.BehaviorType.fireMissiles) || (behavior == AIPersonality.BehaviorType.comboMissiles) ||
                (behavior == AIPersonality.BehaviorType.comboPhaseMissiles)) && (playerAI[ai].recycleMissiles <= 0))
            {
                playerAI[ai].recycleMissiles = playerAI[ai].shooterRecycle;
                for (j = 0; j < 50; j++)
                {
                    if (!ordinance[i, j].alive)
                    {
                        // A plain missile is pulled toward its enemy at weight 60 for 250 frames.
                        // A unique one flies uniqueMissileLife frames at uniqueWeight, which an
                        // AccelMissile tightens as it flies.
                        WeaponType missile = WeaponType.Missile;
                        float life = 250;
                        if (playerAI[ai].uniqueWeaponMissile)
                        {
                            missile = playerAI[ai].uniqueAccel ? WeaponType.AccelMissile : WeaponType.UniqueMissile;
                            life = playerAI[ai].uniqueMissileLife;
                        }
                        launchAIShot(i, j, ai, missile, unique ? playerAI[ai].uniqueWeaponSprite : missile1, playerAI[ai].location + mountingPoint,
                            ordinanceDir[i] * (unique ? playerAI[ai].uniqueVelocity : defaultSpeed), aim,
                            unique ? playerAI[ai].uniqueDamage : damageMissile, life);
                        ordinance[i, j].uniqueWeight = playerAI[ai].uniqueMissileGravityWeight;
                        ordinance[i, j].enemy = p;
                        // Shots of a shooter (slots 8 and 16) fire torpedoes of their own.
                        ordinance[i, j].shootingOrdinance = playerAI[ai].shootingOrdinance;
                        ordinance[i, j].shootingFather = playerAI[ai].shootingFather;
                        sound = soundBank.GetCue(unique ? playerAI[ai].uniqueSound : "fire_photon_torpedo_01");
                        sound.Play();
                        break;
                    }
                }
            }
        }

        private void fireAItorps(SpriteObject shooter, SpriteObject target)
        {
            int i = 8 + shooter.owner;
            AISpriteObject father = playerAI[shooter.shootingFather];
            // mass counts the shot's life down a frame at a time, so this fires every
            // shooterRecycle frames of it.
            if ((int)shooter.mass % father.shooterRecycle != 0)
                return;
            for (int j = 0; j < 50; j++)
            {
                if (!ordinance[i, j].alive)
                {
                    float aim = TurnToFace(shooter.location, target.location, 0.0f, 10.0f) +
                        (float)(random.NextDouble() - 0.5) * father.aimingVariability;
                    launchAIShot(i, j, shooter.owner, WeaponType.PhotonTorpedo, photonAmmoImage, shooter.location,
                        new Vector2((float)Math.Cos(aim), (float)Math.Sin(aim)) * 8.0f, aim, 5.5f - (AItorpWeaponLevel[shooter.owner] * .5f), 250);
                    Cue sound;
                    sound = soundBank.GetCue("fire_photon_torpedo_01");
                    sound.Play();
                    break;
                }
            }
        }

        /// <summary>
        /// Shot j of row i, fired by computer owner: a half-size shot of that art doing damage
        /// (tempVelocity.X) to what it hits, for life frames (mass).
        /// </summary>
        private void launchAIShot(int i, int j, int owner, WeaponType type, Texture2D sprite, Vector2 location, Vector2 velocity,
            float rotation, float damage, float life)
        {
            ordinance[i, j].weaponType = type;
            ordinance[i, j].sprite = sprite;
            ordinance[i, j].mass = life;
            ordinance[i, j].alive = true;
            ordinance[i, j].owner = owner;
            ordinance[i, j].location = location;
            ordinance[i, j].velocity = velocity;
            ordinance[i, j].rotation = rotation;
            ordinance[i, j].animRotation = 0;
            ordinance[i, j].tempVelocity = new Vector2(damage, 0.0f);
            ordinance[i, j].scale = Vector2.One * .5f;
            ordinance[i, j].reCenter();
            ordinance[i, j].setBoundingSphere();
        }

        private void releaseAIifCaptured(int ai)
        {
            // A saucer held by a death-ray zone is let go when it collides.
            if (playerAI[ai].captured)
                drZone[playerAI[ai].enemy, playerAI[ai].capturedByZone].release(playerAI[ai]);
        }

        private void constrainAIToScreen(AISpriteObject ai)
        {
            // At the screen edge a saucer gets the players' fixed bounce speed back inward.
            constrainToScreen(ai);
        }

        private void setAIHudIcon_battery(int ai, ref Vector2 mountingPoint, ref Vector2 hudStart)
        {
            // hudStart is a point of the HUD image, so it is placed from the HUD's pivot at the
            // HUD's scale.
            AI_hudBattery[ai].alive = true;
            AI_hudBattery[ai].location = AIhud[ai].location + (hudStart - AIhud[ai].center) * AIhud[ai].scale;
        }

        private void activateSheild(SpriteObject ship, int index, Vector2 from, Color color, bool isAI)
        {
            // A computer's flash is entry index + 4. It faces what hit the ship and blinks for 25
            // frames.
            if (isAI)
                index += 4;
            shieldHit[index].rotation = TurnToFace(ship.location, from, shieldHit[index].rotation, 100.0f) + MathHelper.PiOver2;
            shieldHit[index].alive = true;
            shieldHit[index].mass = 25;
            shieldHit[index].color = color;
            shieldHit[index].animate = AnimType.Blink;
        }
    }
}
