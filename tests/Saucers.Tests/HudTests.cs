/*
 * Each test here starts from GameHarness.NewGame, writes the game's private fields or holds pad
 * buttons, runs frames, and then checks the HUD sprites, the black-hole exit and the icon art by
 * reading fields by name. The harness reuses one game object for every new game, so sprite
 * references fetched before a later NewGame still point at the objects the game keeps drawing, and
 * the battery test relies on that.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Saucers.Tests
{
    public class HudTests
    {
        [Fact]
        public void ASaucerInTheBlackHoleComesBackOutAfterItsTimeAndFliesAway()
        {
            var h = GameHarness.NewGame();
            // The planet as advanceRound sets it when it draws the black hole's slot (9).
            SpriteObject planet = h.Get<SpriteObject>("planet");
            planet.owner = 9;
            // The texture is swapped to that slot's art before reCenter runs, so anything reCenter
            // derives from the sprite uses the black-hole image.
            planet.sprite = h.Get<Texture2D[]>("planetTexture")[planet.owner];
            planet.reCenter();
            // The flag is set alongside the texture because the test builds the black-hole round
            // by hand instead of calling advanceRound.
            h.Set("blackHole", true);
            // The computer and the moon are moved clear of the way out.
            h.AI(0).location = new Vector2(1200, 660);
            SpriteObject moon = h.Get<SpriteObject>("moon");
            moon.location = new Vector2(80, 660);
            moon.velocity = Vector2.Zero;
            SpriteObject ship = h.Player(0);
            // Putting the saucer on the planet's centre makes a single frame enough to swallow it;
            // the asserts then show limbo parks it above the screen, at a negative Y.
            ship.location = planet.location;
            h.Frame();
            Assert.True(ship.inBHLimbo);
            Assert.True(ship.location.Y < 0);

            // Expiring the timer by hand keeps the test independent of wall-clock time, which
            // matters because frames are not on a fixed step.
            h.ExpireTimer("blackholeTimer1");
            h.Frame();
            Assert.False(ship.inBHLimbo);
            // The 40-frame cap turns a saucer that never leaves the black hole into a failed
            // assert instead of an endless loop.
            for (int f = 0; f < 40 && ship.inBlackHole; f++)
                h.Frame();
            Assert.False(ship.inBlackHole);
            // The exit is checked loosely: more than 190 units from the planet's centre, inside 0
            // to 1280 by 0 to 720, back at scale 0.325, and moving outward (a positive dot product
            // of velocity with the offset from the planet) at a speed above 7.
            Assert.True(Vector2.Distance(ship.location, planet.location) > 190);
            Assert.InRange(ship.location.X, 0, 1280);
            Assert.InRange(ship.location.Y, 0, 720);
            Assert.Equal(0.325f, ship.scale.X, 3);
            Assert.True(Vector2.Dot(ship.velocity, ship.location - planet.location) > 0);
            Assert.True(ship.velocity.Length() > 7);
        }

        [Fact]
        public void ABatteryChangePopsItsPanelWithTheIconOfTheNewLevel()
        {
            var h = GameHarness.NewGame();
            Texture2D[] fuelIcon = h.Get<Texture2D[]>("fuelIcon");
            SpriteObject battery = h.Get<SpriteObject[]>("playerSheild")[0];
            // These are the fresh-game baseline: icon fuelIcon[6] and a hidden panel.
            Assert.Same(fuelIcon[6], battery.sprite);
            Assert.False(battery.alive);

            // A panel still growing when a new game starts is put away with it for good.
            h.PlayerInventory(0).energy = h.Player(0).batteryLevelSize + 5;
            h.Frame();
            h = GameHarness.NewGame();
            // The icon index follows energy divided by batteryLevelSize: 3 * size + 5 gives 3 and
            // a remainder, and the asserts expect fuelIcon[3].
            h.PlayerInventory(0).energy = 3 * h.Player(0).batteryLevelSize + 5;
            // Ten frames let the panel finish popping out, after which hud_battery[0] reports
            // captured.
            h.Frame(10);
            Assert.True(h.Get<SpriteObject[]>("hud_battery")[0].captured);
            Assert.True(battery.alive);
            Assert.Same(fuelIcon[3], battery.sprite);
        }

        [Fact]
        public void TheOpenHudStacksTheFiveIconsUnderTheMountPointAndFollowsTheSaucer()
        {
            var h = GameHarness.NewGame();
            SpriteObject hud = h.Get<SpriteObject[]>("hud")[0];
            SpriteObject[] icons =
            {
                h.Get<SpriteObject[]>("playerSheild")[0], h.Get<SpriteObject[]>("playerScore")[0],
                h.Get<SpriteObject[,]>("playerBomb")[0, 0], h.Get<SpriteObject[,]>("playerLaser")[0, 0],
                h.Get<SpriteObject[,]>("playerTorpedo")[0, 0],
            };
            // The computer is kept alive, off the moon's orbit, so no score pops its own panel.
            h.Get<SpriteObject>("moon").location = new Vector2(80, 660);
            // Energy of 7 * size - 1 sits just under seven full steps, so the battery is near full
            // and no hit ends the computer during the frames below.
            h.AIInventory(0).energy = h.AI(0).batteryLevelSize * 7 - 1;
            // The HUD stays open only while the shoulder button is held; letting it go at the end
            // is what closes it.
            h.Button(0, GameHarness.LeftShoulder, true);
            h.Frame(10);
            Assert.True(hud.captured);
            // A column from (223, 289) in the HUD image down, each icon under the last.
            float top = hud.location.Y + (289 - 227) * hud.scale.Y;
            foreach (SpriteObject icon in icons)
            {
                // Each icon's centre lies half its scaled height below the running top, and the
                // top then moves down by the whole scaled height; for a 40-pixel icon at scale
                // 0.5, half is 10 and the next icon starts 20 lower.
                float half = icon.sprite.Height * icon.scale.Y / 2;
                Assert.True(icon.alive);
                Assert.Equal(hud.location.X + (223 - 217) * hud.scale.X, icon.location.X, 2);
                Assert.Equal(top + half, icon.location.Y, 2);
                top += 2 * half;
            }
            // The torpedo icon's offset from the HUD is recorded, the saucer is moved, and one
            // frame later the same offset must hold, showing the HUD and icons move with the
            // saucer.
            Vector2 offset = icons[4].location - hud.location;
            h.Player(0).location += new Vector2(100, 50);
            h.Frame();
            Assert.Equal(offset.X, icons[4].location.X - hud.location.X, 2);
            Assert.Equal(offset.Y, icons[4].location.Y - hud.location.Y, 2);

            h.Button(0, GameHarness.LeftShoulder, false);
            h.Frame();
            Assert.All(icons, icon => Assert.False(icon.alive));
        }

        [Fact]
        public void TheIconsShowEachLevelsArtEvenBackAtLevelOneAndTheScoreUpToSixty()
        {
            var h = GameHarness.NewGame();
            // ContentManager returns its cached instance for an asset already loaded, which lets
            // Assert.Same compare against the textures the game drew with.
            Func<string, Texture2D> art = name => h.Game.Content.Load<Texture2D>("Images/" + name);
            SpriteObject score = h.Get<SpriteObject[]>("playerScore")[0];
            SpriteObject phase = h.Get<SpriteObject[,]>("playerBomb")[0, 0];
            SpriteObject laser = h.Get<SpriteObject[,]>("playerLaser")[0, 0];
            SpriteObject photon = h.Get<SpriteObject[,]>("playerTorpedo")[0, 0];
            SpriteObject[] num = h.Get<SpriteObject[]>("num");
            // Levels are written straight into the game's arrays; a single frame is enough for the
            // icons to show the matching art.
            h.Get<int[]>("bombWeaponLevel")[0] = 4;
            h.Get<int[]>("laserWeaponLevel")[0] = 2;
            h.Get<int[]>("torpWeaponLevel")[0] = 6;
            h.PlayerInventory(0).points = 7;
            h.Frame();
            Assert.Same(art("phase_4"), phase.sprite);
            Assert.Same(art("laser_2"), laser.sprite);
            Assert.Same(art("photon_6"), photon.sprite);
            Assert.Same(num[h.PlayerInventory(0).points].sprite, score.sprite);

            // Dropping every level back to 1 after higher ones catches an icon that keeps a stale
            // texture.
            h.Get<int[]>("bombWeaponLevel")[0] = 1;
            h.Get<int[]>("laserWeaponLevel")[0] = 1;
            h.Get<int[]>("torpWeaponLevel")[0] = 1;
            // 75 points show num[60], so the score icon stops at sixty.
            h.PlayerInventory(0).points = 75;
            h.Frame();
            Assert.Same(art("phase_1"), phase.sprite);
            Assert.Same(art("laser_1"), laser.sprite);
            Assert.Same(art("photon_1"), photon.sprite);
            Assert.Same(num[60].sprite, score.sprite);
        }
    }
}
