/*
 * Runs whole game frames through GameHarness to check how the computers fight: which weapon each
 * round's computer fires, how its torpedoes, beams and missiles reach a player, and how computers
 * react to hits, collisions and death-ray zones. Round starts a new game, jumps straight into the
 * wanted round and places the ships; each test then changes state through Get, Set and Call and
 * steps frames until the expected effect appears or a frame limit runs out. The assertions index
 * the game's arrays directly, so they depend on the row each computer uses: computer p fires into
 * ordinance and laser row p + 8.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace Saucers.Tests
{
    public class ComputersTests
    {
        /// <summary>
        /// Round r with the computer at (250, 600), player one at the given point and the moon
        /// far out of the way.
        /// </summary>
        static GameHarness Round(int r, Vector2 playerAt)
        {
            var h = GameHarness.NewGame();
            // roundNumber is set one below r because advanceRound then moves into round r; for r =
            // 1 it is set to 0.
            h.Set("roundNumber", r - 1);
            h.Call("advanceRound", new GameTime());
            h.Get<SpriteObject>("moon").location = new Vector2(-3000, -3000);
            // The computer of round r sits at index r - 1 of the AI list, so round 1 moves AI(0)
            // and round 6 moves AI(5).
            h.AI(r - 1).location = new Vector2(250, 600);
            h.Player(0).location = playerAt;
            // The computers act before the frame moves the player's sphere: it moves with it here.
            h.Player(0).setBoundingSphere((int)(195 * h.Player(0).scale.X));
            return h;
        }

        /// <summary>
        /// The row is the shooter's row and the slot one shot in it; computer 2 fires into row 10
        /// and computer 8 into row 16.
        /// </summary>
        static SpriteObject Shot(GameHarness h, int row, int slot)
        {
            return h.Get<SpriteObject[,]>("ordinance")[row, slot];
        }

        [Fact]
        public void AComputerFiresItsOwnWeaponAtAPlayerAndDrainsItsBattery()
        {
            var h = Round(1, new Vector2(330, 600));
            float before = h.PlayerInventory(0).energy;
            // Stops at the first frame that changes the player's energy, or after 120 frames, so
            // drained measures the first hit and not a stream of them.
            for (int f = 0; f < 120 && h.PlayerInventory(0).energy == before; f++)
                h.Frame();
            // The fighter's own torpedoes do 0.02 a hit; a photon torpedo would do 2.5.
            float drained = before - h.PlayerInventory(0).energy;
            // The 0.001 slack covers float rounding in the subtraction.
            Assert.True(drained >= h.AI(0).uniqueDamage - 0.001f && drained < 0.5f, "drained " + drained);
        }

        [Fact]
        public void TheCruiserSpreadsItsTorpedoesByItsOwnAim()
        {
            // The cruiser aims up to half a radian off; the default would keep it within 0.15.
            var h = Round(6, new Vector2(650, 600));
            float widest = 0;
            // Sixty fire actions sample the random spread; widest keeps the largest angle between
            // a torpedo's direction and the line from the mount point to the player at (650, 600).
            for (int shot = 0; shot < 60; shot++)
            {
                // actAI is called directly for computer 5, so only the firing behaviour runs and
                // no frame moves the ships between samples.
                h.Call("actAI", AIPersonality.BehaviorType.fireTorps, 5, 0);
                Vector2 from = h.AI(5).location + h.Get<Vector2>("mountingPoint");
                // Row 13 is computer 5's row.
                Vector2 dir = h.Get<Vector2[]>("ordinanceDir")[13];
                // WrapAngle brings the difference into -π..π, so a shot just across the ±π seam
                // counts as a small miss and not as nearly 2π.
                float off = MathHelper.WrapAngle((float)(Math.Atan2(dir.Y, dir.X) - Math.Atan2(600 - from.Y, 650 - from.X)));
                widest = Math.Max(widest, Math.Abs(off));
            }
            // A widest angle above 0.2 proves the spread went past the default 0.15 at least once;
            // the upper bound is the cruiser's half radian.
            Assert.InRange(widest, 0.2f, 0.5f);
        }

        [Fact]
        public void TheHuntersLaserDrainsAPlayerAtLongRange()
        {
            // Long range is the hunter's laser band until it engages and its bands move in.
            // Its aim is made exact here, so the beam cannot miss by chance.
            var h = Round(2, new Vector2(550, 600));
            AIPersonality hunter = h.Get<AIPersonality[]>("playerAIpersonality")[1];
            float accuracy = hunter.laserAccy;
            hunter.laserAccy = 0;
            // The finally puts the accuracy back even when an assertion throws.
            try
            {
                float before = h.PlayerInventory(0).energy;
                // Row 9 is computer 1's beam row, segment 0 its first beam.
                SpriteObject beam = h.Get<SpriteObject[,]>("laser")[9, 0];
                for (int f = 0; f < 5 && !beam.alive; f++)
                    h.Frame();
                Assert.True(beam.alive);
                Assert.True(h.PlayerInventory(0).energy < before);
            }
            finally
            {
                hunter.laserAccy = accuracy;
            }
        }

        [Fact]
        public void AMissileTurnsTowardItsTarget()
        {
            var h = Round(4, new Vector2(520, 600));
            // Row 11 is computer 3's, the computer of round 4.
            SpriteObject missile = Shot(h, 11, 0);
            for (int f = 0; f < 10 && !missile.alive; f++)
                h.Frame();
            Assert.True(missile.alive);
            Assert.Equal(WeaponType.Missile, missile.weaponType);
            Assert.Equal(0, missile.enemy);
            // The target moves up out of the missile's path; the missile bends up after it.
            h.Player(0).location = new Vector2(520, 200);
            // Screen y grows downward, so turning toward a target higher on the screen lowers this
            // angle.
            float heading = (float)Math.Atan2(missile.velocity.Y, missile.velocity.X);
            h.Frame(30);
            Assert.True(missile.alive);
            // A drop of at least 0.05 radian counts as a turn and not as noise.
            Assert.True((float)Math.Atan2(missile.velocity.Y, missile.velocity.X) < heading - 0.05f);
        }

        [Fact]
        public void AComputersOwnShotDoesNotHurtIt()
        {
            var h = Round(3, new Vector2(590, 600));
            float full = h.AIInventory(2).energy;
            for (int f = 0; f < 10 && !Shot(h, 10, 0).alive; f++)
                h.Frame();
            Assert.True(Shot(h, 10, 0).alive);
            // Exact equality: any damage at all from its own shot fails the test.
            Assert.Equal(full, h.AIInventory(2).energy);
        }

        [Fact]
        public void AComputerHitByAPlayerFlashesItsShieldAndShowsItsBattery()
        {
            var h = Round(1, new Vector2(330, 600));
            // Round-start HUD pops settle first.
            h.Frame(10);
            h.AI(0).location = new Vector2(250, 600);
            h.Player(0).location = new Vector2(330, 600);
            // Just over six bars of the fighter's 9, so one torpedo of 5 takes a bar.
            h.AIInventory(0).energy = 54.5f;
            // Player one's right stick points straight left, at the computer, for a single frame
            // only.
            h.Axis(0, GameHarness.RightX, -1f);
            h.Frame();
            h.Axis(0, GameHarness.RightX, 0f);
            for (int f = 0; f < 40 && h.AIInventory(0).energy == 54.5f; f++)
                h.Frame();
            // 54.5 minus one torpedo of 5 gives 49.5, compared to three decimals.
            Assert.Equal(49.5f, h.AIInventory(0).energy, 3);
            SpriteObject shield = h.Get<SpriteObject[]>("shieldHit")[4];
            Assert.True(shield.alive);
            // The flash takes the colour of the player who shot.
            Assert.Equal(h.Player(0).color, shield.color);

            SpriteObject hud = h.Get<SpriteObject[]>("AIhud")[0];
            SpriteObject battery = h.Get<SpriteObject[]>("AI_hudBattery")[0];
            for (int f = 0; f < 20 && !(hud.alive && hud.captured); f++)
                h.Frame();
            Assert.True(hud.alive && hud.captured);
            Assert.True(battery.alive);
            // The battery must lie within half the HUD sprite's scaled width of the HUD's
            // location.
            Assert.True(Vector2.Distance(battery.location, hud.location) < hud.sprite.Width * hud.scale.X / 2);
        }

        [Fact]
        public void AComputerStaysOnScreenAndLeavesADeathRayZoneWhenItCollides()
        {
            // Player one close on its left pushes it away, toward the right edge.
            var h = Round(1, new Vector2(1180, 600));
            int width = h.Game.GraphicsDevice.Viewport.Width;
            AISpriteObject fighter = h.AI(0);
            fighter.location = new Vector2(width - 5, 600);
            // Moving right at 2 a frame from 5 pixels inside the edge, it would be past the edge
            // within three frames unless held on screen.
            fighter.velocity = new Vector2(2, 0);
            h.Frame(5);
            Assert.True(fighter.location.X < width);

            DRZone[,] zones = h.Get<DRZone[,]>("drZone");
            // Player 0's zone 0 is lit and made to hold the fighter as an AI object with index 0.
            zones[0, 0].turnOn(0, 0);
            zones[0, 0].capture(fighter, objectType.AI, 0);
            SpriteObject planet = h.Get<SpriteObject>("planet");
            // One radius left of the planet's location puts the fighter on the planet's rim, so
            // the next frame finds the collision.
            fighter.location = planet.location - new Vector2(planet.boundingSphere.Radius, 0);
            h.Frame();
            Assert.False(fighter.captured);
            Assert.True(zones[0, 0].isEmpty);
        }

        [Fact]
        public void ABossesEscortsHoldFireWhileStunnedThenFight()
        {
            var h = Round(5, new Vector2(330, 600));
            h.AIInventory(4).energy = 0;
            h.Frame();
            Assert.True(h.AI(25).alive && h.AI(26).alive && h.AI(27).alive);
            // Escort 26 starts on the boss's spot, so escort 25 is held beside it.
            AISpriteObject escort = h.AI(25);
            for (int f = 0; f < 10; f++)
            {
                // The escort and player are put back every frame so the escort stays beside the
                // boss and in range of player one.
                escort.location = new Vector2(250, 620);
                h.Player(0).location = new Vector2(330, 600);
                h.Frame();
            }
            // Row 33 is escort 25's row; all 50 slots must stay dark while it is stunned.
            for (int j = 0; j < 50; j++)
                Assert.False(Shot(h, 33, j).alive);
            // Clearing timeToRecoverA ends the stun, so the escort may fire within the next ten
            // frames.
            escort.timeToRecoverA = 0;
            bool fired = false;
            for (int f = 0; f < 10 && !fired; f++)
            {
                escort.location = new Vector2(250, 620);
                h.Player(0).location = new Vector2(330, 600);
                h.Frame();
                fired = Shot(h, 33, 0).alive;
            }
            Assert.True(fired);
            // Assert.Same checks the shot uses the escort's own texture instance, not an equal
            // copy.
            Assert.Same(escort.uniqueWeaponSprite, Shot(h, 33, 0).sprite);
        }

        [Fact]
        public void AShootersMissileFiresTorpedoesAtItsTargetEveryShooterRecycleFrames()
        {
            var h = Round(1, new Vector2(600, 650));
            // The annihilator of round 9 takes the fighter's place in round one.
            h.AI(0).alive = false;
            AISpriteObject annihilator = h.AI(8);
            annihilator.alive = true;
            annihilator.location = new Vector2(250, 650);
            h.AIInventory(8).energy = 100;
            SpriteObject missile = Shot(h, 16, 0);
            for (int f = 0; f < 10 && !missile.alive; f++)
                h.Frame();
            Assert.True(missile.alive);
            Assert.Equal(WeaponType.UniqueMissile, missile.weaponType);
            Assert.Equal(annihilator.uniqueMissileGravityWeight, missile.uniqueWeight);
            Assert.True(missile.shootingOrdinance);
            Assert.Equal(8, missile.shootingFather);
            Assert.False(Shot(h, 16, 1).alive);

            missile.mass = 3 * annihilator.shooterRecycle + 1;
            h.Frame();
            SpriteObject torpedo = Shot(h, 16, 1);
            Assert.True(torpedo.alive);
            Assert.Equal(WeaponType.PhotonTorpedo, torpedo.weaponType);
            // The target at x 600 lies right of the annihilator at 250, so the torpedo must move
            // right.
            Assert.True(torpedo.velocity.X > 0);
            h.AIInventory(8).energy = 0;
        }
    }
}
