// Stand-in for Microsoft.Xna.Framework.GamerServices, the Xbox LIVE guide and marketplace
// (sign-in and billing), which MonoGame does not have. It holds only what the game calls.
// There is no guide overlay here, and the game is never bought: IsTrialMode answers true
// unless a test's own call sets it.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }

        public static bool IsTrialMode { get; set; } = true;
    }
}
