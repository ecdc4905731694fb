/*
 * Fires the player's and the computer's weapons in the shared game and checks damage dealt, where
 * beams end, reflections, and what the death ray's zones hold and let go. BeamEnd treats the beam
 * sprite's X scale as its length along the ray, and Centre turns bounding spheres into 2D points
 * so the two can be compared by distance. Death-ray tests either drive the ray from the pad (Y
 * selects it, the right stick lights it, centring the stick puts it out) or call turnOn and
 * capture on drZone entries directly to set up held objects without play.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace Saucers.Tests
{
    public class WeaponsTests
    {
        static Vector2 Centre(BoundingSphere sphere)
        {
            // Z is dropped so a sphere's centre can be measured against 2D locations.
            return new Vector2(sphere.Center.X, sphere.Center.Y);
        }

        static Vector2 BeamEnd(SpriteObject beam)
        {
            // For a direction of (0, 1) and an X scale of 300, the end lies 300 units below the
            // beam's location.
            return beam.location + new Vector2(beam.ray.Direction.X, beam.ray.Direction.Y) * beam.scale.X;
        }

        // The moon is moved out of the beams' way and the computer's battery kept full.
        static GameHarness NewGameWithTheMoonAway()
        {
            var h = GameHarness.NewGame();
            // The moon is sent far off screen, and the computer is forced alive with energy just
            // under seven battery steps, so it stays a target through many hits.
            h.Get<SpriteObject>("moon").location = new Vector2(-3000, -3000);
            h.AI(0).alive = true;
            h.AIInventory(0).energy = h.AI(0).batteryLevelSize * 7 - 1;
            return h;
        }

        // Runs frames with the computer kept still at where.
        static void HoldComputerAt(GameHarness h, Vector2 where, int frames)
        {
            for (int f = 0; f < frames; f++)
            {
                // Location and velocity are reset before every frame, not once, because each frame
                // would otherwise move the computer on.
                h.AI(0).location = where;
                h.AI(0).velocity = Vector2.Zero;
                h.Frame();
            }
        }

        [Fact]
        public void LaserDrainsAComputerInItsBeamAndStopsAtThePlanet()
        {
            var h = NewGameWithTheMoonAway();
            SpriteObject planet = h.Get<SpriteObject>("planet");
            SpriteObject beam = h.Get<SpriteObject[,]>("laser")[0, 0];
            // damageLaser[0] is the per-update amount the first half expects the computer to lose.
            float damage = h.Get<float[]>("damageLaser")[0];
            // X selects the laser; the assert confirms the switch before aiming.
            h.Press(0, GameHarness.X);
            Assert.Equal(WeaponType.Laser, h.Player(0).weaponType);

            // Straight down from the saucer, clear of the planet: the computer loses the level's
            // damage every update (a frame may run more than one), and the beam ends on its shield.
            float before = h.AIInventory(0).energy;
            // Positive Y on SDL's stick points down, aiming the beam at the computer 300 below.
            h.Axis(0, GameHarness.RightY, 1f);
            HoldComputerAt(h, h.Player(0).location + new Vector2(0, 300), 10);
            Assert.True(beam.alive);
            // Energy lost divided by per-update damage counts the updates that hit: at least ten
            // over ten frames, and whole, so 12 updates give 12.00 while a partial hit would fail
            // the rounding check.
            float hits = (before - h.AIInventory(0).energy) / damage;
            Assert.True(hits >= 9.99f);
            Assert.Equal(System.Math.Round(hits), hits, 2);
            // The beam stopping on the shield means its end lies one shield radius from the
            // computer's centre, within half a unit.
            Assert.Equal(h.AI(0).boundingSphere.Radius, Vector2.Distance(BeamEnd(beam), Centre(h.AI(0).boundingSphere)), 0.5f);

            // From left of the planet, with the computer right of it: the beam ends on the planet
            // and is reflected there, and the computer is spared.
            h.Player(0).location = planet.location - new Vector2(400, 0);
            h.Player(0).velocity = Vector2.Zero;
            h.Axis(0, GameHarness.RightX, 1f);
            h.Axis(0, GameHarness.RightY, 0f);
            Vector2 behind = planet.location + new Vector2(300, 0);
            before = h.AIInventory(0).energy;
            HoldComputerAt(h, behind, 5);
            Assert.Equal(before, h.AIInventory(0).energy);
            Assert.Equal(planet.boundingSphere.Radius, Vector2.Distance(BeamEnd(beam), Centre(planet.boundingSphere)), 0.5f);
            SpriteObject reflection = h.Get<SpriteObject[,]>("laserReflect")[0, 0];
            Assert.True(reflection.alive);
            // The reflection sprite is placed exactly at the beam's end on the planet.
            Assert.Equal(BeamEnd(beam), reflection.location);
        }

        [Fact]
        public void AComputersBeamHurtsPlayersButNotComputers()
        {
            var h = NewGameWithTheMoonAway();
            // Row 8 of the beam array is the slot passed to fireLaser below with 8 as its first
            // argument.
            SpriteObject beam = h.Get<SpriteObject[,]>("laser")[8, 0];
            h.AI(0).location = h.Player(0).location + new Vector2(300, 0);
            h.Frame();
            // The computer aims itself (laserRotation) and fires from inside its own shield.
            h.AI(0).laserRotation = MathHelper.Pi;
            beam.location = h.AI(0).location;
            float playerBefore = h.PlayerInventory(0).energy;
            float computerBefore = h.AIInventory(0).energy;
            // One direct call fires a single shot, so the player loses exactly one level's damage,
            // damageLaser at AIlaserWeaponLevel[0] - 1, while the computer's energy must stay
            // untouched although the beam starts inside its shield.
            h.Call("fireLaser", 8, 0, beam, false, false);
            Assert.True(h.AI(0).alive);
            float damage = h.Get<float[]>("damageLaser")[h.Get<int[]>("AIlaserWeaponLevel")[0] - 1];
            Assert.Equal(playerBefore - damage, h.PlayerInventory(0).energy, 4);
            Assert.Equal(computerBefore, h.AIInventory(0).energy);
        }

        [Fact]
        public void DeathRayHoldsAShipInItsBigZoneUntilTheRayGoesDark()
        {
            var h = GameHarness.NewGame();
            // With roundNumber 0, advanceRound brings the game to round one again with the second
            // saucer marked playing.
            h.Player(1).playing = true;
            h.Set("roundNumber", 0);
            h.Call("advanceRound", new GameTime());
            h.Press(0, GameHarness.Y);
            Assert.Equal(WeaponType.DeathRay, h.Player(0).weaponType);
            h.Axis(0, GameHarness.RightX, 1f);
            h.Frame(20);
            // drZone[0, 0] is the zone the asserts confirm is the big one once the ray is lit for
            // 20 frames.
            DRZone big = h.Get<DRZone[,]>("drZone")[0, 0];
            Assert.True(h.Get<bool[]>("deathRayOn")[0]);
            Assert.True(big.isActive && big.bigZone);

            // The second saucer is dropped on the zone's centre; after ten frames it is held
            // there, recorded as a Ship with enemy 1.
            h.Player(1).location = Centre(big.bSphere);
            h.Frame(10);
            Assert.True(h.Player(1).captured);
            Assert.Equal(objectType.Ship, big.capturedObject);
            Assert.Equal(1, big.enemy);
            Assert.Equal(Centre(big.bSphere), h.Player(1).location);

            // Centring the stick puts the ray out in one frame, which frees the ship, resets its
            // capturedByZone to 99 and empties the zone.
            h.Axis(0, GameHarness.RightX, 0f);
            h.Frame();
            Assert.False(h.Player(1).captured);
            Assert.Equal(99, h.Player(1).capturedByZone);
            Assert.False(big.isActive);
            Assert.Equal(objectType.None, big.capturedObject);
        }

        [Fact]
        public void SwitchingWeaponLetsGoOfEveryKindOfHeldThing()
        {
            var h = GameHarness.NewGame();
            DRZone[,] zones = h.Get<DRZone[,]>("drZone");
            SpriteObject[,] ordinance = h.Get<SpriteObject[,]>("ordinance");
            SpriteObject[] held = { h.Get<SpriteObject>("moon"), h.AI(0), h.Player(1),
                h.Get<SpriteObject[]>("playerAlien")[2], h.Get<SpriteObject[]>("playerPet")[3], ordinance[5, 2] };
            // All seven zones are turned on by hand and deathRayOn set, matching a lit ray without
            // any pad input.
            for (int k = 0; k < 7; k++)
                zones[0, k].turnOn(0, k);
            h.Get<bool[]>("deathRayOn")[0] = true;
            // One object of each kind is captured; the extra arguments give its index, and for the
            // part both ordinance indices.
            zones[0, 0].capture(held[0], objectType.Moon);
            zones[0, 1].capture(held[1], objectType.AI, 0);
            zones[0, 2].capture(held[2], objectType.Ship, 1);
            zones[0, 3].capture(held[3], objectType.Alien, 2);
            zones[0, 4].capture(held[4], objectType.Pet, 3);
            zones[0, 5].capture(held[5], objectType.Part, 5, 2);

            // Pressing A changes weapon, which must put the ray out and free every captured object
            // whatever its kind.
            h.Press(0, GameHarness.A);
            Assert.False(h.Get<bool[]>("deathRayOn")[0]);
            for (int k = 0; k < 7; k++)
                Assert.False(zones[0, k].isActive);
            foreach (SpriteObject thing in held)
            {
                Assert.False(thing.captured);
                Assert.Equal(99, thing.capturedByZone);
            }
        }

        [Fact]
        public void WhatMovesIntoTheBigZoneIsWhatItLetsGoOf()
        {
            var h = GameHarness.NewGame();
            DRZone[,] zones = h.Get<DRZone[,]>("drZone");
            SpriteObject alien = h.Get<SpriteObject[]>("playerAlien")[1];
            // The alien is given its art and made alive so the zones treat it as a live object.
            alien.sprite = h.Get<Microsoft.Xna.Framework.Graphics.Texture2D[]>("selectorAlien")[1];
            alien.alive = true;
            h.Press(0, GameHarness.Y);
            h.Axis(0, GameHarness.RightX, 1f);
            h.Frame(3);
            // Captured by zone 3, the alien is held by zone 0 one frame later, with capturedByZone
            // 0; putting the ray out then frees it.
            zones[0, 3].capture(alien, objectType.Alien, 1);
            h.Frame();
            Assert.Equal(objectType.Alien, zones[0, 0].capturedObject);
            Assert.Equal(0, alien.capturedByZone);

            h.Axis(0, GameHarness.RightX, 0f);
            h.Frame();
            Assert.False(alien.captured);
        }

        [Fact]
        public void AHitTakesALitRayAwayButNotADarkOne()
        {
            var h = GameHarness.NewGame();
            // The black hole is off so the planet gives the saucer a plain hit.
            h.Set("blackHole", false);
            SpriteObject planet = h.Get<SpriteObject>("planet");
            h.Press(0, GameHarness.Y);

            // Dark: hitting the planet leaves the ray selected.
            h.Player(0).location = planet.location - new Vector2(planet.boundingSphere.Radius, 0);
            h.Frame();
            Assert.Equal(WeaponType.DeathRay, h.Player(0).weaponType);

            // Lit: the next hit puts it out and falls back to torpedoes.
            h.Axis(0, GameHarness.RightX, 1f);
            // Three frames of the right stick light the ray before the second hit.
            h.Frame(3);
            Assert.True(h.Get<bool[]>("deathRayOn")[0]);
            h.Player(0).location = planet.location - new Vector2(planet.boundingSphere.Radius, 0);
            h.Frame();
            // A lit ray's hit falls back to torpedoes and also kills the weapon sprite and turns
            // off the big zone.
            Assert.Equal(WeaponType.PhotonTorpedo, h.Player(0).weaponType);
            Assert.False(h.Get<bool[]>("deathRayOn")[0]);
            Assert.False(h.Get<SpriteObject[]>("weapon")[0].alive);
            Assert.False(h.Get<DRZone[,]>("drZone")[0, 0].isActive);
        }

        [Fact]
        public void APartThatEndsWhileHeldEmptiesItsZone()
        {
            var h = GameHarness.NewGame();
            DRZone zone = h.Get<DRZone[,]>("drZone")[0, 3];
            SpriteObject part = h.Get<SpriteObject[,]>("ordinance")[5, 1];
            // The part is captured with mass 1; one frame later it has ended, and the zone must
            // then read None and enemy 99, as after a release.
            zone.turnOn(0, 3);
            part.alive = true;
            part.mass = 1;
            zone.capture(part, objectType.Part, 5, 1);
            h.Frame();
            Assert.False(part.alive);
            Assert.False(part.captured);
            Assert.Equal(objectType.None, zone.capturedObject);
            Assert.Equal(99, zone.enemy);
        }
    }
}
