/*
 * Runs the game as a series of rounds. initGame works out who is playing from the connected pads,
 * resets their weapons and calls advanceRound. advanceRound either moves to the winner screen or
 * picks a planet and moon and clears the players, computers, shots and timers for a new round.
 * Each frame, Update reads the pads and steps the current gameState, and Draw paints that state;
 * drawWinner ranks the players once per game. gameState, roundNumber, planetHistory, initWinner
 * and the pad states are shared across these calls.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Saucers
{
    /// <summary>
    /// The game loop: a new game, its rounds, and one update and draw a frame.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The layout is measured on a 1280x720 screen; scale maps it to the real viewport.
        /// </summary>
        float scale
        {
            // Only the height is used, so a 1920x1080 viewport gives 1.5 on both axes.
            get { return GraphicsDevice.Viewport.Height / 720f; }
        }

        Vector2 scaleXY(Vector2 point)
        {
            // Unlike scale, each axis is mapped on its own, so (160, 120) on a 1920x1080 viewport
            // becomes (240, 180).
            return new Vector2(point.X * GraphicsDevice.Viewport.Width / 1280f, point.Y * GraphicsDevice.Viewport.Height / 720f);
        }

        /// <summary>
        /// The angle from currentAngle toward the direction of faceThis, turned at most turnSpeed
        /// and wrapped to -Pi..Pi.
        /// </summary>
        public static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            // The angle runs from position toward faceThis, with Y growing downward, as on screen.
            float desiredAngle = (float)Math.Atan2(faceThis.Y - position.Y, faceThis.X - position.X);
            // Wrapping before the clamp makes the turn take the short way round. From 3 toward -3,
            // the raw difference of -6 wraps to about 0.28, so the angle turns through Pi instead
            // of back. Callers here pass 10, which is more than Pi, so the turn is never held
            // back.
            float difference = MathHelper.Clamp(MathHelper.WrapAngle(desiredAngle - currentAngle), -turnSpeed, turnSpeed);
            return MathHelper.WrapAngle(currentAngle + difference);
        }

        public static Vector2 RotateVector2(Vector2 point, float radians, Vector2 pivot)
        {
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            Vector2 offset = point - pivot;
            // This is the usual rotation about pivot. For example, (1, 0) turned by Pi/2 about
            // zero gives (0, 1).
            return pivot + new Vector2(offset.X * cos - offset.Y * sin, offset.X * sin + offset.Y * cos);
        }

        void resetPlanetBoundingSphere(SpriteObject body)
        {
            resetBoundingSphere(body, planetSpecs[body.owner]);
        }

        void resetMoonBoundingSphere(SpriteObject body)
        {
            resetBoundingSphere(body, moonSpecs[body.owner]);
        }

        /// <summary>
        /// A spec's X, Y is the body's centre in its image and Z its radius, in image pixels.
        /// </summary>
        void resetBoundingSphere(SpriteObject body, Vector3 spec)
        {
            // The spec point is taken relative to the sprite's pivot, scaled, and rotated with the
            // body. For example, spec X 100 with center X 80 at scale 0.5 puts the sphere 10 to
            // the side before rotation.
            Vector2 offset = RotateVector2((new Vector2(spec.X, spec.Y) - body.center) * body.scale, body.rotation, Vector2.Zero);
            // The radius uses only the X scale.
            body.setBoundingSphere(new Vector3(offset, spec.Z * body.scale.X));
        }

        /// <summary>
        /// A new game: every player whose pad is connected plays (player one always), each in
        /// the saucer LoadContent gave it, with a full battery and the weapons at their floors.
        /// </summary>
        private void initGame()
        {
            numPlayers = 0;
            for (int p = 0; p < maxPlayers; p++)
            {
                // Player one plays even without a connected pad, so numPlayers is at least 1 when
                // maxPlayers is above 0.
                player[p].playing = (p == 0) || GamePad.GetState(playerIndex[p]).IsConnected;
                if (player[p].playing)
                    numPlayers++;
                player[p].mountPoint = selector[p].mountPoint;
                player[p].reCenter();
                // A fresh Inventory replaces the last game's. The torpedo, bomb and laser stocks
                // then start at their minimums, and each weapon starts at level 1.
                playerInventory[p] = new Inventory();
                playerInventory[p].photonTorps = minPhotonTorps;
                playerInventory[p].phaseBombs = minPhaseBombs;
                playerInventory[p].laserPower = minLaserPower;
                torpWeaponLevel[p] = 1;
                bombWeaponLevel[p] = 1;
                laserWeaponLevel[p] = 1;
            }
            // A phase bomb stuns for two seconds. A lone player's crashes cost more, and the
            // computers' extra crash damage is divided among the players.
            stunTime = 120;
            damageHitPlanet = (numPlayers == 1) ? damageHitPlanetSingle : damageHitPlanetMulti;
            // With three players, for example, AIdamageFactor is 3.
            AIdamageFactor = numPlayers;
            for (int i = 0; i < maxStars; i++)
            {
                star[i].location = new Vector2(random.Next(GraphicsDevice.Viewport.Width), random.Next(GraphicsDevice.Viewport.Height));
                // The star sizes cycle through the first three entries of starSize.
                star[i].scale = Vector2.One * starSize[i % 3];
                star[i].animate = AnimType.Twinkle;
            }
            // Clearing this makes drawWinner rank the players again at the end of this game.
            initWinner = false;
            winnerScreen.alive = true;
            singleWinnerScreen.alive = true;
            purchaseScreen.alive = true;
            roundNumber = 0;
            // advanceRound raises roundNumber from 0 to 1. It does not read gameTime, so an empty
            // GameTime is enough here.
            advanceRound(new GameTime());
        }

        private void restartGame()
        {
            initGame();
        }

        /// <summary>
        /// Ends the round and starts the next one, or past the last round shows the winner.
        /// </summary>
        private void advanceRound(GameTime gameTime)
        {
            int p, i, j;
            roundNumber++;
            // With numberRounds of 3, the fourth call lands here and leaves everything else as it
            // was for the winner screen.
            if (roundNumber > numberRounds)
            {
                gameState = GameState.CelebrateWinner;
                return;
            }
            gameState = GameState.PlayingGame;

            // A new planet, never one of the recent ones; the trial has only the first few.
            int available = Guide.IsTrialMode ? maxPlanetInTrial : maxPlanets;
            // recent is how many of the newest history entries to avoid: 0 in round 1, so any
            // planet can come up. The cap of available - 1 leaves at least one planet free, so the
            // loop below always ends. With 3 planets available, the last 2 picks are avoided.
            int recent = Math.Min(Math.Min(roundNumber - 1, planetHistory.Length), available - 1);
            do
            {
                tempRand = random.Next(available);
            } while (Array.IndexOf(planetHistory, tempRand, 0, recent) >= 0);
            // The history shifts along by one, dropping its oldest entry, and the new pick goes in
            // front.
            Array.Copy(planetHistory, 0, planetHistory, 1, planetHistory.Length - 1);
            planetHistory[0] = tempRand;
            planet.owner = tempRand;
            planet.sprite = planetTexture[planet.owner];
            planet.reCenter();
            planet.location = screenCenter;
            planet.rotation = 0;
            planet.alive = true;
            resetPlanetBoundingSphere(planet);
            // The black-hole behaviour comes from which planet was drawn, not from a separate
            // roll.
            blackHole = (planet.owner == blackholePlanet);
            blackholeExitSpinRate = blackholeStartingSpin;

            // The moon starts above the planet, moving sideways at the speed of a circular orbit.
            moon.owner = random.Next(maxMoons);
            moon.sprite = moonTexture[moon.owner];
            moon.reCenter();
            // At 720 pixels high the moon starts 300 above the planet's centre. Its sideways speed
            // is sqrt(planet.mass / 1750 * orbit).
            float orbit = 300 * scale;
            moon.location = planet.location - new Vector2(0, orbit);
            moon.velocity = new Vector2((float)Math.Sqrt(planet.mass / 1750 * orbit), 0);
            moon.rotation = 0;
            moon.alive = true;
            moon.captured = false;
            moon.enemy = 99;
            moon.capturedByZone = 99;
            moon.immune = 0;
            resetMoonBoundingSphere(moon);

            // There is one corner of the 1280x720 layout for each of four players, so maxPlayers
            // above four would index past this array.
            Vector2[] start = { new Vector2(160, 120), new Vector2(1120, 120), new Vector2(1120, 600), new Vector2(160, 600) };
            for (p = 0; p < maxPlayers; p++)
            {
                // A ship that is not playing stays dead for the whole round.
                player[p].alive = player[p].playing;
                player[p].location = scaleXY(start[p]);
                player[p].velocity = Vector2.Zero;
                player[p].scale = Vector2.One * 0.325f;
                player[p].captured = false;
                player[p].capturedByZone = 99;
                player[p].enemy = 99;
                player[p].stunned = false;
                player[p].inBlackHole = false;
                player[p].inBHLimbo = false;
                player[p].animate = AnimType.None;
                player[p].animRotation = 0;
                player[p].immune = 0;
                player[p].weaponType = WeaponType.PhotonTorpedo;
                weapon[p].alive = false;
                deathRayOn[p] = false;
                // Energy starts one short of seven battery sizes, for example 699 for a size of
                // 100, with energyLevel 6.
                playerInventory[p].energy = player[p].batteryLevelSize * 7 - 1;
                playerInventory[p].energyLevel = 6;
                playerInventory[p].lastEnergyLevel = 6;
                playerInventory[p].place = PlaceType.Last;
                // The retry levels are saved only when a round was not restarted. restarted is
                // cleared right after this loop, so the next round saves them again.
                if (!restarted)
                {
                    retryTorpWeaponLevel[p] = torpWeaponLevel[p];
                    retryBombWeaponLevel[p] = bombWeaponLevel[p];
                    retryLaserWeaponLevel[p] = laserWeaponLevel[p];
                }
                for (j = 0; j < maxDRZone; j++)
                    drZone[p, j].turnOff();
                playerAlien[p].alive = false;
                playerAlien[p].captured = false;
                playerPet[p].alive = false;
                playerPet[p].captured = false;
                playerAlienBubble[p].alive = false;
                playerPetBubble[p].alive = false;
                // The panels are put away with their animation, so the next change pops them.
                foreach (SpriteObject panel in new[] { hud[p], hud_battery[p], hud_laser[p], hud_phase[p], hud_photon[p], hud_score[p] })
                {
                    panel.alive = false;
                    panel.animate = AnimType.None;
                }
            }
            restarted = false;
            // Each black-hole timer is stopped and zeroed, so none carries over into a new planet.
            blackholeTimer1.Stop(); blackholeTimer1.Reset();
            blackholeTimer2.Stop(); blackholeTimer2.Reset();
            blackholeTimer3.Stop(); blackholeTimer3.Reset();
            blackholeTimer4.Stop(); blackholeTimer4.Reset();

            // Only the round's computer is in play.
            for (i = 0; i < maxAI; i++)
            {
                // Every computer is first put away, reset and disengaged. Then only the one for
                // this round is brought back below.
                playerAI[i].alive = false;
                playerAI[i].captured = false;
                playerAI[i].capturedByZone = 99;
                playerAI[i].enemy = 99;
                playerAI[i].stunned = false;
                playerAI[i].inBHLimbo = false;
                playerAI[i].animate = AnimType.None;
                playerAI[i].velocity = Vector2.Zero;
                playerAIpersonality[i].disengage();
                // AIWeaponLevels packs the laser, torpedo and bomb levels as X, Y and Z. Each is
                // written both to the shared arrays that actAI reads and to the saucer itself.
                AIlaserWeaponLevel[i] = playerAI[i].laserWeaponLevel = (int)AIWeaponLevels[i].X;
                AItorpWeaponLevel[i] = playerAI[i].torpWeaponLevel = (int)AIWeaponLevels[i].Y;
                AIbombWeaponLevel[i] = playerAI[i].bombWeaponLevel = (int)AIWeaponLevels[i].Z;
                AIhud[i].alive = false;
                AI_hudBattery[i].alive = false;
            }
            // Round N uses computer N - 1, so round 1 brings out playerAI[0]. This needs maxAI to
            // be at least numberRounds.
            AISpriteObject ai = playerAI[roundNumber - 1];
            ai.alive = true;
            ai.location = scaleXY(new Vector2(1100, 360));
            ai.rotation = 0;
            // The computer's inventory is indexed by its owner, not by the round.
            playerAIInventory[ai.owner].energy = ai.batteryLevelSize * 7 - 1;
            playerAIInventory[ai.owner].energyLevel = 6;
            playerAIInventory[ai.owner].lastEnergyLevel = 6;

            // Every shot, laser, part and flash of the last round is cleared.
            for (i = 0; i < maxOrds; i++)
            {
                // Rows 0-3 hold the players' shots, rows 4-7 their saucer parts, and rows from 8
                // the computers' shots. Each row has 50 slots.
                for (j = 0; j < 50; j++)
                {
                    ordinance[i, j].alive = false;
                    ordinance[i, j].captured = false;
                    ordinance[i, j].shootingFather = 99;
                    ordinance[i, j].shootingOrdinance = false;
                    ordinance[i, j].bounced = false;
                }
                for (j = 0; j < maxLaser; j++)
                {
                    laser[i, j].alive = false;
                    laserReflect[i, j].alive = false;
                }
            }
            for (i = 0; i < shieldHit.Length; i++)
            {
                shieldHit[i].alive = false;
                shieldHit[i].mass = 0;
            }
            explosion.alive = false;
            // Both timers stop and go back to zero, and showedRounds is cleared, so the new
            // round's opening signs run again.
            endRoundTimer.Stop();
            endRoundTimer.Reset();
            screenTimer.Stop();
            screenTimer.Reset();
            showedRounds = false;
        }

        protected override void Update(GameTime gameTime)
        {
            for (int p = 0; p < maxPlayers; p++)
            {
                // The old state is kept before the pad is read, so a press can be found as
                // released last frame and pressed now.
                lastGamePadState[p] = currentGamePadState[p];
                currentGamePadState[p] = GamePad.GetState(playerIndex[p]);
            }
            // The audio engine and rumble are updated every frame, whatever the game state.
            engine.Update();
            rumbler.updateRumblers();
            switch (gameState)
            {
                case GameState.PlayingGame:
                    PlayingGameUpdate(gameTime);
                    break;
                case GameState.CelebrateWinner:
                    for (int p = 0; p < maxPlayers; p++)
                    {
                        // Only a fresh Start press by a playing player restarts. The break leaves
                        // only the player loop, so one restart happens per frame.
                        if (player[p].playing && lastGamePadState[p].Buttons.Start == ButtonState.Released &&
                            currentGamePadState[p].Buttons.Start == ButtonState.Pressed)
                        {
                            restartGame();
                            break;
                        }
                    }
                    break;
            }
            base.Update(gameTime);
        }

        void drawSprite(SpriteObject sprite)
        {
            // A sprite is drawn only when it is alive and not invisible. Its animation rotation
            // and scale are added on top of the base values.
            if (sprite.alive && !sprite.invisible)
            {
                spriteBatch.Draw(sprite.sprite, sprite.location, null, sprite.color, sprite.rotation + sprite.animRotation,
                    sprite.center, sprite.scale + sprite.animScale, sprite.effects, 0);
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(PaperColor);
            // Every state draws inside this single Begin and End pair.
            spriteBatch.Begin();
            switch (gameState)
            {
                case GameState.PlayingGame:
                    drawRound();
                    break;
                case GameState.PurchaseGame:
                    drawSprite(purchaseScreen);
                    break;
                case GameState.CelebrateWinner:
                    drawWinner();
                    break;
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }

        void drawRound()
        {
            int i, j, p;
            // The background is stretched over the whole viewport.
            spriteBatch.Draw(background, GraphicsDevice.Viewport.Bounds, Color.White);
            for (i = 0; i < maxStars; i++)
                drawSprite(star[i]);
            drawSprite(planet);
            drawSprite(moon);
            // Shots of players and computers, then the players' parts with the HUD panels under
            // them and the HUD icons over them.
            for (i = 0; i < maxOrds; i++)
            {
                // The HUD panels are drawn just before row 4, the first row of saucer parts. This
                // puts them over every player's shots and under the parts.
                if (i == 4)
                {
                    for (p = 0; p < maxPlayers; p++)
                    {
                        drawSprite(hud[p]);
                        drawSprite(hud_battery[p]);
                        drawSprite(hud_score[p]);
                        drawSprite(hud_phase[p]);
                        drawSprite(hud_laser[p]);
                        drawSprite(hud_photon[p]);
                    }
                }
                for (j = 0; j < 50; j++)
                    drawSprite(ordinance[i, j]);
                // A reflection shows while its beam bounces off the planet.
                for (j = 0; j < maxLaser; j++)
                {
                    drawSprite(laser[i, j]);
                    // The reflection is drawn only while its beam is alive and bounced.
                    if (laser[i, j].alive && laser[i, j].bounced)
                        drawSprite(laserReflect[i, j]);
                }
            }
            for (i = 0; i < maxAI; i++)
            {
                // The computers draw themselves. Their stun overlay and shield flash use entries i
                // + 4, matching the offset activateSheild gives a computer.
                playerAI[i].draw(spriteBatch);
                if (playerAI[i].alive && playerAI[i].stunned)
                    drawSprite(phased[i + 4]);
                drawSprite(shieldHit[i + 4]);
                drawSprite(AIhud[i]);
                drawSprite(AI_hudBattery[i]);
            }
            for (p = 0; p < maxPlayers; p++)
            {
                // The players come after the computers, so they are drawn over them. The alien,
                // pet, bubbles and inventory icons go on top of each ship.
                drawSprite(player[p]);
                if (player[p].alive)
                {
                    drawSprite(weapon[p]);
                    if (player[p].stunned)
                        drawSprite(phased[p]);
                }
                drawSprite(shieldHit[p]);
                drawSprite(playerAlien[p]);
                drawSprite(playerPet[p]);
                drawSprite(playerAlienBubble[p]);
                drawSprite(playerPetBubble[p]);
                drawSprite(playerSheild[p]);
                drawSprite(playerScore[p]);
                drawSprite(playerBomb[p, 0]);
                drawSprite(playerLaser[p, 0]);
                drawSprite(playerTorpedo[p, 0]);
            }
            // The explosion, round sign, round digits and messages are drawn last, over the whole
            // scene.
            explosion.draw(spriteBatch);
            drawSprite(roundSign);
            drawSprite(digits[4, 0]);
            drawSprite(digits[4, 1]);
            drawSprite(messageStart);
            drawSprite(messageAI);
        }

        /// <summary>
        /// The winner screen, with the points of the first three places on their medals.
        /// </summary>
        void drawWinner()
        {
            if (!initWinner)
            {
                int[] order = { 0, 1, 2, 3 };
                // The sort runs from highest points down, and a player not playing counts as -1 so
                // it sorts last. With points 3, 5, 1 for players 0, 1, 3 and player 2 out, the
                // order is 1, 0, 3, 2.
                Array.Sort(order, (a, b) => (player[b].playing ? playerInventory[b].points : -1).CompareTo(player[a].playing ? playerInventory[a].points : -1));
                SpriteObject[] medal = { medal1Digits, medal2Digits, medal3Digits };
                for (int m = 0; m < medal.Length; m++)
                {
                    // Each medal shows its place's points, capped at the last number graphic. A
                    // medal stays hidden if its place belongs to a player not playing, so in a
                    // two-player game the third medal does not show.
                    medal[m].sprite = num[Math.Min(playerInventory[order[m]].points, maxNums - 1)].sprite;
                    medal[m].reCenter();
                    medal[m].alive = player[order[m]].playing;
                }
                // Setting this keeps the ranking from being redone every frame until initGame
                // clears it.
                initWinner = true;
            }
            // A lone player gets its own winner screen.
            drawSprite((numPlayers == 1) ? singleWinnerScreen : winnerScreen);
            drawSprite(medal1Digits);
            drawSprite(medal2Digits);
            drawSprite(medal3Digits);
        }
    }
}
