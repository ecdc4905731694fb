/*
 * Plays rounds of the shared game through pad presses, energy values forced to 0 and timers
 * expired by hand, then checks the round number, the game state and which saucers are alive. Tests
 * that need a later round set roundNumber one below it and call advanceRound, which moves the game
 * on by one: roundNumber 2 becomes round 3, whose computer is AI(2). A saucer's life is ended by
 * setting its inventory energy to 0 and running a frame or more.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Saucers.Tests
{
    public class RoundTests
    {
        [Fact]
        public void GameStartsWithContentMusicAndRoundOnesComputer()
        {
            var h = GameHarness.NewGame();
            h.Frame(2);
            Assert.Equal(GameState.PlayingGame, h.State);
            Assert.Equal(1, h.RoundNumber);
            Assert.Equal(1, h.Get<int>("numPlayers"));
            Assert.True(h.Player(0).alive);
            Assert.False(h.Player(1).playing);
            Assert.True(h.AI(0).alive);
            // Round one uses only the first computer slot; later rounds bring in higher ones, as
            // AI(1) for round 2 shows.
            Assert.False(h.AI(1).alive);
            SpriteObject planet = h.Get<SpriteObject>("planet");
            Assert.Same(h.Get<Texture2D[]>("planetTexture")[planet.owner], planet.sprite);
            Assert.True(h.Get<SpriteObject>("moon").alive);
            // IsInUse on the sound bank is the sign the music has started.
            Assert.True(h.Get<SoundBank>("soundBank").IsInUse);
        }

        [Fact]
        public void LeftStickFliesTheSaucer()
        {
            var h = GameHarness.NewGame();
            float startX = h.Player(0).location.X;
            // Both velocity and position are asserted, so the stick must push the saucer and the
            // saucer must actually travel left over the 20 frames.
            h.Axis(0, GameHarness.LeftX, -1f);
            h.Frame(20);
            Assert.True(h.Player(0).velocity.X < 0);
            Assert.True(h.Player(0).location.X < startX);
        }

        [Fact]
        public void HittingThePlanetCostsEnergyAndBouncesTheSaucerOff()
        {
            var h = GameHarness.NewGame();
            // The black hole is turned off so touching the planet counts as a hit rather than
            // being swallowed.
            h.Set("blackHole", false);
            SpriteObject planet = h.Get<SpriteObject>("planet");
            float before = h.PlayerInventory(0).energy;
            // Placing the saucer on the planet's left edge means the bounce must send it further
            // left, hence velocity.X below 0.
            h.Player(0).location = planet.location - new Vector2(planet.boundingSphere.Radius, 0);
            h.Frame();
            // The damage is read from the game's own field, so the expected energy follows
            // whatever value it holds.
            Assert.Equal(before - h.Get<int>("damageHitPlanet"), h.PlayerInventory(0).energy, 1);
            // The saucer is put back just outside the planet, moving away from it.
            Assert.True(Vector2.Distance(h.Player(0).location, planet.location) > planet.boundingSphere.Radius + h.Player(0).boundingSphere.Radius);
            Assert.True(h.Player(0).velocity.X < 0);
        }

        [Fact]
        public void AFinishedRoundLeadsToTheNextWithAnotherPlanet()
        {
            var h = GameHarness.NewGame();
            int firstPlanet = h.Get<SpriteObject>("planet").owner;
            // The computer dies within two frames, yet the round number stays 1 until
            // endRoundTimer expires.
            h.AIInventory(0).energy = 0;
            h.Frame(2);
            Assert.False(h.AI(0).alive);
            Assert.Equal(1, h.RoundNumber);
            h.ExpireTimer("endRoundTimer");
            h.Frame();
            Assert.Equal(2, h.RoundNumber);
            Assert.NotEqual(firstPlanet, h.Get<SpriteObject>("planet").owner);
            Assert.True(h.AI(1).alive);
            Assert.Equal(2, h.AI(1).round);
            Assert.True(h.Player(0).alive);
        }

        [Fact]
        public void StartSkipsAFinishedRoundButNotARunningOne()
        {
            var h = GameHarness.NewGame();
            // A press is one frame down and one up; during a running round it leaves round 1
            // alone, and only after the computer dies does the second press move on to round 2.
            h.Press(0, GameHarness.Start);
            Assert.Equal(1, h.RoundNumber);
            h.AIInventory(0).energy = 0;
            h.Frame();
            h.Press(0, GameHarness.Start);
            Assert.Equal(2, h.RoundNumber);
        }

        [Fact]
        public void AfterTheComputerWinsARetryReplaysTheRoundAndARestartBeginsANewGame()
        {
            var h = GameHarness.NewGame();
            h.Set("roundNumber", 2);
            h.Call("advanceRound", new GameTime());
            h.PlayerInventory(0).energy = 0;
            h.Frame(3);
            Assert.False(h.Player(0).alive);
            // Frames are not on a fixed step, so this sleep puts real time between the loss and
            // the press.
            System.Threading.Thread.Sleep(50);
            // After the loss, A replays round 3 with its computer AI(2) back; after the second
            // loss, B starts over at round 1 with AI(0) and AI(2) gone.
            h.Press(0, GameHarness.A);
            Assert.Equal(3, h.RoundNumber);
            Assert.True(h.Player(0).alive);
            Assert.True(h.AI(2).alive);

            h.PlayerInventory(0).energy = 0;
            h.Frame(3);
            System.Threading.Thread.Sleep(50);
            h.Press(0, GameHarness.B);
            Assert.Equal(1, h.RoundNumber);
            Assert.True(h.AI(0).alive);
            Assert.False(h.AI(2).alive);
        }

        [Fact]
        public void TheLastRoundLeadsToTheWinnerScreenAndStartBeginsANewGame()
        {
            var h = GameHarness.NewGame();
            // One below numberRounds plus advanceRound lands the game on the final round.
            h.Set("roundNumber", h.Get<int>("numberRounds") - 1);
            h.Call("advanceRound", new GameTime());
            // Round five's boss splits into its escorts; every one of them has to go.
            for (int f = 0; f < 3; f++)
            {
                // The kill loop runs over all 40 slots for three frames, so escorts that appear
                // after the boss dies are also ended.
                for (int i = 0; i < 40; i++)
                    if (h.AI(i).alive)
                        h.AIInventory(i).energy = 0;
                h.Frame();
            }
            h.ExpireTimer("endRoundTimer");
            h.Frame();
            // Expiring endRoundTimer after the final round leads to CelebrateWinner instead of
            // another round.
            Assert.Equal(GameState.CelebrateWinner, h.State);
            h.Press(0, GameHarness.Start);
            Assert.Equal(GameState.PlayingGame, h.State);
            Assert.Equal(1, h.RoundNumber);
        }

        [Fact]
        public void TheTrialLeavesPlayForThePurchaseScreenThirtySecondsIntoRoundFive()
        {
            var h = GameHarness.NewGame();
            Assert.True(Guide.IsTrialMode);
            // Round five is reached in trial mode, set by NewGame, which is where purchaseTimer
            // starts running.
            h.Set("roundNumber", 4);
            h.Call("advanceRound", new GameTime());
            h.Frame();
            Assert.True(h.Get<Timer>("purchaseTimer").Running);
            Assert.Equal(GameState.PlayingGame, h.State);
            h.ExpireTimer("purchaseTimer");
            h.Frame();
            Assert.Equal(GameState.PurchaseGame, h.State);
            // Once in PurchaseGame the saucer's location must not change over five more frames.
            Vector2 held = h.Player(0).location;
            h.Frame(5);
            Assert.Equal(held, h.Player(0).location);
        }
    }
}
