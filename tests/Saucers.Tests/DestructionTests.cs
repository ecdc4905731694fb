/*
 * Checks what follows a saucer's destruction, frame by frame through GameHarness: the wreck's
 * parts, the escaped alien and its bubble, the survivors' points, and how shots, the planet and
 * living ships treat the alien and the parts. TwoPlayerRound builds round one with player 1
 * playing so the round goes on after player 0 dies; each test then empties player 0's battery and
 * runs a frame. Player 0's parts live in ordinance row 4 and its alien in playerAlien[0].
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Saucers.Tests
{
    public class DestructionTests
    {
        /// <summary>
        /// Round one again with player 1 (no pad) in it too, so that it goes on when player 0
        /// dies. Its computer is moved below the planet, away from everything.
        /// </summary>
        static GameHarness TwoPlayerRound()
        {
            var h = GameHarness.NewGame();
            h.Player(1).playing = true;
            // roundNumber 0 and one advanceRound give round one.
            h.Set("roundNumber", 0);
            h.Call("advanceRound", new GameTime());
            h.AI(0).location = new Vector2(640, 650);
            return h;
        }

        static SpriteObject Alien(GameHarness h)
        {
            return h.Get<SpriteObject[]>("playerAlien")[0];
        }

        [Fact]
        public void ASaucerAtZeroEnergyLeavesPartsAnAlienAndPointsForTheSurvivors()
        {
            var h = TwoPlayerRound();
            Vector2 wreck = h.Player(0).location;
            int points = h.PlayerInventory(1).points;
            // Zero energy alone is set; the next frame does the destroying.
            h.PlayerInventory(0).energy = 0;
            h.Frame();
            Assert.False(h.Player(0).alive);
            // The survivor gains exactly one point.
            Assert.Equal(points + 1, h.PlayerInventory(1).points);
            Assert.True(h.Get<AISpriteObject>("explosion").alive);
            Assert.Same(h.Get<Texture2D[]>("selectorAlien")[0], Alien(h).sprite);
            Assert.True(h.Get<SpriteObject[]>("playerAlienBubble")[0].alive);

            // The escaped alien flies and is drawn; its own parts fly off through it.
            h.Frame(10);
            Assert.True(Alien(h).alive);
            SpriteObject[,] ordinance = h.Get<SpriteObject[,]>("ordinance");
            // Slots 0 to 7 of row 4 must each be a live part drawn with a saucerParts texture and
            // more than 5 pixels from the wreck after ten frames.
            for (int j = 0; j < 8; j++)
            {
                Assert.True(ordinance[4, j].alive);
                Assert.Contains(ordinance[4, j].sprite, h.Get<Texture2D[]>("saucerParts"));
                Assert.True(Vector2.Distance(wreck, ordinance[4, j].location) > 5);
            }
        }

        [Fact]
        public void AnotherPlayersShotBehindASpentOneStillHitsAWreckPart()
        {
            var h = TwoPlayerRound();
            h.PlayerInventory(0).energy = 0;
            h.Frame();
            SpriteObject[,] ordinance = h.Get<SpriteObject[,]>("ordinance");
            // Part 0 is stopped at (400, 650) so the shot put on the same spot overlaps it in the
            // next frame.
            SpriteObject part = ordinance[4, 0];
            part.location = new Vector2(400, 650);
            part.velocity = Vector2.Zero;
            // Player 1's first shot is spent; its second is alive on the part.
            ordinance[1, 0].alive = false;
            SpriteObject shot = ordinance[1, 1];
            shot.alive = true;
            shot.weaponType = WeaponType.PhotonTorpedo;
            shot.location = part.location;
            shot.velocity = Vector2.Zero;
            shot.tempVelocity = new Vector2(5, 0);
            shot.scale = Vector2.One * .5f;
            shot.mass = 250;
            h.Frame();
            Assert.False(shot.alive);
            // The hit shows as the shot spent and the part's animRate reading 5.
            Assert.Equal(5, part.animRate);
        }

        [Fact]
        public void AnEscapedAlienFollowsItsPlayersStickAndStaysOnScreen()
        {
            var h = TwoPlayerRound();
            h.PlayerInventory(0).energy = 0;
            h.Frame();
            SpriteObject alien = Alien(h);
            alien.velocity = Vector2.Zero;
            Vector2 start = alien.location;
            // Both left-stick axes at 1; after ten frames the alien must have moved right and down
            // the screen, where y grows.
            h.Axis(0, GameHarness.LeftX, 1f);
            h.Axis(0, GameHarness.LeftY, 1f);
            h.Frame(10);
            Assert.True(alien.location.X > start.X);
            Assert.True(alien.location.Y > start.Y);

            // Flying fast at the right edge with the stick still pushing it on, it stays on screen.
            int width = h.Game.GraphicsDevice.Viewport.Width;
            h.Axis(0, GameHarness.LeftY, 0f);
            alien.location = new Vector2(width - 40, 360);
            alien.velocity = new Vector2(6, 0);
            // Each of the 40 frames is checked, not just the last.
            for (int f = 0; f < 40; f++)
            {
                h.Frame();
                Assert.InRange(alien.location.X, 0, width);
            }
        }

        [Fact]
        public void AnEscapedAlienTurnsAwayFromThePlanetAndFromLivingShipsEvenWhenStill()
        {
            var h = TwoPlayerRound();
            h.PlayerInventory(0).energy = 0;
            h.Frame();
            SpriteObject alien = Alien(h);
            SpriteObject planet = h.Get<SpriteObject>("planet");
            // The alien overlaps the planet's right side by 4 pixels while moving left into it at
            // speed 2.
            alien.location = planet.location + new Vector2(planet.boundingSphere.Radius + alien.boundingSphere.Radius - 4, 0);
            alien.velocity = new Vector2(-2, 0);
            h.Frame();
            Assert.True(alien.velocity.X > 0);
            // Only the direction changes: the speed stays 2, to three decimals.
            Assert.Equal(2, alien.velocity.Length(), 3);

            // Ten pixels right of living player 1 and still, the alien must be pushed right at
            // speed 1.
            alien.location = h.Player(1).location + new Vector2(10, 0);
            alien.velocity = Vector2.Zero;
            h.Frame();
            Assert.True(alien.velocity.X > 0);
            Assert.Equal(1, alien.velocity.Length(), 3);
        }

        [Fact]
        public void AnotherPlayersShotIsSpentOnTheAlienAndKnocksItButTheOwnersShotPassesThrough()
        {
            var h = TwoPlayerRound();
            h.PlayerInventory(0).energy = 0;
            h.Frame();
            SpriteObject alien = Alien(h);
            SpriteObject[,] ordinance = h.Get<SpriteObject[,]>("ordinance");
            alien.velocity = Vector2.Zero;
            // Both players' first shots are set up the same way, 20 pixels left of the alien and
            // moving right at 8.
            foreach (int row in new[] { 0, 1 })
            {
                ordinance[row, 0].alive = true;
                ordinance[row, 0].weaponType = WeaponType.PhotonTorpedo;
                ordinance[row, 0].location = alien.location - new Vector2(20, 0);
                ordinance[row, 0].velocity = new Vector2(8, 0);
                ordinance[row, 0].tempVelocity = new Vector2(5, 0);
                ordinance[row, 0].scale = Vector2.One * .5f;
                ordinance[row, 0].mass = 250;
            }
            h.Frame();
            // Player 0 owns the alien, so its shot stays alive; player 1's is spent and pushes the
            // alien right.
            Assert.True(ordinance[0, 0].alive);
            Assert.False(ordinance[1, 0].alive);
            Assert.True(alien.alive);
            Assert.True(alien.velocity.X > 0);
        }
    }
}
