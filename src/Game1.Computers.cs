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
        }

        private void fireAItorps(SpriteObject shooter, SpriteObject target)
        {
        }

        private void releaseAIifCaptured(int ai)
        {
        }

        private void constrainAIToScreen(AISpriteObject ai)
        {
        }

        private void setAIHudIcon_battery(int ai, ref Vector2 mountingPoint, ref Vector2 hudStart)
        {
        }

        private void activateSheild(SpriteObject ship, int index, Vector2 from, Color color, bool isAI)
        {
        }
    }
}
