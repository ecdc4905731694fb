/*
 * Advances a round by one update. Gamepad input becomes thrust, computer saucers are steered and
 * moved, and shots and parts age and home. Stun, immunity and capture timers count down, HUD
 * pop-ups and weapon fire are handled, and then saucers, shots, planet, moon and death-ray zones
 * are tested against each other. State sits in parallel arrays indexed by player slot 0-3,
 * computer slot and ordinance row: rows 0-3 are player shots, 4-7 each player's parts, and 8 up
 * computer shots. Velocities change before positions are added, and collisions run after movement.
 * The update ends by scoring eliminations and handing off to advanceRound or restartGame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Saucers
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs one update of an active round. gametime is not read here; it is only handed on to
        /// advanceRound when the round ends, is skipped or is retried.
        /// </summary>
        private void PlayingGameUpdate(GameTime gametime)
        {
            // While the Guide overlay is up the method returns at once, so no input, timer,
            // physics or collision work happens and the round stays frozen until it closes.
            if (Guide.IsVisible) //the player is in the Xbox dashboard
            {
                return;
            }
            else //not in the dashboard, so we could be signed in, signed out, or even unplugged from the console
            {
                // These counters are shared by every loop below, and each loop sets its own start
                // value. j, p and i2 are also reused as temporaries; for example, j holds a
                // captor's index when a capture is released. A value left in one loop must not be
                // relied on in the next.
                int i;
                int j;
                int p, p2, pp, k3, i2, j2;
                // Left-stick pass for all four slots. A captured saucer gets no push at all,
                // because the death-ray zone holding it sets its position directly on each update.
                for (j = 0; j < 4; j++)
                {
                    if (!player[j].captured)
                    {
                        // Thrust needs energy above zero and no stun. Velocity is added to, not
                        // replaced, so a held stick keeps accelerating the saucer: with a thrust
                        // of 0.1 and the stick fully right, X velocity rises by 0.1 every update
                        // until a bounce or collision resets it. The Y term is negated because the
                        // stick reports up as positive while screen Y grows downward.
                        if ((playerInventory[j].energy > 0.0f) && !player[j].stunned)
                        {
                            player[j].velocity.X += thrust * GamePad.GetState(playerIndex[j]).ThumbSticks.Left.X;
                            player[j].velocity.Y += thrust * -GamePad.GetState(playerIndex[j]).ThumbSticks.Left.Y;
                            // pilotDir keeps only this update's push, not the accumulated
                            // velocity.
                            player[j].pilotDir = new Vector2(thrust * GamePad.GetState(playerIndex[j]).ThumbSticks.Left.X, thrust * -GamePad.GetState(playerIndex[j]).ThumbSticks.Left.Y);
                        }
                        // Once a player has lost a saucer, the alien spawned at the elimination
                        // step below is flown by the same stick with a fixed 0.025 per unit of
                        // deflection.
                        if (player[j].playing && playerAlien[j].alive)
                        {
                            playerAlien[j].velocity.X += 0.025f * GamePad.GetState(playerIndex[j]).ThumbSticks.Left.X;
                            playerAlien[j].velocity.Y += 0.025f * -GamePad.GetState(playerIndex[j]).ThumbSticks.Left.Y;
                            playerAlien[j].pilotDir = new Vector2(0.025f * GamePad.GetState(playerIndex[j]).ThumbSticks.Left.X, 0.025f * -GamePad.GetState(playerIndex[j]).ThumbSticks.Left.Y);
                        }
                    }
                }
                // Round banner, shown once per round. On the first update with the screen timer
                // idle, it starts a 5-second countdown, pulses roundSign near the top, and loads
                // the current round and the total round count into digits[4,0] and digits[4,1]
                // from num. roundNumber and numberRounds must therefore both be valid indices into
                // num.
                if ((!screenTimer.Running) && (!screenTimer.Expired) && !showedRounds)
                {
                    screenTimer.SecondsUntilExpire = 5;
                    screenTimer.Start();
                    roundSign.scale = Vector2.One;
                    // Centred horizontally and one eighth of the way down: a 1280 by 720 viewport
                    // puts the banner at (640, 90).
                    roundSign.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 8);
                    roundSign.alive = true;
                    roundSign.animate = AnimType.Pulse;
                    digits[4, 0].sprite = num[roundNumber].sprite;
                    digits[4, 0].reCenter(1f);
                    digits[4, 0].alive = true;
                    digits[4, 1].sprite = num[numberRounds].sprite;
                    digits[4, 1].reCenter(1f);
                    digits[4, 1].alive = true;
                }
                else if (screenTimer.Expired && !showedRounds)
                {
                    digits[4, 0].alive = false;
                    digits[4, 1].alive = false;
                    roundSign.alive = false;
                    screenTimer.Stop();
                    screenTimer.Reset();
                    showedRounds = true;
                }
                // Trial games from round 5 onward get one 30-second countdown. The timer is not
                // reset here, so once it has expired every later update in this state switches
                // gameState to PurchaseGame.
                if (Guide.IsTrialMode && (roundNumber >= 5))
                {
                    // update the timer
                    if (!purchaseTimer.Running && !
                       purchaseTimer.Expired)
                    {
                        purchaseTimer.SecondsUntilExpire = 30;
                        purchaseTimer.Start();
                    }

                    if (purchaseTimer.Expired)
                    {
                        // the timer ran out
                        // so teleport to the purchase screen
                        gameState = GameState.PurchaseGame;
                    }
                }
                // The digits are placed every update, shown or not, so they ride along with the
                // banner's pulse. Their X offsets from the banner centre grow by (1 +
                // animScale.X): with a centre X of 160 and an animScale.X of 0.1, the first digit
                // sits (192 - 160) * 1.1 = 35.2 right of the banner location.
                digits[4, 0].location = new Vector2(roundSign.location.X + (192 - roundSign.center.X) * (1 + roundSign.animScale.X),
                    roundSign.location.Y + (32 - roundSign.center.Y));
                digits[4, 1].location = new Vector2(roundSign.location.X + (244 - roundSign.center.X) * (1 + roundSign.animScale.X),
                    roundSign.location.Y + (39 - roundSign.center.Y));
                // Computer saucers: steering forces are summed into velocity, the total is clamped
                // to the personality's speed and update() is called, and then energy decides
                // whether the saucer is destroyed.
                int n;
                for (n = 0; n < maxAI; n++)
                {
                    // A stunned saucer skips pursuit, obstacle avoidance and the soft separation.
                    // The hard separation, planet pull, clamp and update below still run.
                    if (!playerAI[n].stunned)
                    {
                        // Only enemy values 0-3 name a player to chase. 99 is used below as a
                        // cleared value, so such saucers drift under the other forces alone. Slot
                        // 3 is pulled straight at its target with addGravity, while every other
                        // slot uses steeringFollow.
                        if (playerAI[n].enemy < 4)
                        {
                            if (n == 3)
                            {
                                playerAI[n].addGravity(player[playerAI[n].enemy]);
                            }
                            else
                            {
                                // arrivalRange comes from the personality and is raised further
                                // down as the saucer runs low on energy.
                                playerAI[n].steeringFollow(player[playerAI[n].enemy], 50, playerAIpersonality[n].arrivalRange);
                            }
                        }
                        // Inside hover height the planet is avoided at strength 15. In the 20-unit
                        // band above it, the strength is 30 instead.
                        if ((int)Vector2.Distance(playerAI[n].location, planet.location) < planet.boundingSphere.Radius + playerAI[n].hoverHeight)
                            playerAI[n].steeringAvoid(planet, 15);
                        else if ((int)Vector2.Distance(playerAI[n].location, planet.location) < planet.boundingSphere.Radius + playerAI[n].hoverHeight + 20)
                            playerAI[n].steeringAvoid(planet, 30);

                        // The moon is avoided within 150 units of its edge, twice as strongly when
                        // it is free as when a death ray holds it.
                        if (moon.captured)
                        {
                            if ((int)Vector2.Distance(playerAI[n].location, moon.location) < moon.boundingSphere.Radius + 150)
                                playerAI[n].steeringAvoid(moon, 1);
                        }
                        else
                        {
                            if ((int)Vector2.Distance(playerAI[n].location, moon.location) < moon.boundingSphere.Radius + 150)
                                playerAI[n].steeringAvoid(moon, 2);
                        }

                        // Soft separation keeps living saucers spread out over a 400-unit range
                        // with a weak 0.02 weight.
                        for (i = 0; i < maxAI; i++)
                        {
                            if ((i != n) && playerAI[i].alive)
                                playerAI[n].steeringSeparation(playerAI[i], 400, 0.02f);
                        }
                    }
                    // Hard separation runs even while stunned, with a range set by the saucer's
                    // own size: a radius of 30 gives 30 * 2 + 20 = 80 units at weight 8.
                    for (i = 0; i < maxAI; i++)
                    {
                        if ((i != n) && playerAI[i].alive)
                            playerAI[n].steeringSeparation(playerAI[i], (int)playerAI[n].boundingSphere.Radius * 2 + 20, 8.0f);
                    }

                    // Planet gravity at weight 60 is added to every slot on each update, stunned
                    // or not.
                    playerAI[n].addGravity(planet, 60);

                    // The speed cap is chosen before the clamp. An engaged personality may use
                    // maxSpeed and others stdSpeed; the cool-down logic further down calls
                    // disengage to drop back.
                    if (playerAIpersonality[n].engaged)
                        playerAIpersonality[n].currentSpeed = playerAIpersonality[n].maxSpeed;
                    else
                        playerAIpersonality[n].currentSpeed = playerAIpersonality[n].stdSpeed;
                    // The clamp must follow every force added above so that it caps the summed
                    // velocity; update() then works on the clamped value.
                    playerAI[n].steeringClamp(playerAIpersonality[n].currentSpeed);
                    playerAI[n].update();

                    // With energy below one full battery cell, arrivalRange rises by one per
                    // update up to a ceiling of 6, e.g. 4, 5, 6, 6. Slot 12 is left out; it is the
                    // slot that drains a player outright on contact further down.
                    if ((playerAIInventory[n].energyLevel < 1) && (playerAI[n].alive) && (n != 12))
                    {
                        playerAIpersonality[n].arrivalRange++;

                        if (playerAIpersonality[n].arrivalRange > 6)
                            playerAIpersonality[n].arrivalRange = 6;
                    }

                    // Damage dealt in the collision passes later in an update is acted on here in
                    // the next one. alive is cleared first, so scoring runs only once. Every
                    // living player then scores 1 for a baby, 3 for a boss and 2 otherwise, so two
                    // living players who finish a boss gain 3 each.
                    if ((playerAIInventory[n].energy <= 0) && playerAI[n].alive)
                    {

                        playerAI[n].alive = false;
                        for (i = 0; i < 4; i++)
                        {
                            if (player[i].alive)
                            {
                                if (playerAI[n].baby)
                                    playerInventory[i].points++;
                                else if (playerAI[n].boss)
                                    playerInventory[i].points += 3;
                                else
                                    playerInventory[i].points += 2;
                            }
                        }
                        // AIwon is cleared whenever a saucer is destroyed; it is recomputed from
                        // the survivors at the end of the update.
                        AIwon = false;
                        explodeSaucer(3, playerAI[n]);
                        if (playerAI[n].boss)
                        {
                            // Each boss splits into three saucers in a block of slots chosen by
                            // its index. Integer division gives n = 4 → 25 and n = 9 → 28.
                            int b = (n + 1) / 5 * 3 + 22;
                            int l;
                            // The three spawns take slots b, b+1 and b+2. The offset cos((b - i) *
                            // pi/2) * 5 is applied to both axes. Slot b lands 5 units right of and
                            // below the boss, slot b+1 gets a cosine of about 0 and lands on it,
                            // and slot b+2 gets -1 and lands 5 units left of and above it.
                            for (i = b, l = b + 3; i < l; i++)
                            {
                                playerAI[i].alive = true;
                                // Spawns inherit the boss's velocity, so the split carries on
                                // along the boss's path.
                                playerAI[i].velocity = playerAI[n].velocity;
                                playerAI[i].location.X = playerAI[n].location.X + (float)(Math.Cos((b - i) * MathHelper.PiOver2) * 5);
                                playerAI[i].location.Y = playerAI[n].location.Y + (float)(Math.Cos((b - i) * MathHelper.PiOver2) * 5);
                                // Seven cells minus one keeps the integer battery level at 6 at
                                // full charge. With a batteryLevelSize of 10, energy is 69 and 69
                                // / 10 truncates to 6, matching the energyLevel and
                                // lastEnergyLevel set next, so no HUD change is detected.
                                playerAIInventory[i].energy = playerAI[i].batteryLevelSize * 7 - 1;
                                playerAIInventory[i].energyLevel = 6;
                                playerAIInventory[i].lastEnergyLevel = 6;
                                // Spawns get 25 frames of immunity and a stun, so they
                                // cannot be hit or act the moment they appear.
                                playerAI[i].immune = 25;
                                playerAI[i].timeToRecoverA = stunTime;
                                playerAI[i].timeToRecoverB = 5;
                            }
                        }
                    }
                }

                // Player movement. Forces are applied first, then the black-hole shrink, then the
                // position step, so the move uses this update's velocity.
                int k;
                for (j = 0; j < 4; j++)
                {

                    // The planet's pull is skipped only when black-hole mode is on and this player
                    // is inside it.
                    if (blackHole == false || player[j].inBlackHole == false)
                        player[j].addGravity(planet);
                    // A free moon is pulled toward the planet at weight 1750 and stepped by its
                    // velocity. Once captured it gets no pull or step here and is positioned by
                    // the holding zone.
                    if (moon.alive && !moon.captured)
                    {
                        moon.addGravity(planet, 1750);
                        moon.location += moon.velocity;
                    }
                    // The moon's pull applies to every player, whether or not the saucer is
                    // captured.
                    player[j].addGravity(moon);
                    // In black-hole mode, scale drops linearly inside 200 units of the planet
                    // centre. At 100 units a saucer is 0.325 * 100 / 200 = 0.1625, and at or
                    // beyond 200 it keeps the normal 0.325. Parts, the pet and the alien follow
                    // the same rule with full sizes of 0.5, 0.85 and 0.85.
                    if (blackHole == true)
                    {
                        Vector2 dist = player[j].location - planet.location;
                        float size = 200;
                        if (dist.Length() < size)
                        {
                            player[j].scale = Vector2.One * (dist.Length() / size) * .325f;
                        }
                        else player[j].scale = Vector2.One * .325f;
                        // Only the first 12 slots of the player's part row (row j + 4) are
                        // rescaled. Dead slots are reset to full size so they reappear at normal
                        // scale.
                        for (j2 = 0; j2 < 12; j2++)
                        {
                            if (ordinance[j + 4, j2].alive)
                            {
                                dist = ordinance[j + 4, j2].location - planet.location;
                                ordinance[j + 4, j2].scale.X = (float)Math.Min(dist.Length() / size * .5f, .5);
                                ordinance[j + 4, j2].scale.Y = (float)Math.Min(dist.Length() / size * .5f, .5);
                            }
                            else ordinance[j + 4, j2].scale = Vector2.One * .5f;
                        }
                        if (playerPet[j].alive)
                        {
                            dist = playerPet[j].location - planet.location;
                            playerPet[j].scale.X = Math.Min(dist.Length() / size * .85f, .85f);
                            playerPet[j].scale.Y = Math.Min(dist.Length() / size * .85f, .85f);
                        }
                        else playerPet[j].scale = Vector2.One * .85f;
                        if (playerAlien[j].alive)
                        {
                            dist = playerAlien[j].location - planet.location;
                            playerAlien[j].scale.X = Math.Min(dist.Length() / size * .85f, .85f);
                            playerAlien[j].scale.Y = Math.Min(dist.Length() / size * .85f, .85f);
                        }
                        else playerAlien[j].scale = Vector2.One * .85f;
                    }
                    // Position step for the saucer. Edge bounces and collisions later in this
                    // update change velocity for the next step.
                    player[j].location += player[j].velocity;
                    if (playerAlien[j].alive)
                    {
                        // A captured alien or pet does not move by its own velocity; the holding
                        // zone sets its location.
                        if (!playerAlien[j].captured)
                            playerAlien[j].location += playerAlien[j].velocity;
                        constrainToScreen(playerAlien[j]);
                        playerAlien[j].rotation += playerAlien[j].animRotation;
                        playerAlien[j].setBoundingSphere();

                        // The bubble sits 1.5 radii above the alien, e.g. 30 units above for a
                        // radius of 20. It is placed after setBoundingSphere so the radius matches
                        // the alien's current scale.
                        playerAlienBubble[j].location.X = playerAlien[j].location.X;
                        playerAlienBubble[j].location.Y = playerAlien[j].location.Y - playerAlien[j].boundingSphere.Radius * 1.5f;
                        playerAlienBubble[j].animateObject();
                    }
                    // Message timers are laid out by slot: j + 4 drives the alien bubble and j + 8
                    // the pet bubble. On expiry the timer is stopped and reset, and the bubble
                    // starts shrinking. The alien check runs even when the alien is gone; the pet
                    // check runs only while the pet lives.
                    if (playerMessageTimer[j + 4].Expired) { playerMessageTimer[j + 4].Stop(); playerMessageTimer[j + 4].Reset(); playerAlienBubble[j].animate = AnimType.Shrink; }
                    if (playerPet[j].alive)
                    {
                        if (!playerPet[j].captured)
                            playerPet[j].location += playerPet[j].velocity;
                        playerPet[j].rotation += playerPet[j].animRotation;
                        playerPet[j].setBoundingSphere();

                        playerPetBubble[j].location.X = playerPet[j].location.X;
                        playerPetBubble[j].location.Y = playerPet[j].location.Y - playerPet[j].boundingSphere.Radius * 1.5f;
                        playerPetBubble[j].animateObject();
                        if (playerMessageTimer[j + 8].Expired) { playerMessageTimer[j + 8].Stop(); playerMessageTimer[j + 8].Reset(); playerPetBubble[j].animate = AnimType.Shrink; }
                    }
                    // Zeroing after the step keeps a captured saucer from drifting off the zone
                    // position on the next update.
                    if (player[j].captured)
                        player[j].velocity = Vector2.Zero;
                    if (moon.captured)
                    {
                        moon.velocity = Vector2.Zero;
                    }
                }
                // Per-slot combat state. Row 8 + i of laser belongs to computer saucer i. Its six
                // beams and its death-ray flag are switched off on every update and only come back
                // if actAI turns them on again.
                for (i = 0; i < maxAI; i++)
                {
                    if (playerAI[i].alive)
                    {
                        if (playerAI[i].captured)
                        {
                            playerAI[i].velocity = Vector2.Zero;
                        }
                        for (j = 0; j < 6; j = j + 1)
                        {
                            laser[8 + i, j].alive = false;
                        }
                        AIdeathRayOn[i] = false;
                        // Each living player is classified into one range band, and the matching
                        // behavior runs. With several players in range, the last one tested
                        // decides currentBehavior. The close, DR, short and long bands also
                        // restart the 150-update cool-down; the full band does not.
                        for (j = 0; j < 4; j++)
                        {
                            if (player[j].alive)
                            {
                                for (k = 0; k < 4; k++)
                                {
                                    playerAI[i].updateRanges();
                                }
                                // lastBehavior is saved before the new behavior is stored, so the
                                // check further down can see a change away from fireLaser.
                                playerAIpersonality[i].lastBehavior = playerAIpersonality[i].currentBehavior;

                                if (playerAI[i].testRanges(player[j]) == (int)AIPersonality.BehaviorType.close)
                                {
                                    actAI(playerAIpersonality[i].closeBehavior, i, j);
                                    playerAIpersonality[i].coolDownCount = 150; playerAIpersonality[i].currentBehavior = playerAIpersonality[i].closeBehavior; }
                                else if (playerAI[i].testRanges(player[j]) == (int)AIPersonality.BehaviorType.DR)
                                { actAI(playerAIpersonality[i].DRBehavior, i, j);
                                    playerAIpersonality[i].coolDownCount = 150; playerAIpersonality[i].currentBehavior = playerAIpersonality[i].DRBehavior; }
                                else if (playerAI[i].testRanges(player[j]) == (int)AIPersonality.BehaviorType.shortRange)
                                { actAI(playerAIpersonality[i].shortBehavior, i, j);
                                    playerAIpersonality[i].coolDownCount = 150; playerAIpersonality[i].currentBehavior = playerAIpersonality[i].shortBehavior; }
                                else if (playerAI[i].testRanges(player[j]) == (int)AIPersonality.BehaviorType.longRange)
                                { actAI(playerAIpersonality[i].longBehavior, i, j);
                                    playerAIpersonality[i].coolDownCount = 150; playerAIpersonality[i].currentBehavior = playerAIpersonality[i].longBehavior; }
                                else if (playerAI[i].testRanges(player[j]) == (int)AIPersonality.BehaviorType.full)
                                {
                                    actAI(playerAIpersonality[i].fullBehavior, i, j);
                                    playerAIpersonality[i].currentBehavior = playerAIpersonality[i].fullBehavior;
                                }
                            }
                        }
                        // The cool-down drops by one each update. About 150 updates after the last
                        // banded reaction it reaches zero. From then on it is held at 0, and
                        // disengage is called on every update until a player is inside a band
                        // again.
                        playerAIpersonality[i].coolDownCount--;
                        if (playerAIpersonality[i].coolDownCount <= 0)
                        {
                            playerAIpersonality[i].coolDownCount = 0;
                            playerAIpersonality[i].disengage();
                        }
                        // When the laser cool-down runs out it is held at 0 and lasersTracking is
                        // set to 99.
                        playerAIpersonality[i].laserCoolCount--;
                        if (playerAIpersonality[i].laserCoolCount <= 0)
                        {
                            playerAIpersonality[i].laserCoolCount = 0;
                            playerAIpersonality[i].lasersTracking = 99;
                        }
                    }
                    // Reload timers count down for every slot, living or not, and stop at 0.
                    playerAI[i].recycleTorps--;
                    if (playerAI[i].recycleTorps < 0)
                        playerAI[i].recycleTorps = 0;
                    playerAI[i].recycleMissiles--;
                    if (playerAI[i].recycleMissiles < 0)
                        playerAI[i].recycleMissiles = 0;
                    playerAI[i].recycleBombs--;
                    if (playerAI[i].recycleBombs < 0)
                        playerAI[i].recycleBombs = 0;
                    // Leaving the fireLaser behavior resets lenseDistance and laserAccy to 50.
                    if ((playerAIpersonality[i].lastBehavior == AIPersonality.BehaviorType.fireLaser) && (playerAIpersonality[i].currentBehavior != AIPersonality.BehaviorType.fireLaser))
                    {
                        playerAI[i].lenseDistance = 50f;
                        playerAI[i].laserAccy = 50f;

                    }
                }
                // Ordinance pass. Row index i identifies the owner and j the slot; 50 slots of
                // every row are scanned, so each row must hold at least 50.
                for (i = 0; i < maxOrds; i++)
                {
                    for (j = 0; j < 50; j++)
                    {
                        if (ordinance[i, j].alive)
                        {
                            // Missiles home: speed decays by 1% per update and a pull toward
                            // player[enemy] is added, so enemy must be 0-3. Missile uses a fixed
                            // weight of 60 and UniqueMissile its own uniqueWeight, and each is
                            // turned to face along its velocity.
                            if (ordinance[i, j].weaponType == WeaponType.Missile)
                            {
                                ordinance[i, j].velocity *= .99f;
                                ordinance[i, j].addGravity(player[ordinance[i, j].enemy], 60);
                                ordinance[i, j].rotation = TurnToFace(ordinance[i, j].location, ordinance[i, j].location + ordinance[i, j].velocity, 0.0f, 10.0f);
                            }
                            if (ordinance[i, j].weaponType == WeaponType.UniqueMissile)
                            {
                                ordinance[i, j].velocity *= .99f;
                                ordinance[i, j].addGravity(player[ordinance[i, j].enemy], ordinance[i, j].uniqueWeight);
                                ordinance[i, j].rotation = TurnToFace(ordinance[i, j].location, ordinance[i, j].location + ordinance[i, j].velocity, 0.0f, 10.0f);
                            }
                            // AccelMissile's pull weight falls by 1 each update but not below 5: a
                            // weight of 20 reaches the floor after 15 updates.
                            if (ordinance[i, j].weaponType == WeaponType.AccelMissile)
                            {
                                ordinance[i, j].velocity *= .99f;
                                ordinance[i, j].addGravity(player[ordinance[i, j].enemy], ordinance[i, j].uniqueWeight);
                                ordinance[i, j].rotation = TurnToFace(ordinance[i, j].location, ordinance[i, j].location + ordinance[i, j].velocity, 0.0f, 10.0f);
                                ordinance[i, j].uniqueWeight--;
                                if (ordinance[i, j].uniqueWeight < 5)
                                    ordinance[i, j].uniqueWeight = 5;
                            }

                            // tempVelocity carries two values for ordinance. X is the energy taken
                            // from whatever the shot hits, and Y is the per-update growth of
                            // scale: 0.02 grows the sprite by 2% each update, and 0, as set for
                            // torpedoes, keeps it constant.
                            ordinance[i, j].location += ordinance[i, j].velocity;
                            ordinance[i, j].scale *= 1 + ordinance[i, j].tempVelocity.Y;
                            ordinance[i, j].setBoundingSphere();
                            // mass counts a shot's remaining life in updates. Fired with 250, a
                            // shot flies for 242 updates. When mass reaches 7 the sprite is
                            // swapped for an explosion grown from 0.1, and at 0 the slot is freed.
                            // The swap happens only if no animation is already running.
                            ordinance[i, j].mass--;
                            if (ordinance[i, j].mass <= 7)
                            {
                                if (ordinance[i, j].animate == AnimType.None)
                                {
                                    ordinance[i, j].scale = new Vector2(.1f, .1f);
                                    ordinance[i, j].animate = AnimType.Grow;
                                    // Ordinance owned by 14 or 31-33 explodes with the saucer
                                    // explosion sprite, drawn at 0.15 for 31-33 and at 0.3
                                    // for 14.
                                    if ((ordinance[i, j].owner == 14) || (ordinance[i, j].owner == 31) || (ordinance[i, j].owner == 32) || (ordinance[i, j].owner == 33))
                                    {
                                        ordinance[i, j].sprite = saucerExplosion;
                                        if ((ordinance[i, j].owner == 31) || (ordinance[i, j].owner == 32) || (ordinance[i, j].owner == 33))
                                            ordinance[i, j].scale = new Vector2(.15f, .15f);
                                        else
                                            ordinance[i, j].scale = new Vector2(.3f, .3f);
                                    }
                                    else ordinance[i, j].sprite = missileExplosion;
                                    // reCenter is needed after the sprite swap so the new texture
                                    // is drawn around its own centre.
                                    ordinance[i, j].reCenter();
                                }
                                else ordinance[i, j].animateObject(1);
                            }
                            // Freeing a slot clears its firing state, any death-ray capture and
                            // the bounce flag, so a reused slot starts clean. Only the three
                            // missile types play a blast sound.
                            if (ordinance[i, j].mass <= 0)
                            {
                                ordinance[i, j].alive = false;
                                ordinance[i, j].shootingFather = 99;
                                ordinance[i, j].shootingOrdinance = false;
                                uncaptureOrd(i, j);
                                ordinance[i, j].bounced = false;
                                if ((ordinance[i, j].weaponType == WeaponType.Missile) || (ordinance[i, j].weaponType == WeaponType.UniqueMissile) ||
                                    (ordinance[i, j].weaponType == WeaponType.AccelMissile))
                                {
                                    Cue sound;
                                    sound = soundBank.GetCue("explode_02");
                                    sound.Play();
                                }
                            }
                            // The rest of the body still runs for a slot freed just above, but
                            // with shootingOrdinance cleared that slot no longer fires.
                            ordinance[i, j].rotation += ordinance[i, j].animRotation;
                            // A live shot flagged as shooting fires computer torpedoes at
                            // player[enemy] on each update through fireAItorps.
                            if (ordinance[i, j].shootingOrdinance)
                                fireAItorps(ordinance[i, j], player[ordinance[i, j].enemy]);
                        }
                    }
                }
                // Background spin: the planet turns by its own rate, the moon turns backward at
                // 0.005 per update unless it is earthMoon, and the collider turns at 0.05.
                planet.rotation += planet.animRotation;
                if (moon.owner != earthMoon)
                    moon.rotation -= .005f;
                collider.rotation += 0.05f;
                // shieldHit has 44 entries: 0-3 follow players and 4-43 follow computer slots
                // 0-39, so playerAI needs at least 40 entries. mass is the flash's remaining life;
                // it is set to 25 on a hit, and the flash is hidden when it reaches 0.
                for (i = 0; i < 44; i++)
                {
                    if (i < 4)
                        shieldHit[i].location = player[i].location;
                    else shieldHit[i].location = playerAI[i - 4].location;
                    shieldHit[i].mass--;

                    if (shieldHit[i].mass <= 0)
                    {
                        shieldHit[i].alive = false;
                        shieldHit[i].mass = 0;
                    }
                }
                // The previous battery level is kept before recomputing, so the HUD code further
                // down can spot a change this update. The level is energy divided by cell size,
                // truncated: 45 energy with cells of 10 gives level 4. Weapon levels are copied
                // for the same reason, and the torpedo level is never allowed below 1.
                for (j = 0; j < 4; j++)
                {
                    playerInventory[j].lastEnergyLevel = playerInventory[j].energyLevel;
                    playerInventory[j].energyLevel = (int)(playerInventory[j].energy / player[j].batteryLevelSize);
                    lastLaserWeaponLevel[j] = laserWeaponLevel[j];
                    lastBombWeaponLevel[j] = bombWeaponLevel[j];

                    if (torpWeaponLevel[j] == 0)
                        torpWeaponLevel[j] = 1;
                    lastTorpWeaponLevel[j] = torpWeaponLevel[j];
                }
                // The same level bookkeeping for computer saucers, which feeds the battery pop-up
                // further down.
                for (i = 0; i < maxAI; i++)
                {
                    playerAIInventory[i].lastEnergyLevel = playerAIInventory[i].energyLevel;
                    playerAIInventory[i].energyLevel = (int)(playerAIInventory[i].energy / playerAI[i].batteryLevelSize);
                }
                // Runs after the levels are updated, so the icons match this update's values.
                updateInventoryIcons();
                // Screen edges: past the edge margin, the velocity component is replaced by a
                // fixed bounce pointing back inward, whatever the old speed was. With a 1280-wide
                // viewport and an edge of 20, a saucer at X 1265 gets velocity.X = -bounce.
                for (j = 0; j < 4; j++)
                {
                    if (player[j].location.X > (GraphicsDevice.Viewport.Width - edge))
                        player[j].velocity.X = -bounce;
                    else if (player[j].location.X < edge)
                        player[j].velocity.X = bounce;
                    if (player[j].location.Y > (GraphicsDevice.Viewport.Height - edge))
                        player[j].velocity.Y = -bounce;
                    else if (player[j].location.Y < edge)
                        player[j].velocity.Y = bounce;
                }
                // Computer saucers are kept on screen by constrainAIToScreen, and only while
                // alive.
                for (i = 0; i < maxAI; i++)
                {
                    if (playerAI[i].alive)
                        constrainAIToScreen(playerAI[i]);
                }
                // Black-hole spin: while the saucer is inside the hole or still spinning,
                // animRotation grows by blackholeExitSpinRate each update and wraps at 2 pi. The
                // exit code below sets it back to 0 once it is small again.
                for (j = 0; j < 4; j++)
                {
                    if (player[j].inBlackHole || player[j].animRotation != 0)
                    {
                        player[j].animRotation += blackholeExitSpinRate;
                        if (player[j].animRotation >= MathHelper.TwoPi)
                        {
                            player[j].animRotation -= MathHelper.TwoPi;
                        }
                    }

                    // Every saucer is turned toward the planet with a quarter-turn offset. The
                    // turn limit of 180 is larger than any angle, so the saucer faces the planet
                    // at once.
                    player[j].rotation = -MathHelper.PiOver2 + TurnToFace(player[j].location, planet.location, player[j].rotation, 180f);
                    // The sphere radius is 195 times the scale, truncated: at the normal 0.325
                    // that is 63, and it shrinks with the black-hole scaling above.
                    player[j].setBoundingSphere((int)(195 * player[j].scale.X));

                }
                for (i = 0; i < maxAI; i++)
                {
                    playerAI[i].rotation = -MathHelper.PiOver2 + TurnToFace(playerAI[i].location, planet.location, playerAI[i].rotation, 180f);
                }
                // Planet and moon spheres are rebuilt before any collision test below.
                resetPlanetBoundingSphere(planet);
                resetMoonBoundingSphere(moon);
                int capturingZone;
                // Computer timers. timeToRecoverA is the stun countdown; when it drops below 0 the
                // stun ends, and the animation stops unless the saucer is in the black hole.
                for (i = 0; i < maxAI; i++)
                {
                    playerAI[i].timeToRecoverA--;
                    if (playerAI[i].timeToRecoverA < 0)
                    {
                        playerAI[i].timeToRecoverA = 0;
                        playerAI[i].stunned = false;
                        if (!playerAI[i].inBlackHole)
                            playerAI[i].animate = AnimType.None;
                    }
                    // timeToRecoverB is the capture timeout. A holding zone sets it to 5 on every
                    // update. If the hold lapses, the timeout runs out and the saucer is released
                    // from drZone[enemy, capturedByZone]. A grown saucer is not released this way.
                    playerAI[i].timeToRecoverB--;
                    if (playerAI[i].timeToRecoverB < 0)
                    {
                        playerAI[i].timeToRecoverB = 0;
                        if (playerAI[i].captured && !playerAI[i].grown)
                        {
                            j = playerAI[i].enemy;
                            capturingZone = playerAI[i].capturedByZone;
                            drZone[j, capturingZone].release(playerAI[i]);
                        }
                    }
                    // Immunity counts down to 0; hits and contacts test for immune <= 0.
                    playerAI[i].immune--;
                    if (playerAI[i].immune < 0)
                        playerAI[i].immune = 0;
                }
                float defaultSpeed;
                int enemy;
                int release;
                // Per-player timers, zone shuffling, HUD and weapons. defaultSpeed of 8 is the
                // launch speed for torpedoes and phase bombs and for leaving the black hole.
                for (i = 0; i < 4; i++)
                {
                    defaultSpeed = 8.0f;
                    // The pet and alien use the same capture timeout as computer saucers: once
                    // their timeout runs out without a refresh from the holding zone, they are
                    // released.
                    playerPet[i].timeToRecoverB--;
                    if (playerPet[i].timeToRecoverB < 0)
                    {
                        playerPet[i].timeToRecoverB = 0;
                        if (playerPet[i].captured)
                        {
                            j2 = playerPet[i].enemy;
                            release = playerPet[i].capturedByZone;
                            drZone[j2, release].release(playerPet[i]);
                        }
                    }
                    playerAlien[i].timeToRecoverB--;
                    if (playerAlien[i].timeToRecoverB < 0)
                    {
                        playerAlien[i].timeToRecoverB = 0;
                        if (playerAlien[i].captured)
                        {
                            j2 = playerAlien[i].enemy;
                            release = playerAlien[i].capturedByZone;
                            drZone[j2, release].release(playerAlien[i]);
                        }
                    }
                    // The first eight part slots of row i + 4 time out the same way, except
                    // captured Missile and UniqueMissile parts, which the timeout never releases.
                    for (j = 0; j < 8; j++)
                    {
                        ordinance[i + 4, j].timeToRecoverB--;
                        if (ordinance[i + 4, j].timeToRecoverB < 0)
                        {
                            ordinance[i + 4, j].timeToRecoverB = 0;
                            if (ordinance[i + 4, j].captured && ordinance[i + 4, j].weaponType != WeaponType.Missile && ordinance[i + 4, j].weaponType != WeaponType.UniqueMissile)
                            {
                                j2 = ordinance[i + 4, j].enemy;
                                release = ordinance[i + 4, j].capturedByZone;
                                drZone[j2, release].release(ordinance[i + 4, j]);
                            }
                        }
                        ordinance[i + 4, j].immune--;
                        if (ordinance[i + 4, j].immune < 0)
                            ordinance[i + 4, j].immune = 0;
                    }
                    // The moon's immunity and capture timeout are counted down here too, with the
                    // same release on expiry.
                    moon.immune--;
                    if (moon.immune < 0)
                        moon.immune = 0;
                    playerPet[i].immune--;
                    if (playerPet[i].immune < 0)
                        playerPet[i].immune = 0;
                    playerAlien[i].immune--;
                    if (playerAlien[i].immune < 0)
                        playerAlien[i].immune = 0;
                    moon.timeToRecoverB--;
                    if (moon.timeToRecoverB < 0)
                    {
                        moon.timeToRecoverB = 0;
                        if (moon.captured)
                        {
                            j2 = moon.enemy;
                            release = moon.capturedByZone;
                            drZone[j2, release].release(moon);
                        }
                    }
                    if (player[i].alive)
                    {
                        // Zone promotion needs at least seven zones per player. When zone 0 is
                        // empty, the object in the highest occupied zone from 6 down to 1 is moved
                        // into it, one per update because of the break. If zones 2 and 5 hold
                        // objects, zone 5's object moves now and zone 2's stays, since zone 0 is
                        // then full. Ships and the moon have no case in the switch, so they are
                        // not promoted.
                        for (j = 6; j > 0; j--)
                        {
                            if (drZone[i, 0].isEmpty && !drZone[i, j].isEmpty)
                            {
                                enemy = drZone[i, j].enemy;
                                // For parts, the captured object is found by owner row (enemy) and
                                // slot (objectNumber); other types use enemy alone.
                                release = drZone[i, j].objectNumber;
                                switch (drZone[i, j].capturedObject)
                                {
                                    case objectType.Alien:
                                        drZone[i, j].release(playerAlien[enemy]);
                                        drZone[i, 0].capture(playerAlien[enemy], objectType.Alien, enemy);
                                        break;
                                    case objectType.Pet:
                                        drZone[i, j].release(playerPet[enemy]);
                                        drZone[i, 0].capture(playerPet[enemy], objectType.Pet, enemy);
                                        break;
                                    case objectType.Part:
                                        drZone[i, j].release(ordinance[enemy, release]);
                                        drZone[i, 0].capture(ordinance[enemy, release], objectType.Part, enemy, release);
                                        break;
                                    case objectType.AI:
                                        drZone[i, j].release(playerAI[enemy]);
                                        drZone[i, 0].capture(playerAI[enemy], objectType.AI, enemy);
                                        break;
                                }
                                break;
                            }
                        }
                        // Weapon cool-downs count down to 0.
                        player[i].recycleTorps--;
                        if (player[i].recycleTorps < 0.0)
                            player[i].recycleTorps = 0;
                        player[i].recycleBombs--;
                        if (player[i].recycleBombs < 0.0)
                            player[i].recycleBombs = 0;
                        player[i].recycleLaser--;
                        if (player[i].recycleLaser < 0.0)
                            player[i].recycleLaser = 0;
                        // While the death ray is the selected weapon, recycleRay is not held at 0
                        // and keeps falling below it, which still passes the <= 0 tests for using
                        // the ray.
                        player[i].recycleRay--;
                        if ((player[i].weaponType != WeaponType.DeathRay) && player[i].recycleRay < 0.0)
                            player[i].recycleRay = 0;

                        player[i].immune--;
                        if (player[i].immune < 0.0)
                            player[i].immune = 0;
                        // The same stun and capture-timeout rules as for computer saucers above.
                        player[i].timeToRecoverA--;
                        if (player[i].timeToRecoverA < 0)
                        {
                            player[i].timeToRecoverA = 0;
                            player[i].stunned = false;
                            if (!player[i].inBlackHole)
                                player[i].animate = AnimType.None;
                        }
                        player[i].timeToRecoverB--;
                        if (player[i].timeToRecoverB < 0)
                        {
                            player[i].timeToRecoverB = 0;
                            if (player[i].captured)
                            {
                                j = player[i].enemy;
                                release = player[i].capturedByZone;
                                drZone[j, release].release(player[i]);
                            }
                        }
                        // Once the animation has ended (animate back to None) while inBlackHole is
                        // still set, the player leaves the hole at speed 8 in the direction from
                        // screenCenter to animLocation. With a centre of (640, 360) and an
                        // animLocation of (900, 360), the velocity is (8, 0).
                        if (player[i].inBlackHole && player[i].animate == AnimType.None)
                        {
                            player[i].inBlackHole = false;
                            player[i].velocity = -Vector2.Normalize(screenCenter - player[i].animLocation) * defaultSpeed;
                        }
                        // The spin is stopped once it has wrapped round to a small value after the
                        // exit.
                        if ((player[i].animRotation < blackholeExitSpinRate + .1f) && !player[i].inBlackHole && player[i].animate == AnimType.None)
                            player[i].animRotation = 0;
                        // mountingPoint is the mount point's offset from the sprite centre, scaled
                        // and rotated with the saucer; adding it to the location gives the world
                        // point where the HUD, weapons and shots start. An offset of (0, -100) at
                        // scale 0.325 gives (0, -32.5) before rotation. The field is reused by the
                        // computer HUD code after this loop.
                        mountingPoint = (player[i].mountPoint - player[i].center) * player[i].scale;
                        mountingPoint = RotateVector2(mountingPoint, player[i].rotation, Vector2.Zero);

                        hud[i].location = player[i].location + mountingPoint;
                        // The HUD opens on the update a trigger crosses above 0.2 or a shoulder
                        // button goes down, judged by comparing lastGamePadState with
                        // currentGamePadState. It grows from a scale of 0.1.
                        if ((lastGamePadState[i].Triggers.Left <= 0.2f && currentGamePadState[i].Triggers.Left > 0.2f ||
                            lastGamePadState[i].Triggers.Right <= 0.2f && currentGamePadState[i].Triggers.Right > 0.2f ||
                            lastGamePadState[i].Buttons.LeftShoulder == ButtonState.Released && currentGamePadState[i].Buttons.LeftShoulder == ButtonState.Pressed ||
                            lastGamePadState[i].Buttons.RightShoulder == ButtonState.Released && currentGamePadState[i].Buttons.RightShoulder == ButtonState.Pressed))
                        {
                            hud[i].alive = true;
                            hud[i].animate = AnimType.Grow;
                            hud[i].scale = new Vector2(.1f, .1f) * 1f;
                        }
                        // The HUD shrinks on the matching release edge.
                        if ((lastGamePadState[i].Triggers.Left > 0.2f && currentGamePadState[i].Triggers.Left <= 0.2f ||
                            lastGamePadState[i].Triggers.Right > 0.2f && currentGamePadState[i].Triggers.Right <= 0.2f ||
                            lastGamePadState[i].Buttons.LeftShoulder == ButtonState.Pressed && currentGamePadState[i].Buttons.LeftShoulder == ButtonState.Released ||
                            lastGamePadState[i].Buttons.RightShoulder == ButtonState.Pressed && currentGamePadState[i].Buttons.RightShoulder == ButtonState.Released))
                            hud[i].animate = AnimType.Shrink;
                        if (hud[i].alive == false)
                            hud[i].scale = .5f * Vector2.One;
                        hud[i].animateObject(7, 50);
                        // Each pop-up opens when its value changed this update and it is neither
                        // shown nor animating. shotsFired is reused as its display countdown: 50
                        // updates here and 80 for the score. At 0 the pop-up shrinks. After the
                        // decrement the count may sit at -1, but it is put back to 0 on the next
                        // update.
                        if (playerInventory[i].lastEnergyLevel != playerInventory[i].energyLevel &&
                            hud_battery[i].animate == AnimType.None && !hud_battery[i].alive)
                        {
                            hud_battery[i].alive = true;
                            hud_battery[i].animate = AnimType.Grow;
                            hud_battery[i].scale = new Vector2(.1f, .1f) * 1f;
                            hud_battery[i].shotsFired = 50;
                        }
                        if (hud_battery[i].shotsFired <= 0)
                        {
                            hud_battery[i].shotsFired = 0;
                            if (hud_battery[i].alive)
                                hud_battery[i].animate = AnimType.Shrink;
                        }
                        hud_battery[i].animateObject(7, 50);
                        hud_battery[i].location = player[i].location + mountingPoint;
                        hud_battery[i].shotsFired--;
                        // Phase-cannon pop-up, keyed to the bomb level.
                        if (lastBombWeaponLevel[i] != bombWeaponLevel[i] &&
                            hud_phase[i].animate == AnimType.None && !hud_phase[i].alive)
                        {
                            hud_phase[i].alive = true;
                            hud_phase[i].animate = AnimType.Grow;
                            hud_phase[i].scale = new Vector2(.1f, .1f) * 1f;
                            hud_phase[i].shotsFired = 50;
                        }
                        if (hud_phase[i].shotsFired <= 0)
                        {
                            hud_phase[i].shotsFired = 0;
                            if (hud_phase[i].alive)
                                hud_phase[i].animate = AnimType.Shrink;
                        }
                        hud_phase[i].animateObject(7, 50);
                        hud_phase[i].location = player[i].location + mountingPoint;
                        hud_phase[i].shotsFired--;
                        // Laser pop-up, keyed to the laser level.
                        if (lastLaserWeaponLevel[i] != laserWeaponLevel[i] &&
                            hud_laser[i].animate == AnimType.None && !hud_laser[i].alive)
                        {
                            hud_laser[i].alive = true;
                            hud_laser[i].animate = AnimType.Grow;
                            hud_laser[i].scale = new Vector2(.1f, .1f) * 1f;
                            hud_laser[i].shotsFired = 50;
                        }
                        if (hud_laser[i].shotsFired <= 0)
                        {
                            hud_laser[i].shotsFired = 0;
                            if (hud_laser[i].alive)
                                hud_laser[i].animate = AnimType.Shrink;
                        }
                        hud_laser[i].animateObject(7, 50);
                        hud_laser[i].location = player[i].location + mountingPoint;
                        hud_laser[i].shotsFired--;
                        // Photon pop-up, keyed to the torpedo level.
                        if (lastTorpWeaponLevel[i] != torpWeaponLevel[i] &&
                            hud_photon[i].animate == AnimType.None && !hud_photon[i].alive)
                        {
                            hud_photon[i].alive = true;
                            hud_photon[i].animate = AnimType.Grow;
                            hud_photon[i].scale = new Vector2(.1f, .1f) * 1f;
                            hud_photon[i].shotsFired = 50;
                        }
                        if (hud_photon[i].shotsFired <= 0)
                        {
                            hud_photon[i].shotsFired = 0;
                            if (hud_photon[i].alive)
                                hud_photon[i].animate = AnimType.Shrink;
                        }
                        hud_photon[i].animateObject(7, 50);
                        hud_photon[i].location = player[i].location + mountingPoint;
                        hud_photon[i].shotsFired--;
                        // Score pop-up. lastPoints is updated right after the test, so a change is
                        // reported only once.
                        if (playerInventory[i].lastPoints != playerInventory[i].points &&
                            hud_score[i].animate == AnimType.None && !hud_score[i].alive)
                        {
                            hud_score[i].alive = true;
                            hud_score[i].animate = AnimType.Grow;
                            hud_score[i].scale = new Vector2(.1f, .1f) * 1f;
                            hud_score[i].shotsFired = 80;
                        }
                        playerInventory[i].lastPoints = playerInventory[i].points;
                        if (hud_score[i].shotsFired <= 0)
                        {
                            hud_score[i].shotsFired = 0;
                            if (hud_score[i].alive)
                                hud_score[i].animate = AnimType.Shrink;
                        }
                        hud_score[i].animateObject(7, 50);
                        hud_score[i].location = player[i].location + mountingPoint;
                        hud_score[i].shotsFired--;
                        // hud_edge starts at (223, 289) for each player and is passed by reference
                        // through the setHudIcon calls.
                        Vector2 hud_edge = new Vector2(223, 289);
                        // With the full HUD open, all five icon groups are placed; otherwise the
                        // icons are hidden, and the single pop-ups below may show their own group
                        // again.
                        if (hud[i].alive && hud[i].captured)
                        {
                            setHudIcon_battery(i, ref mountingPoint, ref hud_edge);
                            setHudIcon_score(i, ref mountingPoint, ref hud_edge);
                            setHudIcon_phase(i, ref mountingPoint, ref hud_edge);
                            setHudIcon_laser(i, ref mountingPoint, ref hud_edge);
                            setHudIcon_photon(i, ref mountingPoint, ref hud_edge);
                        }
                        else
                        {
                            playerBomb[i, 0].alive = false;
                            playerSheild[i].alive = false;
                            playerTorpedo[i, 0].alive = false;
                            playerLaser[i, 0].alive = false;
                            playerScore[i].alive = false;
                        }
                        if (hud_battery[i].alive && hud_battery[i].captured)
                        {
                            setHudIcon_battery(i, ref mountingPoint, ref hud_edge);
                        }
                        if (hud_score[i].alive && hud_score[i].captured)
                        {
                            setHudIcon_score(i, ref mountingPoint, ref hud_edge);
                        }
                        if (hud_phase[i].alive && hud_phase[i].captured)
                        {
                            setHudIcon_phase(i, ref mountingPoint, ref hud_edge);
                        }
                        if (hud_photon[i].alive && hud_photon[i].captured)
                        {
                            setHudIcon_photon(i, ref mountingPoint, ref hud_edge);
                        }
                        if (hud_laser[i].alive && hud_laser[i].captured)
                        {
                            setHudIcon_laser(i, ref mountingPoint, ref hud_edge);
                        }
                        // Weapon selection on press edges: A or D-pad down picks torpedoes with no
                        // weapon sprite, B or right the phase cannon, X or left the laser, and Y
                        // or up the death ray. The first three call shutDownDR before switching.
                        if (lastGamePadState[i].Buttons.A == ButtonState.Released && currentGamePadState[i].Buttons.A == ButtonState.Pressed ||
                            lastGamePadState[i].DPad.Down == ButtonState.Released && currentGamePadState[i].DPad.Down == ButtonState.Pressed)
                        {
                            shutDownDR(i);
                            player[i].weaponType = WeaponType.PhotonTorpedo;
                            weapon[i].alive = false;
                            Cue weaponSound;
                            weaponSound = soundBank.GetCue("upgrade_weapon");
                            weaponSound.Play();
                        }
                        if (lastGamePadState[i].Buttons.B == ButtonState.Released && currentGamePadState[i].Buttons.B == ButtonState.Pressed ||
                            lastGamePadState[i].DPad.Right == ButtonState.Released && currentGamePadState[i].DPad.Right == ButtonState.Pressed)
                        {
                            shutDownDR(i);
                            player[i].weaponType = WeaponType.PhaseBomb;
                            weapon[i].alive = true;
                            weapon[i].sprite = Content.Load<Texture2D>("Images/weapon_phase_cannon");
                            Cue weaponSound;
                            weaponSound = soundBank.GetCue("upgrade_weapon");
                            weaponSound.Play();
                        }
                        if (lastGamePadState[i].Buttons.X == ButtonState.Released && currentGamePadState[i].Buttons.X == ButtonState.Pressed ||
                            lastGamePadState[i].DPad.Left == ButtonState.Released && currentGamePadState[i].DPad.Left == ButtonState.Pressed)
                        {
                            shutDownDR(i);
                            player[i].weaponType = WeaponType.Laser;
                            weapon[i].alive = true;
                            weapon[i].sprite = Content.Load<Texture2D>("Images/weapon_laser_beam");
                            Cue weaponSound;
                            weaponSound = soundBank.GetCue("upgrade_weapon");
                            weaponSound.Play();
                            laserSounded = false;
                        }
                        if (lastGamePadState[i].Buttons.Y == ButtonState.Released && currentGamePadState[i].Buttons.Y == ButtonState.Pressed ||
                            lastGamePadState[i].DPad.Up == ButtonState.Released && currentGamePadState[i].DPad.Up == ButtonState.Pressed)
                        {
                            // The death ray can be picked only while the saucer is not captured
                            // and its recharge is at or below 0.
                            if (!player[i].captured && player[i].recycleRay <= 0)
                            {
                                player[i].weaponType = WeaponType.DeathRay;
                                weapon[i].alive = true;
                                // Taking the ray drops this player's earlier claims. Other
                                // players' aliens and pets with enemy i are given 99, parts
                                // claimed by i are released, and a moon held by i is freed.
                                for (j = 0; j < 4; j++)
                                {
                                    if (i != j)
                                    {
                                        if ((playerAlien[j].enemy == i))
                                            playerAlien[j].enemy = 99;

                                        if ((playerPet[j].enemy == i))
                                            playerPet[j].enemy = 99;
                                    }
                                }
                                for (i2 = 0; i2 < 4; i2++)
                                {
                                    for (j2 = 0; j2 < maxOrds; j2++)
                                    {
                                        if (ordinance[i2 + 4, j2].captured &&
                                            (ordinance[i2 + 4, j2].enemy == i))
                                        {
                                            ordinance[i2 + 4, j2].enemy = 99;
                                            ordinance[i2 + 4, j2].captured = false;
                                        }
                                    }
                                }
                                if ((moon.enemy == i))
                                {
                                    moon.enemy = 99;
                                    moon.captured = false;
                                }

                                Cue sound;
                                sound = soundBank.GetCue("hit_death_ray");
                                sound.Play();
                                // The ray starts a quarter turn from the saucer's rotation, and
                                // ordinanceDir is set to the unit vector of that angle.
                                weapon[i].rotation = player[i].rotation + MathHelper.PiOver2;
                                float deathRayTempAngle;
                                deathRayTempAngle = TurnToFace(Vector2.Zero, new Vector2((float)Math.Cos(weapon[i].rotation), (float)Math.Sin(weapon[i].rotation)), 0.0f, 10f);
                                ordinanceDir[i] = new Vector2((float)Math.Cos(deathRayTempAngle),
                                    (float)Math.Sin(deathRayTempAngle));
                            }
                        }
                        // Fire happens only while the right stick is past the 0.2 dead zone and
                        // the saucer is not stunned, in the black hole or in its limbo.
                        if (currentGamePadState[i].ThumbSticks.Right.Length() > 0.2f && !player[i].stunned && !player[i].inBlackHole && !player[i].inBHLimbo)
                        {
                            switch (player[i].weaponType)
                            {
                                case ((WeaponType.PhotonTorpedo)):
                                    // Burst fire: shotsFired counts trigger shots. While it is at
                                    // or below torpWeaponLevel, the next shot follows in 5
                                    // updates; past it, the pause is 5 * (8 - level) and the count
                                    // restarts at 1. At level 3, starting from 1, shots are spaced
                                    // 5, 5 and then 25 updates apart, giving bursts of three. At
                                    // level 8 the pause is 0.
                                    if (player[i].recycleTorps <= 0)
                                    {
                                        shotsFired[i]++;
                                        if (shotsFired[i] <= torpWeaponLevel[i])
                                            player[i].recycleTorps = 5;
                                        else
                                        {
                                            player[i].recycleTorps = 5 * (8 - torpWeaponLevel[i]);
                                            shotsFired[i] = 1;
                                        }
                                        // The torpedo takes the first free slot of the row's 50.
                                        // If all are live nothing is fired, though the cool-down
                                        // above still applies.
                                        for (j = 0; j < 50; j++)
                                        {
                                            if (!ordinance[i, j].alive)
                                            {
                                                ordinance[i, j].weaponType = WeaponType.PhotonTorpedo;
                                                ordinance[i, j].animRotation = 0;
                                                ordinance[i, j].sprite = Content.Load<Texture2D>("Images/weapon_photon_torpedo_ammo");
                                                ordinance[i, j].reCenter();
                                                playerInventory[i].photonTorps--;
                                                // (a + m - 1) / m is an integer ceiling: with a
                                                // minPhotonTorps of 10 and 25 torpedoes left, the
                                                // level is 3. The stock never falls below
                                                // minPhotonTorps, so firing never runs dry, and at
                                                // that floor the level is 1.
                                                torpWeaponLevel[i] = (playerInventory[i].photonTorps + minPhotonTorps - 1) / minPhotonTorps;
                                                if (torpWeaponLevel[i] < 1)
                                                    torpWeaponLevel[i] = 1;
                                                if (playerInventory[i].photonTorps < minPhotonTorps)
                                                {
                                                    playerInventory[i].photonTorps = minPhotonTorps;
                                                    torpWeaponLevel[i] = 1;
                                                }
                                                ordinance[i, j].mass = 250;
                                                ordinance[i, j].alive = true;
                                                ordinance[i, j].location = player[i].location + mountingPoint;
                                                // The direction is the right stick normalised, with
                                                // Y flipped for screen space; the clamps guard
                                                // against rounding just past unit length. Launch
                                                // velocity is 8 along it plus half the saucer's
                                                // velocity.
                                                ordinanceDir[i] = new Vector2(currentGamePadState[i].ThumbSticks.Right.X / currentGamePadState[i].ThumbSticks.Right.Length(),
                                                                             -currentGamePadState[i].ThumbSticks.Right.Y / currentGamePadState[i].ThumbSticks.Right.Length());
                                                ordinanceDir[i].X = MathHelper.Clamp(ordinanceDir[i].X, -1, 1);
                                                ordinanceDir[i].Y = MathHelper.Clamp(ordinanceDir[i].Y, -1, 1);
                                                ordinance[i, j].velocity = (ordinanceDir[i] * defaultSpeed + player[i].velocity / 2f);
                                                ordinance[i, j].rotation = TurnToFace(Vector2.Zero, ordinanceDir[i], 0.0f, 10.0f);
                                                // Damage falls as the level rises: 5.5 - 0.5 * level
                                                // gives 5 at level 1 and 4 at level 3.
                                                ordinance[i, j].tempVelocity.X = 5.5f - (torpWeaponLevel[i] * .5f);
                                                ordinance[i, j].scale = Vector2.One * .5f;
                                                ordinance[i, j].tempVelocity.Y = 0.0f;
                                                ordinance[i, j].reCenter(1f);
                                                ordinance[i, j].setBoundingSphere();
                                                Cue sound;
                                                sound = soundBank.GetCue("fire_photon_torpedo_01");
                                                sound.Play();
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case ((WeaponType.PhaseBomb)):
                                    // Phase-cannon volley, at most one every 50 updates. Up to
                                    // bombWeaponLevel bombs leave in one volley, and the stock is
                                    // charged once for the whole volley through the fired flag.
                                    if (player[i].recycleBombs <= 0)
                                    {
                                        player[i].recycleBombs = 50;
                                        bool fired;
                                        bool doneFiring;
                                        fired = false;
                                        doneFiring = false;
                                        // Each bomb takes the next free slot at or after j,
                                        // stepping past live ones. The search stops at slot 44,
                                        // and reaching that slot ends the volley.
                                        for (j = 0; j < (50 - bombWeaponLevel[i] - 10); j++)
                                        {
                                            if (!doneFiring)
                                            {
                                                for (k = 0; k < bombWeaponLevel[i]; k++)
                                                {
                                                    while (ordinance[i, j].alive)
                                                    {
                                                        j++;
                                                        if (j >= 44)
                                                        {
                                                            j = 44;
                                                            break;
                                                        }
                                                    }
                                                    if ((!ordinance[i, j].alive) || (fired))
                                                    {
                                                        ordinance[i, j].weaponType = WeaponType.PhaseBomb;
                                                        ordinance[i, j].sprite = Content.Load<Texture2D>("Images/weapon_phase_cannon_ammo");
                                                        ordinance[i, j].reCenter();
                                                        if (!fired)
                                                        {
                                                            playerInventory[i].phaseBombs--;
                                                            // The same integer ceiling as torpedoes, with 14
                                                            // bombs per level: 30 bombs left gives (30 + 13) /
                                                            // 14 = 3. The stock is floored at 14, which keeps
                                                            // the level at 1.
                                                            bombWeaponLevel[i] = (playerInventory[i].phaseBombs + 14 - 1) / 14;
                                                            if (bombWeaponLevel[i] < 1)
                                                                bombWeaponLevel[i] = 1;
                                                            if (playerInventory[i].phaseBombs < 14)
                                                            {
                                                                playerInventory[i].phaseBombs = 14;
                                                                bombWeaponLevel[i] = 1;
                                                            }
                                                            fired = true;
                                                            Cue sound;
                                                            sound = soundBank.GetCue("fire_phase_cannon_01");
                                                            sound.Play();
                                                        }
                                                        ordinance[i, j].mass = 250;
                                                        ordinance[i, j].alive = true;
                                                        ordinance[i, j].location = player[i].location + mountingPoint;
                                                        ordinanceDir[i] = new Vector2(currentGamePadState[i].ThumbSticks.Right.X / currentGamePadState[i].ThumbSticks.Right.Length(),
                                                            -currentGamePadState[i].ThumbSticks.Right.Y / currentGamePadState[i].ThumbSticks.Right.Length());
                                                        // Each bomb in a volley is fanned by (k - 2) *
                                                        // 0.05 radians, so the bomb with k = 2 flies
                                                        // straight along the stick. Example: with three
                                                        // bombs, k = 0, 1, 2 are offset by -2, -1 and 0
                                                        // times 0.05.
                                                        float tempRad = (k - 2.0f) * 0.05f;
                                                        float tempAngleB = TurnToFace(player[i].location, player[i].location + ordinanceDir[i], 0.0f, 10.0f);
                                                        tempAngleB += tempRad;
                                                        // Bombs launch at 8 along the fanned angle plus one
                                                        // third of the saucer's velocity. A tempVelocity.X
                                                        // of 0 means they take no energy on a hit; their
                                                        // effect is the stun in the hit code.
                                                        ordinance[i, j].velocity.X = (float)(Math.Cos(tempAngleB) * defaultSpeed + player[i].velocity.X / 3f);
                                                        ordinance[i, j].velocity.Y = (float)(Math.Sin(tempAngleB) * defaultSpeed + player[i].velocity.Y / 3f);
                                                        ordinance[i, j].tempVelocity.X = 0.0f;
                                                        ordinance[i, j].scale = Vector2.One * .5f;
                                                        ordinance[i, j].reCenter(1f);
                                                        ordinance[i, j].setBoundingSphere();
                                                        // Each bomb spins at 0.25 per update.
                                                        ordinance[i, j].animRotation = 0.25f;

                                                        // The volley ends once bombWeaponLevel bombs are
                                                        // placed or slot 44 is used.
                                                        if ((k + 1 >= bombWeaponLevel[i]) || (j >= 44))
                                                        {
                                                            doneFiring = true;
                                                            break;
                                                        }
                                                    }
                                                    j++;
                                                }
                                            }
                                            //loop until done firing
                                            if (doneFiring) break;
                                        }
                                    }
                                    break;
                                case ((WeaponType.Laser)):
                                    // The laser spends one unit of power on every update the stick
                                    // is held; at the minLaserPower floor, the level drops to 1.
                                    // Beams are prepared from the mount point, and each of the
                                    // laserSpread beams of row i is fired.
                                    playerInventory[i].laserPower--;

                                    if (playerInventory[i].laserPower < minLaserPower)
                                    {
                                        playerInventory[i].laserPower = minLaserPower;
                                        laserWeaponLevel[i] = 1;
                                    }
                                    readyLaserBeams(i, laserSpread[i], player[i].location + mountingPoint);
                                    for (j = 0; j < laserSpread[i]; j++)
                                    {
                                        fireLaser(i, j, laser[i, j], true, false);
                                    }
                                    break;

                                case (WeaponType.DeathRay):
                                    // The stick has hysteresis. The ray turns on above 0.75
                                    // deflection, stays on down to 0.5 and goes off below that:
                                    // pushing to 0.8 and easing to 0.6 keeps it on, and 0.4
                                    // switches it off.
                                    if ((player[i].recycleRay <= 0) && (!player[i].captured))
                                    {
                                        j = 0;
                                        if (currentGamePadState[i].ThumbSticks.Right.Length() > 0.75f)
                                        {
                                            deathRayOn[i] = true;
                                        }
                                        else if (currentGamePadState[i].ThumbSticks.Right.Length() > 0.5f && deathRayOn[i])
                                        {
                                            deathRayOn[i] = true;
                                        }
                                        else
                                        {
                                            deathRayOn[i] = false;
                                        }
                                        // Slot 0 of the player's row describes the ray. It is kept
                                        // not alive, so the ordinance pass never moves or ages it.
                                        ordinance[i, j].weaponType = WeaponType.DeathRay;

                                        ordinance[i, j].mass = 500;
                                        ordinance[i, j].alive = false;
                                        ordinance[i, j].shootingFather = 99;
                                        ordinance[i, j].shootingOrdinance = false;
                                        uncaptureOrd(i, j);
                                        ordinance[i, j].bounced = false;

                                        ordinance[i, j].location = player[i].location + mountingPoint;
                                        ordinance[i, j].center = new Vector2(261, 61);
                                        // When the ray is on, every zone is switched on for this
                                        // player. When it is off, the idle sprite is shown,
                                        // disruptDeathRay runs and every zone is switched off.
                                        if (deathRayOn[i])
                                        {
                                            weapon[i].sprite = Content.Load<Texture2D>("Images/weapon_death_ray");
                                            for (p = 0; p < maxDRZone; p++)
                                                drZone[i, p].turnOn(i, p);
                                        }
                                        else
                                        {
                                            weapon[i].sprite = Content.Load<Texture2D>("Images/weapon_death_ray_01");
                                            disruptDeathRay(i);
                                            for (p = 0; p < maxDRZone; p++)
                                                drZone[i, p].turnOff();
                                        }
                                        // The ray's direction uses the opposite sign convention
                                        // from torpedoes (X negated, Y not) and has length 2; the
                                        // weapon turns toward it below.
                                        ordinanceDir[i] = new Vector2(
                                            -(currentGamePadState[i].ThumbSticks.Right.X / currentGamePadState[i].ThumbSticks.Right.Length() * 2),
                                            currentGamePadState[i].ThumbSticks.Right.Y / currentGamePadState[i].ThumbSticks.Right.Length() * 2);

                                        ordinance[i, j].velocity = Vector2.Zero;
                                        ordinance[i, j].tempVelocity.X = 0;
                                        ordinance[i, j].scale = weapon[i].scale * .5f;
                                        ordinance[i, j].tempVelocity.Y = 0.0f;
                                        ordinance[i, j].animRotation = 0;
                                    }
                                    break;

                            }
                        }
                        else
                        {
                            // With the stick idle, the burst count goes back to 1 so the next
                            // press starts a fresh burst, laser beams are hidden and the ray is
                            // marked off.
                            shotsFired[i] = 1;//assume no fire
                            if (player[i].weaponType == WeaponType.Laser)
                            {
                                for (j = 0; j < 6; j++)
                                    laser[i, j].alive = false;
                            }
                            deathRayOn[i] = false;
                        }
                        // A selected but idle ray shows the idle sprite, switches its zones off
                        // and keeps its last aim relative to the saucer through deathRayAngle.
                        if (!deathRayOn[i] && player[i].weaponType == WeaponType.DeathRay)
                        {
                            weapon[i].sprite = Content.Load<Texture2D>("Images/weapon_death_ray_01");
                            disruptDeathRay(i);
                            for (p = 0; p < maxDRZone; p++)
                                drZone[i, p].turnOff();
                            weapon[i].rotation = player[i].rotation + deathRayAngle[i];
                        }
                        // Only the laser keeps beams alive.
                        if (player[i].weaponType != WeaponType.Laser)
                        {
                            for (j = 0; j < 6; j++)
                                laser[i, j].alive = false;
                        }
                        // The weapon sprite follows the mount point. The phase cannon and laser
                        // copy the saucer's rotation.
                        switch (player[i].weaponType)
                        {
                            case ((WeaponType.PhaseBomb)):
                                weapon[i].location = player[i].location + mountingPoint;
                                weapon[i].rotation = player[i].rotation;
                                break;
                            case ((WeaponType.Laser)):
                                weapon[i].location = player[i].location + mountingPoint;
                                weapon[i].rotation = player[i].rotation;
                                break;
                            case ((WeaponType.DeathRay)):
                                if (!player[i].captured && !player[i].stunned)
                                {
                                    weapon[i].location = player[i].location + mountingPoint;
                                    // The ray turns toward ordinanceDir with a turn limit of 0.15,
                                    // or 0.05 while it holds the moon, so a held moon slows the
                                    // aim.
                                    if (moon.enemy == i)
                                        weapon[i].rotation = TurnToFace(weapon[i].location, weapon[i].location + ordinanceDir[i], weapon[i].rotation, 0.05f);
                                    else weapon[i].rotation = TurnToFace(weapon[i].location, weapon[i].location + ordinanceDir[i], weapon[i].rotation, 0.15f);
                                    // The aim is stored relative to the saucer only while the
                                    // stick is pushed.
                                    if (currentGamePadState[i].ThumbSticks.Right.Length() > 0.2f)
                                        deathRayAngle[i] = weapon[i].rotation - player[i].rotation;
                                    mountingPoint = (player[i].mountPoint - player[i].center) * player[i].scale;
                                    mountingPoint = RotateVector2(mountingPoint, player[i].rotation, Vector2.Zero);
                                    // The zones are placed from a point offset (-105.5, 0) from
                                    // the mount point, rotated to the weapon angle plus 0.008.
                                    Vector2 drTempLocation = player[i].location + mountingPoint + RotateVector2(new Vector2(-105.5f, 0), weapon[i].rotation + 0.008f, Vector2.Zero);
                                    for (p = 0; p < maxDRZone; p++)
                                        drZone[i, p].update(drTempLocation);
                                }
                                break;
                        }
                    }
                }
                // Computer HUD. The shared mountingPoint is rebuilt with playerAISpecs[i] as the
                // mount point, scaled and rotated like a player's.
                Vector2 hudStart = new Vector2(223, 289);
                for (i = 0; i < maxAI; i++)
                {
                    mountingPoint.X = playerAISpecs[i].X;
                    mountingPoint.Y = playerAISpecs[i].Y;
                    mountingPoint = (mountingPoint - playerAI[i].center) * playerAI[i].scale;
                    mountingPoint = RotateVector2(mountingPoint, playerAI[i].rotation, Vector2.Zero);
                    if (playerAI[i].alive)
                    {
                        setAIHudIcon_battery(i, ref mountingPoint, ref hudStart);
                        AIhud[i].location = playerAI[i].location + mountingPoint;
                        // The battery icon is picked by the truncated cell count, e.g. 35 energy
                        // with cells of 10 selects index 3. Bosses use their own icon set.
                        if (playerAI[i].boss)
                            AI_hudBattery[i].sprite = AI_bossBatteryIcon[(int)(playerAIInventory[i].energy / playerAI[i].batteryLevelSize)];
                        else AI_hudBattery[i].sprite = AI_batteryIcon[(int)(playerAIInventory[i].energy / playerAI[i].batteryLevelSize)];
                        AI_hudBattery[i].reCenter();
                    }
                    else
                    {
                        AI_hudBattery[i].alive = false;
                    }
                }
                // The computer battery pop-up opens when its level changed or when a player died.
                // playerJustDied is set at the elimination step near the end of an update, read
                // here on the next update, and cleared right after this loop.
                for (i = 0; i < maxAI; i++)
                {
                    if (playerAIInventory[i].lastEnergyLevel != playerAIInventory[i].energyLevel || playerJustDied)
                    {
                        if (AIhud[i].animate == AnimType.None && !AIhud[i].alive && playerAI[i].alive)
                        {
                            AIhud[i].alive = true;
                            AIhud[i].animate = AnimType.Grow;
                            AIhud[i].scale = new Vector2(.1f, .1f);
                            AIhud[i].shotsFired = 50;
                        }
                    }
                    if (AIhud[i].shotsFired <= 0)
                    {
                        AIhud[i].shotsFired = 0;
                        if (AIhud[i].alive)
                            AIhud[i].animate = AnimType.Shrink;
                    }
                    AIhud[i].animateObject(7, 50);
                    AIhud[i].shotsFired--;
                    // hudStart is reset so each saucer lays out its icon from the same start.
                    hudStart = new Vector2(223, 289);
                    if (AIhud[i].alive && AIhud[i].captured)
                    {
                        setAIHudIcon_battery(i, ref mountingPoint, ref hudStart);
                    }
                    else
                    {
                        AI_hudBattery[i].alive = false;
                    }

                }
                playerJustDied = false;

                int zone;
                // For a stunned player, disruptDeathRay runs and every zone is turned off.
                // Otherwise, with the ray on, any zone found inactive, such as after a stun, is
                // switched back on.
                for (i = 0; i < 4; i++)
                {
                    if (player[i].stunned == true)
                    {
                        disruptDeathRay(i);
                        for (zone = 0; zone < maxDRZone; zone++)
                            drZone[i, zone].turnOff();
                    }
                    else if ((player[i].weaponType == WeaponType.DeathRay) && deathRayOn[i])
                    {
                        for (zone = 0; zone < maxDRZone; zone++)
                        {
                            if (!drZone[i, zone].isActive)
                                drZone[i, zone].turnOn(i, zone);
                        }
                    }
                }
                // tempVelocity is zeroed for living players, so only a value set during the
                // collision checks below replaces their velocity in the loop after those checks.
                for (i = 0; i < 4; i++)
                {
                    if (player[i].alive)
                        player[i].tempVelocity = Vector2.Zero;
                }
                // Collision pass per player p. A player whose saucer is gone still has an alien
                // and perhaps a pet drifting. These are turned away from the planet, the moon and
                // any living saucer they touch.
                for (p = 0; p < 4; p++)
                {
                    if (playerAlien[p].alive && !player[p].alive && playerAlien[p].boundingSphere.Intersects(planet.boundingSphere))
                        redirectAway(playerAlien[p], planet);
                    if (playerPet[p].alive && !player[p].alive && playerPet[p].boundingSphere.Intersects(planet.boundingSphere))
                        redirectAway(playerPet[p], planet);

                    if (playerAlien[p].alive && !player[p].alive && playerAlien[p].boundingSphere.Intersects(moon.boundingSphere))
                        redirectAway(playerAlien[p], moon);
                    if (playerPet[p].alive && !player[p].alive && playerPet[p].boundingSphere.Intersects(moon.boundingSphere))
                        redirectAway(playerPet[p], moon);

                    for (i = 0; i < 4; i++)
                    {
                        if (i != p && player[i].alive)
                        {
                            if (playerAlien[p].alive && !player[p].alive && playerAlien[p].boundingSphere.Intersects(player[i].boundingSphere))
                                redirectAway(playerAlien[p], player[i]);
                            if (playerPet[p].alive && !player[p].alive && playerPet[p].boundingSphere.Intersects(player[i].boundingSphere))
                                redirectAway(playerPet[p], player[i]);
                        }
                    }

                    // Saucer against saucer. Each pair is met twice, once from each side, and each
                    // pass changes only p's velocity and energy. Both saucers therefore bounce and
                    // each loses 1 energy per update of contact, while both get a shield flash and
                    // rumble on every pass.
                    if (player[p].alive)
                    {
                        for (i = 0; i < 4; i++)
                        {
                            if (p != i && player[i].alive && player[p].boundingSphere.Intersects(player[i].boundingSphere))
                            {
                                bool deathRayCollision = false;
                                // Touching breaks death-ray holds: a captured saucer on either
                                // side is released, and the bounce is treated as a ray collision.
                                checkForDeathRay(p);
                                checkForDeathRay(i);
                                if (player[p].captured)
                                {
                                    j = player[p].enemy;
                                    release = player[p].capturedByZone;
                                    drZone[j, release].release(player[p]);
                                    deathRayCollision = true;
                                }
                                if (player[i].captured)
                                {
                                    enemy = player[i].enemy;
                                    release = player[i].capturedByZone;
                                    drZone[enemy, release].release(player[i]);
                                    deathRayCollision = true;
                                }
                                float spdi = player[p].velocity.Length();
                                float spdJ = player[i].velocity.Length();
                                float newSpeed;
                                float tempAngle;
                                // The new speed is normally the average of both speeds; after a
                                // ray release it is twice their sum, and at least stdSpeed. Either
                                // way it is clamped to 1-3. Speeds of 4 and 1 give 2.5 normally
                                // and 3 after a release.
                                if (deathRayCollision)
                                    newSpeed = Math.Max((spdi + spdJ) * 2, stdSpeed);
                                else newSpeed = (spdi + spdJ) / 2;
                                newSpeed = MathHelper.Clamp(newSpeed, 1, 3);
                                // The angle toward the other saucer is negated and the X term
                                // flipped, so the new velocity points from the other saucer
                                // through p.
                                tempAngle = -TurnToFace(player[p].location, player[i].location, 0.0f, 10.0f);
                                player[p].velocity.X = -(float)(Math.Cos(tempAngle) * newSpeed);
                                player[p].velocity.Y = (float)(Math.Sin(tempAngle) * newSpeed);
                                playerInventory[p].energy--;
                                shieldHit[p].rotation = TurnToFace(player[p].location, player[i].location, shieldHit[p].rotation, 100.0f) + MathHelper.PiOver2;
                                shieldHit[p].alive = true;
                                shieldHit[p].mass = 25;
                                shieldHit[p].color = player[p].color;
                                shieldHit[p].animate = AnimType.Blink;
                                shieldHit[i].rotation = TurnToFace(player[i].location, player[p].location, shieldHit[i].rotation, 100.0f) + MathHelper.PiOver2;
                                shieldHit[i].alive = true;
                                shieldHit[i].mass = 25;
                                shieldHit[i].color = player[i].color;
                                shieldHit[i].animate = AnimType.Blink;
                                rumbler.vibrate(p, 0.2f, 0.5f, 0.0f, useRumble);
                                rumbler.vibrate(i, 0.2f, 0.5f, 0.0f, useRumble);
                            }
                        }
                    }
                    // Planet contact. In black-hole mode each player has one timer, so a player
                    // can only enter again after that timer has been stopped and reset.
                    if (player[p].boundingSphere.Intersects(planet.boundingSphere) && player[p].alive)
                    {
                        if (blackHole == true)
                        {
                            bool found = false;
                            switch (p)
                            {
                                case 0: if (!blackholeTimer1.Running && !blackholeTimer1.Expired)
                                    {
                                        blackholeTimer1.SecondsUntilExpire = 3;
                                        blackholeTimer1.Start(); found = true;
                                    }
                                    break;
                                case 1: if (!blackholeTimer2.Running && !blackholeTimer2.Expired)
                                    {
                                        blackholeTimer2.SecondsUntilExpire = 3;
                                        blackholeTimer2.Start(); found = true;
                                    }
                                    break;
                                case 2: if (!blackholeTimer3.Running && !blackholeTimer3.Expired)
                                    {
                                        blackholeTimer3.SecondsUntilExpire = 3;
                                        blackholeTimer3.Start(); found = true;
                                    }
                                    break;
                                case 3: if (!blackholeTimer4.Running && !blackholeTimer4.Expired)
                                    {
                                        blackholeTimer4.SecondsUntilExpire = 3;
                                        blackholeTimer4.Start(); found = true;
                                    }
                                    break;
                            }
                            if (found)
                            {

                                // Entering parks the saucer off screen at screenCenter.X and -1000
                                // * (p + 1), a different spot for each player (player 2 waits at
                                // -3000). It is also stopped, its death ray is shut down and it is
                                // freed from any capture.
                                player[p].inBlackHole = true;
                                player[p].inBHLimbo = true;
                                player[p].velocity = Vector2.Zero;
                                player[p].location = new Vector2(screenCenter.X, -1000 * (p + 1));
                                if (player[p].weaponType == WeaponType.DeathRay)
                                    shutDownDR(p);
                                if (player[p].captured)
                                {

                                    j = player[p].enemy;
                                    release = player[p].capturedByZone;
                                    drZone[j, release].release(player[p]);
                                }
                                Cue sound;
                                sound = soundBank.GetCue("black_hole_enter");
                                sound.Play();
                            }
                        }
                        else
                        {
                            // For a normal planet, damageHitPlanet is charged on every update of
                            // contact. The saucer bounces at its own speed clamped to 1-2 and is
                            // moved out along the line through its old position. It ends the
                            // planet radius plus its own radius plus 2 from the centre: a planet
                            // radius of 100 and a saucer radius of 63 put it 165 out.
                            playerInventory[p].energy -= damageHitPlanet;
                            float spdi = player[p].velocity.Length();
                            spdi = MathHelper.Clamp(spdi, 1, 2);
                            float tempAngle = -TurnToFace(player[p].location, planet.location, 0.0f, 10.0f);
                            player[p].velocity.X = -(float)(Math.Cos(tempAngle) * spdi);
                            player[p].velocity.Y = (float)(Math.Sin(tempAngle) * spdi);
                            float comp = planet.boundingSphere.Radius + player[p].boundingSphere.Radius + 2;
                            player[p].location.X = planet.location.X - (float)(Math.Cos(tempAngle) * comp);
                            player[p].location.Y = planet.location.Y + (float)(Math.Sin(tempAngle) * comp);
                            shieldHit[p].rotation = TurnToFace(player[p].location, planet.location, shieldHit[p].rotation, 100.0f) + MathHelper.PiOver2;
                            shieldHit[p].alive = true;
                            shieldHit[p].mass = 25;
                            shieldHit[p].color = player[p].color;
                            shieldHit[p].animate = AnimType.Blink;
                            rumbler.vibrate(p, 0.3f, 1.0f, 1.0f, useRumble);
                            Cue sound;
                            sound = soundBank.GetCue("explode_03");
                            sound.Play();
                            checkForDeathRay(p);
                            if (player[p].captured)
                            {
                                j = player[p].enemy;
                                release = player[p].capturedByZone;
                                drZone[j, release].release(player[p]);
                            }
                        }
                    }
                    // Black-hole exits. These checks run on each pass of the p loop, but Stop and
                    // Reset on the first pass mean each exit happens once. The path set up by
                    // setupBHPath ends in the launch handled in the timer loop above.
                    if (blackholeTimer1.Expired)
                    {
                        blackholeTimer1.Stop();
                        blackholeTimer1.Reset();
                        player[0].inBHLimbo = false;
                        setupBHPath(0);
                        Cue sound;
                        sound = soundBank.GetCue("black_hole_exit");
                        sound.Play();

                    }
                    if (blackholeTimer2.Expired)
                    {
                        blackholeTimer2.Stop();
                        blackholeTimer2.Reset();
                        player[1].inBHLimbo = false;
                        setupBHPath(1);
                        Cue sound;
                        sound = soundBank.GetCue("black_hole_exit");
                        sound.Play();
                    }
                    if (blackholeTimer3.Expired)
                    {
                        blackholeTimer3.Stop();
                        blackholeTimer3.Reset();
                        player[2].inBHLimbo = false;
                        setupBHPath(2);
                        Cue sound;
                        sound = soundBank.GetCue("black_hole_exit");
                        sound.Play();
                    }
                    if (blackholeTimer4.Expired)
                    {
                        blackholeTimer4.Stop();
                        blackholeTimer4.Reset();
                        player[3].inBHLimbo = false;
                        setupBHPath(3);
                        Cue sound;
                        sound = soundBank.GetCue("black_hole_exit");
                        sound.Play();
                    }
                    if (player[p].boundingSphere.Intersects(moon.boundingSphere) && player[p].alive)
                    {
                        // Moon contact costs damageHitMoon energy at most once per immunity window,
                        // which lasts 10 frames. The push-out happens every frame regardless.
                        if (player[p].immune <= 0)
                        {
                            playerInventory[p].energy -= damageHitMoon;
                            player[p].immune = 10;
                            Cue sound;
                            sound = soundBank.GetCue("explode_03");
                            sound.Play();
                        }
                        // Push-out from the moon: the speed is three times the saucer's, clamped
                        // to 1-3, plus the moon's velocity. The saucer is placed just outside the
                        // moon's location plus its velocity, one step ahead of the moon.
                        float spdi = player[p].velocity.Length() * 3;
                        spdi = MathHelper.Clamp(spdi, 1, 3);
                        float tempAngle = -TurnToFace(player[p].location, moon.location, 0.0f, 10.0f);
                        player[p].velocity.X = -(float)(Math.Cos(tempAngle) * spdi) + moon.velocity.X;
                        player[p].velocity.Y = (float)(Math.Sin(tempAngle) * spdi) + moon.velocity.Y;
                        float comp = moon.boundingSphere.Radius + player[p].boundingSphere.Radius + 2;
                        player[p].location.X = moon.location.X + moon.velocity.X - (float)(Math.Cos(tempAngle) * comp);
                        player[p].location.Y = moon.location.Y + moon.velocity.Y + (float)(Math.Sin(tempAngle) * comp);
                        shieldHit[p].rotation = TurnToFace(player[p].location, moon.location, shieldHit[p].rotation, 100.0f) + MathHelper.PiOver2;
                        shieldHit[p].alive = true;
                        shieldHit[p].mass = 25;
                        shieldHit[p].color = player[p].color;
                        shieldHit[p].animate = AnimType.Blink;
                        rumbler.vibrate(p, 0.2f, 0.75f, 0.5f, useRumble);
                        checkForDeathRay(p);

                        if (player[p].captured)
                        {
                            j = player[p].enemy;
                            release = player[p].capturedByZone;
                            drZone[j, release].release(player[p]);
                        }
                    }
                }
                // A non-zero tempVelocity set during the checks above now replaces the velocity.
                for (p = 0; p < 4; p++)
                {
                    if (player[p].alive && !player[p].tempVelocity.Equals(Vector2.Zero))
                        player[p].velocity = player[p].tempVelocity;
                }

                // Shot collisions, row i by slot j.
                for (i = 0; i < maxOrds; i++)
                {
                    for (j = 0; j < 50; j++)
                    {
                        if (ordinance[i, j].alive)
                        {
                            for (int k2 = 0; k2 < 4; k2++)
                            {
                                if (ordinance[i, j].boundingSphere.Intersects(player[k2].boundingSphere) && player[k2].alive)
                                {
                                    // A shot never hits its own row's player unless it has
                                    // bounced, so a shot reflected off the planet can hit the
                                    // saucer that fired it. Damage is tempVelocity.X.
                                    if ((k2 != i) || (ordinance[i, j].bounced))
                                    {
                                        playerInventory[k2].energy -= ordinance[i, j].tempVelocity.X;
                                        Cue sound;
                                        sound = soundBank.GetCue("hit_photon_torpedo");
                                        switch (ordinance[i, j].weaponType)
                                        {
                                            case (WeaponType.PhotonTorpedo):
                                                sound = soundBank.GetCue("hit_photon_torpedo");
                                                rumbler.vibrate(k2, 0.2f, 0.5f, 0.5f, useRumble);
                                                break;
                                            // A phase bomb stuns. Every reload timer and the stun
                                            // countdown are set to stunTime, and the saucer blinks
                                            // unless it is on a path. The phased overlay takes the
                                            // shooter's colour, or RedPencil for rows 4 and up.
                                            // The saucer's enemy becomes the shooting row unless
                                            // it is captured.
                                            case (WeaponType.PhaseBomb):
                                                player[k2].stunned = true;
                                                player[k2].recycleBombs = stunTime;
                                                player[k2].recycleLaser = stunTime;
                                                player[k2].recycleRay = stunTime;
                                                player[k2].recycleTorps = stunTime;
                                                player[k2].timeToRecoverA = stunTime;
                                                if (player[k2].animate != AnimType.Path)
                                                    player[k2].animate = AnimType.Blink;
                                                sound = soundBank.GetCue("hit_phase_cannon");
                                                if (i < 4)
                                                {
                                                    phased[k2].color = player[i].color;
                                                }
                                                else
                                                {
                                                    phased[k2].color = RedPencil;
                                                }
                                                if (!player[k2].captured)
                                                    player[k2].enemy = i;
                                                rumbler.vibrate(k2, 1.5f, 0.0f, 0.5f, useRumble);
                                                break;
                                            case (WeaponType.Laser):
                                                sound = soundBank.GetCue("hit_laser_beam");
                                                break;
                                        }
                                        shieldHit[k2].rotation = TurnToFace(player[k2].location, ordinance[i, j].location, shieldHit[k2].rotation, 100.0f) + MathHelper.PiOver2;
                                        shieldHit[k2].alive = true;
                                        shieldHit[k2].mass = 25;
                                        if (i < 4)
                                        {
                                            shieldHit[k2].color = player[i].color;
                                        }
                                        else
                                        {
                                            shieldHit[k2].color = RedPencil;
                                        }
                                        shieldHit[k2].animate = AnimType.Blink;
                                        sound.Play();
                                        // Any hit frees the shot. If the shooter is a player whose
                                        // enemy is the victim, checkForDeathRay runs for the
                                        // shooter. disruptDeathRay then runs for the victim.
                                        ordinance[i, j].alive = false;
                                        ordinance[i, j].shootingFather = 99;
                                        ordinance[i, j].shootingOrdinance = false;
                                        uncaptureOrd(i, j);
                                        ordinance[i, j].bounced = false;
                                        if (i < 4 && player[i].enemy == k2)
                                        {
                                            checkForDeathRay(i);
                                        }
                                        disruptDeathRay(k2);
                                    }
                                }
                                else if (ordinance[i, j].boundingSphere.Intersects(planet.boundingSphere))
                                {
                                    // Shots from players (indices 0-3) and from index 8 upward die
                                    // on the planet. Slots 4-7 bounce instead, as does everything
                                    // when the planet is the shiny planet or the whirlpool.
                                    if (planet.owner != shinyPlanet && planet.owner != whirlyPlanet && ((i < 4) || (i > 7)))
                                    {
                                        Cue sound;
                                        sound = soundBank.GetCue("explode_04");
                                        sound.Play();
                                        ordinance[i, j].alive = false;
                                        ordinance[i, j].shootingFather = 99;
                                        ordinance[i, j].shootingOrdinance = false;
                                        uncaptureOrd(i, j);
                                        ordinance[i, j].bounced = false;
                                    }
                                    else
                                    {
                                        // bounced is set at the first reflection, so a shot still
                                        // overlapping the planet is not reflected again. It clears
                                        // on a pass where the shot touches neither the tested
                                        // player nor the planet nor the moon. The normal points
                                        // from the shot to the planet centre, and Vector2.Reflect
                                        // mirrors the velocity on it: (5, 0) against a normal of
                                        // (1, 0) becomes (-5, 0).
                                        if (!ordinance[i, j].bounced)
                                        {
                                            Cue sound;
                                            sound = soundBank.GetCue("fire_photon_torpedo_02");
                                            sound.Play();
                                            ordinance[i, j].bounced = true;
                                            if (planet.owner != whirlyPlanet)
                                            {
                                                tempAngle = TurnToFace(ordinance[i, j].location, planet.location, 0.0f, 10.0f);
                                                normal = Vector2.One;
                                                normal.X = (float)Math.Cos(tempAngle);
                                                normal.Y = (float)Math.Sin(tempAngle);
                                                ordinance[i, j].velocity = Vector2.Reflect(ordinance[i, j].velocity, normal);
                                                ordinance[i, j].rotation = TurnToFace(ordinance[i, j].location, ordinance[i, j].location + ordinance[i, j].velocity, 0.0f, 10.0f);
                                                ordinance[i, j].location += ordinance[i, j].velocity;
                                            }
                                        }
                                        // The whirlpool reflects on every overlap, bounced or not.
                                        if (planet.owner == whirlyPlanet)
                                        {
                                            tempAngle = TurnToFace(ordinance[i, j].location, planet.location, 0.0f, 10.0f);
                                            normal = Vector2.One;
                                            normal.X = (float)Math.Cos(tempAngle);
                                            normal.Y = (float)Math.Sin(tempAngle);
                                            ordinance[i, j].velocity = Vector2.Reflect(ordinance[i, j].velocity, normal);
                                            ordinance[i, j].rotation = TurnToFace(ordinance[i, j].location, ordinance[i, j].location + ordinance[i, j].velocity, 0.0f, 10.0f);
                                            ordinance[i, j].location += ordinance[i, j].velocity;
                                        }
                                    }
                                }
                                else if (ordinance[i, j].boundingSphere.Intersects(moon.boundingSphere))
                                {
                                    // The same split as the planet: rows 0-3 and 8 up are
                                    // destroyed on the moon, while rows 4-7 are redirected.
                                    if ((i < 4) || (i > 7))
                                    {
                                        Cue sound;
                                        sound = soundBank.GetCue("explode_04");
                                        sound.Play();
                                        ordinance[i, j].alive = false;
                                        ordinance[i, j].shootingFather = 99;
                                        ordinance[i, j].shootingOrdinance = false;
                                        uncaptureOrd(i, j);
                                        ordinance[i, j].bounced = false;
                                    }
                                    else
                                    {
                                        // The redirect keeps the speed but points the shot
                                        // straight away from the moon centre: a speed of 4 becomes
                                        // 4 units outward per update.
                                        tempAngle = TurnToFace(ordinance[i, j].location, moon.location, 0.0f, 10.0f) - MathHelper.Pi;
                                        normal = Vector2.One;
                                        normal.X = (float)Math.Cos(tempAngle);
                                        normal.Y = (float)Math.Sin(tempAngle);
                                        normal *= Vector2.Distance(ordinance[i, j].velocity, Vector2.Zero);
                                        ordinance[i, j].velocity = normal;
                                        ordinance[i, j].location += ordinance[i, j].velocity;
                                    }
                                }
                                else
                                {
                                    ordinance[i, j].bounced = false;
                                }
                                // Each shot is tested against aliens and pets once per k2.
                                checkCollisionAliensPets(i, j, k2);
                            }
                        }
                        if (ordinance[i, j].alive == false)
                        {
                            ordinance[i, j].bounced = false;
                        }
                        // Only the rows of players and their parts (0-7) hit AI saucers. Rows 8 and
                        // up are the computers' own shots, fired from inside the shooter's sphere.
                        if (ordinance[i, j].alive && i < 8)
                        {
                            for (k = 0; k < maxAI; k++)
                            {
                                if (ordinance[i, j].boundingSphere.Intersects(playerAI[k].boundingSphere) && (playerAI[k].alive))
                                {

                                    // Damage to a computer saucer is tempVelocity.X. A phase bomb
                                    // stuns it as it would a player, with the overlay at phased[k
                                    // + 4]. Its destruction is handled by the computer pass on the
                                    // next update.
                                    switch (ordinance[i, j].weaponType)
                                    {
                                        case (WeaponType.PhotonTorpedo):
                                            Cue sound;
                                            sound = soundBank.GetCue("hit_photon_torpedo");
                                            sound.Play();
                                            break;
                                        case (WeaponType.PhaseBomb):
                                            playerAI[k].stunned = true;
                                            playerAI[k].recycleBombs = stunTime;
                                            playerAI[k].recycleLaser = stunTime;
                                            playerAI[k].recycleRay = stunTime;
                                            playerAI[k].recycleTorps = stunTime;
                                            playerAI[k].timeToRecoverA = stunTime;
                                            if (playerAI[k].animate != AnimType.Path)
                                                playerAI[k].animate = AnimType.Blink;
                                            sound = soundBank.GetCue("hit_phase_cannon");
                                            sound.Play();
                                            if (i < 4)
                                                phased[k + 4].color = player[i].color;
                                            else
                                                phased[k + 4].color = RedPencil;
                                            if (!playerAI[k].captured)
                                                playerAI[k].enemy = i;
                                            break;
                                    }
                                    ordinance[i, j].alive = false;
                                    ordinance[i, j].shootingFather = 99;
                                    ordinance[i, j].shootingOrdinance = false;
                                    playerAIInventory[k].energy -= ordinance[i, j].tempVelocity.X;
                                    if (!playerAI[k].captured)
                                        playerAI[k].enemy = i;
                                    // The shield flash is aimed from the shooter's position: the
                                    // player for rows 0-3, and the owning player i - 4 for part
                                    // rows 4-7.
                                    if (i < 4)
                                        activateSheild(playerAI[k], k, player[i].location, player[i].color, true);
                                    else if (i < 8)
                                        activateSheild(playerAI[k], k, player[i - 4].location, player[i - 4].color, true);
                                }
                            }
                        }
                    }
                    // Death-ray captures for player i. A zone grabs a target that overlaps it
                    // while the zone is active, empty and a big zone, with the ray on. The target
                    // must be alive, not immune, not captured and not in the black hole. A
                    // captured target holding a death ray is switched to torpedoes.
                    if (i < 4 && player[i].weaponType == WeaponType.DeathRay)
                    {
                        for (p = 0; p < 4; p++)
                        {
                            for (k = 0; k < maxDRZone; k++)
                            {
                                if (drZone[i, k].bSphere.Intersects(player[p].boundingSphere) && drZone[i, k].isActive && drZone[i, k].isEmpty
                                    && drZone[i, k].bigZone && deathRayOn[i] && player[p].alive && player[p].immune <= 0
                                    && !player[p].captured && !player[p].inBlackHole)
                                {
                                    if (player[i].captured)
                                    {
                                        Cue sound;
                                        sound = soundBank.GetCue("hit_death_ray");
                                        sound.Play();
                                    }
                                    if (player[p].weaponType == WeaponType.DeathRay)
                                    {
                                        player[p].weaponType = WeaponType.PhotonTorpedo;
                                        weapon[p].alive = false;
                                    }
                                    drZone[i, k].capture(player[p], objectType.Ship, p);

                                }
                                // Holding: each held object is put at its zone centre and its
                                // timeout reset to 5, so the release in the timer passes happens
                                // only once the ray stops holding it. A match needs capturedByZone
                                // equal to the zone's priority and enemy equal to i.
                                if (player[p].captured && player[p].capturedByZone == drZone[i, k].priority && player[p].enemy == i)
                                {
                                    player[p].location.X = drZone[i, k].bSphere.Center.X;
                                    player[p].location.Y = drZone[i, k].bSphere.Center.Y;
                                    player[p].timeToRecoverB = 5;
                                }
                            }
                        }
                        for (p = 0; p < maxAI; p++)
                        {
                            for (k = 0; k < maxDRZone; k++)
                            {
                                if (drZone[i, k].bSphere.Intersects(playerAI[p].boundingSphere) && drZone[i, k].isActive && drZone[i, k].isEmpty
                                    && drZone[i, k].bigZone && deathRayOn[i] && playerAI[p].alive && playerAI[p].immune <= 0
                                    && !playerAI[p].captured && !playerAI[p].inBlackHole)
                                {
                                    if (player[i].captured)
                                    {
                                        Cue sound;
                                        sound = soundBank.GetCue("hit_death_ray");
                                        sound.Play();
                                    }
                                    if (playerAI[p].weaponType == WeaponType.DeathRay)
                                    {
                                        playerAI[p].weaponType = WeaponType.PhotonTorpedo;
                                    }
                                    drZone[i, k].capture(playerAI[p], objectType.AI, p);

                                }
                                if (playerAI[p].captured && playerAI[p].capturedByZone == drZone[i, k].priority && playerAI[p].enemy == i)
                                {
                                    playerAI[p].location.X = drZone[i, k].bSphere.Center.X;
                                    playerAI[p].location.Y = drZone[i, k].bSphere.Center.Y;
                                    playerAI[p].timeToRecoverB = 5;
                                }
                            }
                        }
                        for (p = 0; p < 4; p++)
                        {
                            j = 0;
                            // Only zone 0 can take the moon.
                            if (drZone[i, j].bSphere.Intersects(moon.boundingSphere) && drZone[i, j].isActive && drZone[i, j].isEmpty
                                && drZone[i, j].bigZone && deathRayOn[i] && moon.alive && moon.immune <= 0
                                && !moon.captured)
                            {
                                if (player[i].captured)
                                {
                                    Cue sound;
                                    sound = soundBank.GetCue("hit_death_ray");
                                    sound.Play();
                                }
                                drZone[i, j].capture(moon, objectType.Moon);
                            }
                            if (moon.captured && moon.capturedByZone == drZone[i, j].priority && moon.enemy == i)
                            {
                                moon.location.X = drZone[i, j].bSphere.Center.X;
                                moon.location.Y = drZone[i, j].bSphere.Center.Y;
                                moon.timeToRecoverB = 5;
                            }
                        }

                        // Pets and aliens are taken only while zone 0 holds no ship. The loop
                        // skips i by stepping p past it: with i = 1 it visits 0, 2 and 3, and with
                        // i = 3 it stops after 0-2.
                        if (drZone[i, 0].capturedObject != objectType.Ship) // no ship captured in the biggest zone
                        {
                            for (p = 0; p < 4; p++)
                            {
                                if (i == p)
                                {
                                    p++;
                                    if (p > 3)
                                    {
                                        break;
                                    }
                                }
                                for (k = 0; k < maxDRZone; k++)
                                {
                                    // Pets and aliens do not need a big zone. One caught by a
                                    // smaller zone goes straight to zone 0 if that zone is empty.
                                    if (drZone[i, k].bSphere.Intersects(playerPet[p].boundingSphere) && drZone[i, k].isActive && drZone[i, k].isEmpty
                                        && deathRayOn[i] && playerPet[p].alive && playerPet[p].immune <= 0
                                        && !playerPet[p].captured)
                                    {
                                        if (player[i].captured)
                                        {
                                            Cue sound;
                                            sound = soundBank.GetCue("hit_death_ray");
                                            sound.Play();
                                        }
                                        if ((k != 0) && (drZone[i, 0].isEmpty))
                                            drZone[i, 0].capture(playerPet[p], objectType.Pet, p);
                                        else
                                            drZone[i, k].capture(playerPet[p], objectType.Pet, p);

                                    }
                                    else if (drZone[i, k].bSphere.Intersects(playerAlien[p].boundingSphere) && drZone[i, k].isActive && drZone[i, k].isEmpty
                                        && deathRayOn[i] && playerAlien[p].alive && playerAlien[p].immune <= 0
                                        && !playerAlien[p].captured)
                                    {
                                        if (player[i].captured)
                                        {
                                            Cue sound;
                                            sound = soundBank.GetCue("hit_death_ray");
                                            sound.Play();
                                        }
                                        if ((k != 0) && (drZone[i, 0].isEmpty))
                                            drZone[i, 0].capture(playerAlien[p], objectType.Alien, p);
                                        else
                                        {
                                            drZone[i, k].capture(playerAlien[p], objectType.Alien, p);
                                        }

                                    }
                                    if (playerPet[p].captured && playerPet[p].capturedByZone == drZone[i, k].priority && playerPet[p].enemy == i)
                                    {
                                        playerPet[p].location.X = drZone[i, k].bSphere.Center.X;
                                        playerPet[p].location.Y = drZone[i, k].bSphere.Center.Y;
                                        playerPet[p].timeToRecoverB = 5;
                                    }
                                    if (playerAlien[p].captured && playerAlien[p].capturedByZone == drZone[i, k].priority && playerAlien[p].enemy == i)
                                    {
                                        playerAlien[p].location.X = drZone[i, k].bSphere.Center.X;
                                        playerAlien[p].location.Y = drZone[i, k].bSphere.Center.Y;
                                        playerAlien[p].timeToRecoverB = 5;
                                    }

                                }
                            }
                        }
                        // Parts of other players, in rows k3 + 4 and slots 0-8, are caught by any
                        // zone the same way, skipping i with the same stepping.
                        for (k3 = 0; k3 < 4; k3++)
                        {
                            if (i == k3)
                            {
                                k3++;
                                if (k3 > 3)
                                {
                                    break;
                                }
                            }
                            for (int k2 = 0; k2 < 9; k2++)
                            {
                                for (p = 0; p < 4; p++)
                                {
                                    for (k = 0; k < maxDRZone; k++)
                                    {
                                        if (drZone[i, k].bSphere.Intersects(ordinance[k3 + 4, k2].boundingSphere) && drZone[i, k].isActive && drZone[i, k].isEmpty
                                            && deathRayOn[i] && ordinance[k3 + 4, k2].alive && ordinance[k3 + 4, k2].immune <= 0
                                            && !ordinance[k3 + 4, k2].captured)
                                        {
                                            if (player[i].captured)
                                            {
                                                Cue sound;
                                                sound = soundBank.GetCue("hit_death_ray");
                                                sound.Play();
                                            }
                                            drZone[i, k].capture(ordinance[k3 + 4, k2], objectType.Part, k3 + 4, k2);

                                        }
                                        if (ordinance[k3 + 4, k2].captured && ordinance[k3 + 4, k2].capturedByZone == drZone[i, k].priority && ordinance[k3 + 4, k2].enemy == i)
                                        {
                                            ordinance[k3 + 4, k2].location.X = drZone[i, k].bSphere.Center.X;
                                            ordinance[k3 + 4, k2].location.Y = drZone[i, k].bSphere.Center.Y;
                                            ordinance[k3 + 4, k2].timeToRecoverB = 5;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Saucer against computer saucer.
                for (p = 0; p < 4; p++)
                {
                    for (i = 0; i < maxAI; i++)
                    {
                        if (playerAI[i].alive && player[p].boundingSphere.Intersects(playerAI[i].boundingSphere) && player[p].alive)
                        {
                            // Slot 12 takes the player. The saucer is moved onto it, its energy is
                            // set to 0 so it is eliminated at the check below in this same update,
                            // and the explosion is grown at that spot. Slot 12 is marked
                            // inBHLimbo.
                            if (i == 12)
                            {
                                player[p].velocity = playerAI[i].velocity;
                                player[p].location = playerAI[i].location;
                                playerAI[i].inBHLimbo = true;
                                playerInventory[p].energy = 0;
                                explosion.scale = new Vector2(.1f, .1f);
                                explosion.animate = AnimType.Grow;
                                explosion.alive = true;

                                explosion.location = playerAI[i].location;
                            }
                            else
                            {
                                // Otherwise both bounce apart at their average speed clamped to
                                // 1-3, the player away from the saucer and the saucer the opposite
                                // way, and both flash shields.
                                float spdi = player[p].velocity.Length();
                                float spdJ = playerAI[i].velocity.Length();
                                float newSpeed = (spdi + spdJ) / 2;
                                newSpeed = MathHelper.Clamp(newSpeed, 1, 3);
                                float tempAngle = -TurnToFace(player[p].location, playerAI[i].location, 0.0f, 10.0f);
                                player[p].velocity.X = -(float)(Math.Cos(tempAngle) * newSpeed);
                                player[p].velocity.Y = (float)(Math.Sin(tempAngle) * newSpeed);
                                playerAI[i].velocity.X = (float)Math.Cos(tempAngle) * newSpeed;
                                playerAI[i].velocity.Y = -(float)Math.Sin(tempAngle) * newSpeed;
                                activateSheild(playerAI[i], i, player[p].location, player[p].color, true);
                                playerAI[i].location += playerAI[i].velocity; //avoids multiple bounces

                                activateSheild(player[p], p, player[p].location, player[p].color, false);
                                player[p].location += player[p].velocity;
                            }
                            // Contact frees a captured computer saucer.
                            releaseAIifCaptured(i);
                        }
                    }
                }
                // Computer saucer against the moon. The direct hit is charged once per 25-update
                // immunity window, while one AIdamageFactor-th of damageHitMoon is charged on
                // every update of contact.
                for (i = 0; i < maxAI; i++)
                {
                    if (playerAI[i].boundingSphere.Intersects(moon.boundingSphere) && playerAI[i].alive)
                    {
                        if (playerAI[i].immune <= 0)
                        {
                            playerAIInventory[i].energy -= damageHitMoon;
                            playerAI[i].immune = 25;
                            Cue sound;
                            sound = soundBank.GetCue("explode_03");
                            sound.Play();
                        }
                        activateSheild(playerAI[i], i, moon.location, BlackPencil, true);
                        tempAngle = TurnToFace(playerAI[i].location, moon.location, 0.0f, 10.0f);
                        normal = Vector2.One;
                        normal.X = (float)Math.Cos(tempAngle);
                        normal.Y = (float)Math.Sin(tempAngle);
                        // A held saucer bounces with its captor's velocity reflected on the moon
                        // normal; a free one moves 2 units per update straight away from the moon
                        // centre. It is then carried along by the moon: by 1.5 times the capturing
                        // player's velocity when the moon is held, or by three times the moon's
                        // velocity when it is free.
                        if (playerAI[i].captured)
                            playerAI[i].velocity = Vector2.Reflect(player[playerAI[i].enemy].velocity, normal);
                        else
                            playerAI[i].velocity = (playerAI[i].location - moon.location) / Vector2.Distance(playerAI[i].location, moon.location) * 2;
                        if (moon.captured)
                            playerAI[i].location += player[moon.enemy].velocity * 1.5f;
                        else playerAI[i].location += moon.velocity * 3;
                        playerAI[i].location += playerAI[i].velocity;
                        playerAIInventory[i].energy -= damageHitMoon / AIdamageFactor;
                        releaseAIifCaptured(i);
                    }
                }

                // Only players who are playing but dead are scanned here; live or absent ones are
                // skipped. Shots from other players' slots (pp) that hit this player's
                // 4-7 slot parts reduce the part's animRate by the shot damage, and the part is
                // destroyed at 0 or below.
                for (p = 0; p < 4; p++)
                {
                    if (!player[p].playing || player[p].alive)
                    {
                        continue;
                    }
                    for (pp = 0; pp < 4; pp++)
                    {
                        if (pp == p)
                        {
                            pp++;
                            if (pp > 3) break;
                        }
                        for (j = 0; j < 50; j++)
                        {
                            if (ordinance[pp, j].alive)
                            {
                                for (k = 0; k < 50; k++)
                                {
                                    if (ordinance[p + 4, k].alive)
                                    {
                                        if (ordinance[pp, j].boundingSphere.Intersects(ordinance[p + 4, k].boundingSphere))
                                        {
                                            ordinance[pp, j].alive = false;
                                            uncaptureOrd(pp, j);
                                            // animRate serves as a part's health. A part at 10 hit
                                            // by a level-1 torpedo with damage 5 drops to 5, and a
                                            // second hit takes it to 0 and frees it.
                                            ordinance[p + 4, k].animRate -= (int)ordinance[pp, j].tempVelocity.X;
                                            if (ordinance[p + 4, k].animRate <= 0)
                                            {
                                                ordinance[p + 4, k].alive = false;
                                                uncaptureOrd(p + 4, k);
                                            }
                                            Cue sound;
                                            sound = soundBank.GetCue("explode_05");
                                            sound.Play();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Computer saucer against the planet. immune is set to 25 on every update of
                // contact, so the direct damage lands only on the first contact after immunity has
                // run out, while the sound plays on each update. The extra damageHitPlanet /
                // AIdamageFactor is charged on every update; if those were 10 and 5, that is 2 per
                // update.
                for (i = 0; i < maxAI; i++)
                {
                    if (playerAI[i].alive && playerAI[i].boundingSphere.Intersects(planet.boundingSphere))
                    {
                        if (playerAI[i].immune <= 0)
                        {
                            playerAIInventory[i].energy -= damageHitPlanet;
                        }
                        playerAI[i].immune = 25;
                        Cue sound;
                        sound = soundBank.GetCue("explode_03");
                        sound.Play();
                        activateSheild(playerAI[i], i, planet.location, BlackPencil, true);
                        tempAngle = TurnToFace(playerAI[i].location, planet.location, 0.0f, 10.0f);
                        normal = Vector2.One;
                        normal.X = (float)Math.Cos(tempAngle);
                        normal.Y = (float)Math.Sin(tempAngle);
                        // The same bounce rule as for the moon: a held saucer reflects its
                        // captor's velocity, and a free one moves 2 units per update away from the
                        // centre.
                        if (playerAI[i].captured)
                            playerAI[i].velocity = Vector2.Reflect(player[playerAI[i].enemy].velocity, normal);
                        else
                            playerAI[i].velocity = (playerAI[i].location - planet.location) / Vector2.Distance(playerAI[i].location, planet.location) * 2;
                        playerAI[i].location += playerAI[i].velocity;
                        playerAIInventory[i].energy -= damageHitPlanet / AIdamageFactor;
                        releaseAIifCaptured(i);
                    }
                }

                int sidesAlive;
                bool aiAlive;
                // Elimination and the side count.
                sidesAlive = 0; aiAlive = false;
                for (p = 0; p < 4; p++)
                {
                    // A player dies when energy reaches 0. An alien is spawned at the saucer with
                    // 40% of its velocity and a spin of 0.05 - 0.03 * Next(4), which is one of
                    // 0.05, 0.02, -0.01 or -0.04.
                    if (playerInventory[p].energy <= 0 && player[p].alive)
                    {
                        playerJustDied = true;
                        shutDownDR(p);
                        playerAlien[p].alive = true;
                        playerAlien[p].location = player[p].location;
                        playerAlien[p].velocity = player[p].velocity * 0.4f;
                        playerAlien[p].terminalVelocity = playerAlien[p].velocity.Length();
                        playerAlien[p].scale = Vector2.One * .85f;
                        playerAlien[p].animRotation = 0.05f - 0.03f * random.Next(4);
                        playerAlien[p].mass = 500;
                        // Next(5) returns 0-4, so a pet appears in one death in five on average,
                        // with 60% of the saucer's velocity.
                        i2 = random.Next(5);
                        if (i2 == 3)
                        {
                            playerPet[p].alive = true;
                            playerPet[p].location = player[p].location;
                            playerPet[p].velocity = player[p].velocity * 0.6f;
                            playerPet[p].terminalVelocity = playerPet[p].velocity.Length();
                            playerPet[p].scale = Vector2.One * .85f;
                            playerPet[p].animRotation = 0.05f - 0.03f * random.Next(4);
                            playerPet[p].mass = 400;
                        }
                        if (player[p].captured)
                        {
                            j = player[p].enemy;
                            release = player[p].capturedByZone;
                            drZone[j, release].release(player[p]);
                        }
                        // The dead saucer and its weapon are hidden, and its weapon type is set to
                        // the laser.
                        player[p].alive = false; weapon[p].alive = false; player[p].weaponType = WeaponType.Laser;
                        Cue sound;
                        sound = soundBank.GetCue("out_of_fuel");
                        sound.Play();
                        explodeSaucer(p, player[p]);
                        // Placement points depend on numPlayers: 4 and 1 give none, 3 give 1 for
                        // each place, and 2 give 1 for first and second.
                        if (numPlayers == 4)
                        {
                            firstPoints = 0;
                            secondPoints = 0;
                            thirdPoints = 0;
                        }
                        if (numPlayers == 3)
                        {
                            firstPoints = 1;
                            secondPoints = 1;
                            thirdPoints = 1;
                        }
                        if (numPlayers == 2)
                        {
                            firstPoints = 1;
                            secondPoints = 1;
                            thirdPoints = 0;
                        }
                        if (numPlayers == 1)
                        {
                            firstPoints = 0;
                            secondPoints = 0;
                            thirdPoints = 0;
                        }
                        // Every other living player gains 1 point, and the count of those players
                        // sets the place: 3 means last, 2 third, 1 second and 0 first. In a
                        // three-player game, the first to fall sees two survivors and is placed
                        // third with thirdPoints.
                        j = 0;
                        for (i = 0; i < 4; i++)
                        {
                            if ((i != p) && player[i].alive)
                            {
                                j++;
                                playerInventory[i].points++;
                            }
                        }
                        switch (j)
                        {
                            case 3: playerInventory[p].place = PlaceType.Last; break;
                            case 2: playerInventory[p].points += thirdPoints; playerInventory[p].place = PlaceType.Third; break;
                            case 1: playerInventory[p].points += secondPoints; playerInventory[p].place = PlaceType.Second; break;
                            case 0: playerInventory[p].points += firstPoints; playerInventory[p].place = PlaceType.First; break;
                        }
                        if (playerInventory[p].energy < 0)
                        {
                            playerInventory[p].energy = 0;
                        }
                        // Energy is refilled to full (seven cells minus one), and the level is
                        // recomputed to 6 for the next round.
                        playerInventory[p].energy = player[p].batteryLevelSize * 7 - 1;
                        playerInventory[p].energyLevel = (int)(playerInventory[p].energy / player[p].batteryLevelSize);
                    }
                    // sidesAlive is counted after the death check, so this update's eliminations
                    // are excluded.
                    if (player[p].alive)
                        sidesAlive++;
                    // Shield flashes animate while mass remains and are hidden at 0; index p + 4
                    // is computer slot p.
                    if (shieldHit[p].mass > 0)
                    {
                        shieldHit[p].animateObject();
                    }
                    else shieldHit[p].alive = false;
                    if (shieldHit[p + 4].mass > 0)
                    {
                        shieldHit[p + 4].animateObject();
                    }
                    else shieldHit[p + 4].alive = false;
                }
                for (p = 0; p < maxAI; p++)
                {
                    if (playerAI[p].alive)
                        aiAlive = true;
                }
                // sidesAlive counts living players, plus 1 if any AI saucer lives. A count of 1 after
                // adding the AI therefore means no player is left and the AI side won.
                AIwon = false;
                if (aiAlive)
                {
                    sidesAlive++;
                    if (sidesAlive == 1)
                        AIwon = true;
                }
                // Animation step for stars, saucers, overlays and beams. The phased overlays
                // follow their saucer's position and rotation.
                for (i = 0; i < maxStars; i++)
                {
                    star[i].animateObject();
                }
                for (p = 0; p < 4; p++)
                {
                    player[p].animateObject();
                    phased[p].animateObject(4, 20);
                    phased[p].location = player[p].location;
                    phased[p].rotation = player[p].rotation;

                    for (p2 = 0; p2 < 6; p2++)
                    {
                        if (laser[p, p2].alive)
                            laser[p, p2].animateObject();
                        if (laserReflect[p, p2].alive)
                            laserReflect[p, p2].animateObject();
                    }
                }
                for (i = 0; i < maxAI; i++)
                {
                    // A growing computer saucer is animated with (1, 4), and others with the
                    // defaults.
                    if (playerAI[i].animate == AnimType.Grow)
                        playerAI[i].animateObject(1, 4);
                    else
                        playerAI[i].animateObject();

                    phased[i + 4].animateObject(4, 20);
                    phased[i + 4].location = playerAI[i].location;
                    phased[i + 4].rotation = playerAI[i].rotation;
                }
                // The explosion grows with (1, 50). When growth ends it is switched to shrink,
                // which then runs at (3, 50).
                if (explosion.alive && (explosion.animate == AnimType.Grow))
                {
                    explosion.animateObject(1, 50);

                    if (explosion.animate == AnimType.None)
                        explosion.animate = AnimType.Shrink;
                }
                else
                    explosion.animateObject(3, 50);
                roundSign.animateObject();
                // The round ends when fewer than two sides remain. A computer win gets 30 seconds,
                // long enough for the retry choice below; otherwise the wait is 3 seconds. When
                // the timer expires, survivors take firstPoints and first place, and the round
                // advances.
                if (sidesAlive < 2)
                {
                    if (!endRoundTimer.Running && !endRoundTimer.Expired)
                    {
                        if (AIwon)
                            endRoundTimer.SecondsUntilExpire = 30.0f;
                        else
                            endRoundTimer.SecondsUntilExpire = 3.0f;

                        endRoundTimer.Start();
                    }
                    else if (endRoundTimer.Expired)
                    {
                        for (p = 0; p < 4; p++)
                        {
                            if (player[p].alive)
                            {
                                playerInventory[p].points += firstPoints;
                                playerInventory[p].place = PlaceType.First;
                            }
                        }
                        endRoundTimer.Stop();
                        endRoundTimer.Reset();
                        advanceRound(gametime);
                    }
                }
                else { messageStart.alive = false; messageAI.alive = false; }

                // Retry window after a computer win, open once endRoundTimer.Delta is above 0.02.
                // A steps roundNumber back before advanceRound, so the same round is played again;
                // it also clears that player's points and restores the weapon levels saved for
                // retry. B restarts the game.
                if (sidesAlive < 2 && AIwon && endRoundTimer.Delta > 0.02f)
                {
                    for (p = 0; p < 4; p++)
                    {
                        if (player[p].playing)
                        {
                            if (lastGamePadState[p].Buttons.A == ButtonState.Released &&
                                currentGamePadState[p].Buttons.A == ButtonState.Pressed)
                            {
                                roundNumber--;
                                AIwon = false;
                                restarted = true;
                                playerInventory[p].points = 0;
                                bombWeaponLevel[p] = retryBombWeaponLevel[p];
                                torpWeaponLevel[p] = retryTorpWeaponLevel[p];
                                laserWeaponLevel[p] = retryLaserWeaponLevel[p];
                                endRoundTimer.Stop();
                                endRoundTimer.Reset();
                                advanceRound(gametime);
                            }
                            if (lastGamePadState[p].Buttons.B == ButtonState.Released &&
                                currentGamePadState[p].Buttons.B == ButtonState.Pressed)
                            {
                                endRoundTimer.Stop();
                                endRoundTimer.Reset();
                                restartGame();
                            }
                        }
                    }

                }
                // In a one-player game with no living saucer on either side, the round advances
                // without waiting for the timer.
                if (numPlayers == 1 && sidesAlive < 1)
                {
                    advanceRound(gametime);
                }
                // During a round end, Start skips the wait. The paused and wasPaused guard keeps a
                // Start press that just closed the pause from also skipping; otherwise wasPaused
                // is cleared.
                if (sidesAlive < 2)
                {
                    for (p = 0; p < 4; p++)
                    {
                        if (player[p].playing)
                        {

                            if (lastGamePadState[p].Buttons.Start == ButtonState.Released &&
                                currentGamePadState[p].Buttons.Start == ButtonState.Pressed && !paused && !wasPaused)
                            {
                                advanceRound(gametime);
                            }
                            else wasPaused = false;
                        }
                    }
                }
                // Beams of the computer rows from 8 up are animated here.
                for (p = 8; p < maxOrds; p++)
                {
                    for (p2 = 0; p2 < 6; p2++)
                    {
                        if (laser[p, p2].alive)
                            laser[p, p2].animateObject();
                        if (laserReflect[p, p2].alive)
                            laserReflect[p, p2].animateObject();
                    }
                }
            }
        }
    }
}
