using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Saucers
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // A destroyed saucer: its parts, alien and pet.

        private void explodeSaucer(int p, SpriteObject saucer)
        {
            int j;
            float angle;
            // The saucer breaks into eight parts in slots 0-7 of row p + 4, the slots whose
            // capture and immunity timers PlayingGameUpdate keeps. Each flies out from the wreck
            // in its own eighth of a turn at 1 to 3 units per frame on top of the saucer's
            // velocity, spinning.
            for (j = 0; j < 8; j++)
            {
                uncaptureOrd(p + 4, j);
                angle = (j + (float)random.NextDouble()) * MathHelper.PiOver4;
                ordinance[p + 4, j].sprite = saucerParts[random.Next(numSaucerParts)];
                ordinance[p + 4, j].reCenter();
                ordinance[p + 4, j].alive = true;
                ordinance[p + 4, j].animate = AnimType.None;
                ordinance[p + 4, j].location = saucer.location;
                ordinance[p + 4, j].velocity = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * (1 + 2 * (float)random.NextDouble()) + saucer.velocity;
                ordinance[p + 4, j].rotation = angle;
                ordinance[p + 4, j].animRotation = 0.1f * ((float)random.NextDouble() - 0.5f);
                ordinance[p + 4, j].scale = Vector2.One * .5f;
                // A part hurts a ship it hits by damageHitShip and does not grow. Its health of 10
                // takes two level-1 torpedoes, and it lives 250 to 500 frames.
                ordinance[p + 4, j].tempVelocity = new Vector2(damageHitShip, 0);
                ordinance[p + 4, j].animRate = 10;
                ordinance[p + 4, j].mass = 250 + random.Next(250);
                ordinance[p + 4, j].setBoundingSphere();
            }
            explosion.scale = new Vector2(.1f, .1f);
            explosion.animate = AnimType.Grow;
            explosion.alive = true;
            explosion.location = saucer.location;
            // A player's alien and pet wear the art of that player's saucer (selector slot p), and
            // each says its piece in a bubble that grows now and shrinks when its timer expires.
            // A computer's call passes 3 for the parts' row only.
            if (saucer == player[p])
            {
                showEscaped(playerAlien[p], selectorAlien[p], playerAlienBubble[p], selectorAlienBubble[p], playerMessageTimer[p + 4]);
                if (playerPet[p].alive)
                    showEscaped(playerPet[p], selectorPet[p], playerPetBubble[p], selectorPetBubble[p], playerMessageTimer[p + 8]);
            }
        }

        private void showEscaped(SpriteObject escaped, Texture2D art, SpriteObject bubble, Texture2D bubbleArt, Timer bubbleTimer)
        {
            escaped.sprite = art;
            escaped.reCenter();
            bubble.sprite = bubbleArt;
            bubble.scale = new Vector2(0.1f, 0.1f) * scale;
            bubble.animate = AnimType.Grow;
            bubble.alive = true;
            bubbleTimer.SecondsUntilExpire = 3;
            bubbleTimer.Start();
        }

        private void checkCollisionAliensPets(int row, int slot, int p)
        {
            // A shot that meets player p's escaped alien or pet is spent on it and turns it away.
            // The player's own shots and parts pass through, as a ship's own shots pass through
            // it. PlayingGameUpdate clears bounced once the shot is dead.
            if (ordinance[row, slot].alive && row != p && row != p + 4)
            {
                if (playerAlien[p].alive && ordinance[row, slot].boundingSphere.Intersects(playerAlien[p].boundingSphere))
                    redirectAway(playerAlien[p], ordinance[row, slot]);
                else if (playerPet[p].alive && ordinance[row, slot].boundingSphere.Intersects(playerPet[p].boundingSphere))
                    redirectAway(playerPet[p], ordinance[row, slot]);
                else return;
                ordinance[row, slot].alive = false;
                ordinance[row, slot].shootingFather = 99;
                ordinance[row, slot].shootingOrdinance = false;
                uncaptureOrd(row, slot);
            }
        }

        private void redirectAway(SpriteObject mover, SpriteObject obstacle)
        {
            // The mover keeps its speed, but at least 1 so that a still one is pushed out too,
            // and heads straight away from the obstacle's centre.
            float tempAngle = TurnToFace(obstacle.location, mover.location, 0.0f, 10.0f);
            float speed = Math.Max(mover.velocity.Length(), 1);
            mover.velocity.X = (float)Math.Cos(tempAngle) * speed;
            mover.velocity.Y = (float)Math.Sin(tempAngle) * speed;
        }

        private void constrainToScreen(SpriteObject mover)
        {
            // As with a ship, a mover past the screen edge gets the fixed bounce speed back
            // inward, replacing its velocity on that axis.
            if (mover.location.X > (GraphicsDevice.Viewport.Width - edge))
                mover.velocity.X = -bounce;
            else if (mover.location.X < edge)
                mover.velocity.X = bounce;
            if (mover.location.Y > (GraphicsDevice.Viewport.Height - edge))
                mover.velocity.Y = -bounce;
            else if (mover.location.Y < edge)
                mover.velocity.Y = bounce;
        }
    }
}
