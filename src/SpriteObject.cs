/*
 * Holds the state of one drawable game object: its texture, position, velocity, scale, animation
 * state, collision sphere, weapon counters and projected-orbit buffers. Both constructors set the
 * pivot center and then call commonInit, which fills in every default. addGravity nudges velocity
 * toward another object or sphere. animateObject advances one step of the animation chosen by
 * animate; the Grow, Shrink and Path modes switch animate back to None when they finish. The
 * setBoundingSphere overloads rebuild the collision sphere from the location and either the
 * texture size or explicit values.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Saucers
{
    class SpriteObject
    {
        /// <summary>
        /// Turns the frame counter into a pulse scale offset; frame 110 gives an animScale of 0.11
        /// on both axes.
        /// </summary>
        private const float pulseSize = 0.001f;
        /// <summary>
        /// Turns the frame counter into a wobble rotation offset; frame 100 gives an animRotation
        /// of 0.1.
        /// </summary>
        private const float wobbleSize = 0.001f;

        public Texture2D sprite;
        public Color color;
        public Vector2 location;
        public Vector2 center;
        public Vector2 velocity;
        public float terminalVelocity;
        public float rotation;
        public Vector2 scale;
        public float mass;
        public bool alive;
        public int owner;
        public SpriteEffects effects;
        public int batteryLevelSize;
        public float animRotation;
        public Vector2 animScale;
        public AnimType animate;
        public int frame;
        public int animRate;
        public int dir;
        public bool invisible;
        public Vector2 animLocation;
        public float animSpeed;
        /// <summary>
        /// atX, atY, speedX, speedY and angle are scratch values for the Path animation and are
        /// recomputed on every call.
        /// </summary>
        bool atX;
        bool atY;
        float speedX;
        float speedY;
        float angle;
        public bool grown;
        public BoundingSphere boundingSphere;
        public Ray ray;
        public CollisionType type;
        public Vector2 tempVelocity;
        public WeaponType weaponType;
        public int recycleTorps;
        public int recycleBombs;
        public int recycleLaser;
        public int recycleRay;
        public int recycleMissiles;
        public Vector2 mountPoint;
        public int shotsFired;
        public int torpRecycle;
        public float lenseDistance;
        public float lenseDiameter;
        public float lensingAngle; //the angle from the center to the lensing ring
        public float laserRotation;
        public bool stunned;
        public int timeToRecoverA;
        public int timeToRecoverB;
        public bool captured;
        public int enemy;
        public int immune;
        public int capturedByZone;
        public bool bounced;
        public Vector2 pilotDir;

        /// <summary>
        /// The five projected arrays are parallel: each index describes the same orbit point, and
        /// commonInit sizes them all to numProjectedOrbitPoints.
        /// </summary>
        public Vector2[] projectedOrbit;
        public float[] projectedOrbitAngle;
        public Vector2[] projectedVelocity;
        public float[] projectedDistance;
        public EventType[] projectedEvent;
        public int numProjectedOrbitPoints;

        public bool inBlackHole;
        public bool inBHLimbo;
        public int uniqueWeight;
        public bool shootingOrdinance;
        public int shootingFather;
        public float uniqueDamage;

        public int selected; //for allies, to select good targets
        public bool playing; //for backgrounds, to determine if the animation should start

        private Color BlackPencil = new Color(35, 31, 32);
        private Color GreenPencil = new Color(68, 168, 70);
        private Color BluePencil = new Color(47, 119, 216);
        private Color RedPencil = new Color(205, 47, 47);
        private Color PurplePencil = new Color(173, 31, 232);

        /// <summary>
        /// The center is half the texture size using integer division, so a 65x33 texture pivots at
        /// (32,16).
        /// </summary>
        public SpriteObject(Texture2D sprite, float scale)
        {
            this.sprite = sprite;
            center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
            commonInit(this, scale);
        }

        /// <summary>
        /// Leaves sprite null and center at zero, so a texture must be assigned before reCenter or
        /// the setBoundingSphere overloads that read sprite are called.
        /// </summary>
        public SpriteObject(float scale)
        {
            center = Vector2.Zero;
            commonInit(this, scale);
        }

        /// <summary>
        /// Called by both constructors with this. It sets every default, including 32 orbit points,
        /// alive false so new objects start inactive, and enemy, capturedByZone and shootingFather
        /// at 99 rather than 0.
        /// </summary>
        void commonInit(SpriteObject sprite, float scale)
        {
            sprite.numProjectedOrbitPoints = 32;
            sprite.projectedOrbit = new Vector2[sprite.numProjectedOrbitPoints];
            sprite.projectedOrbitAngle = new float[sprite.numProjectedOrbitPoints];
            sprite.projectedVelocity = new Vector2[sprite.numProjectedOrbitPoints];
            sprite.projectedDistance = new float[sprite.numProjectedOrbitPoints];
            sprite.projectedEvent = new EventType[sprite.numProjectedOrbitPoints];
            for (int i = 0; i < sprite.numProjectedOrbitPoints; i++)
            {
                sprite.projectedOrbit[i] = new Vector2(0, 0);
                sprite.projectedOrbitAngle[i] = 0;
                sprite.projectedVelocity[i] = new Vector2(0, 0);
                sprite.projectedDistance[i] = 0;
                sprite.projectedEvent[i] = EventType.None;
            }

            sprite.color = Color.White;
            sprite.location = Vector2.Zero;
            sprite.velocity = Vector2.Zero;
            sprite.terminalVelocity = 1;
            sprite.rotation = 0;
            sprite.scale = Vector2.One * scale;
            sprite.effects = SpriteEffects.None;
            sprite.mass = 1;
            sprite.alive = false;
            sprite.owner = 0;
            sprite.animate = AnimType.None;
            sprite.frame = 0;
            sprite.animRate = 10;
            sprite.dir = 0;
            sprite.animRotation = 0;
            sprite.animScale = Vector2.Zero;
            sprite.animLocation = Vector2.Zero;
            sprite.animSpeed = 10;
            sprite.type = CollisionType.None;
            sprite.weaponType = WeaponType.None;
            sprite.recycleBombs = 0;
            sprite.recycleLaser = 0;
            sprite.recycleTorps = 0;
            sprite.recycleMissiles = 0;
            sprite.recycleRay = 0;
            sprite.stunned = false;
            sprite.timeToRecoverA = 0;
            sprite.captured = false;
            sprite.enemy = 99;
            sprite.invisible = false;
            sprite.immune = 0;
            sprite.playing = false;
            sprite.pilotDir = Vector2.Zero;
            sprite.inBlackHole = false;
            sprite.inBHLimbo = false;
            sprite.selected = 0;
            sprite.bounced = false;
            sprite.capturedByZone = 99;
            sprite.shotsFired = 0;
            sprite.lenseDistance = 50;
            sprite.lenseDiameter = 12;
            sprite.lensingAngle = (float)Math.PI;
            sprite.laserRotation = 0;
            sprite.shootingOrdinance = false;
            sprite.shootingFather = 99;
            sprite.torpRecycle = 40;
            sprite.uniqueDamage = 0;
            sprite.batteryLevelSize = 30;
        }

        /// <summary>
        /// Recomputes the pivot after sprite has been replaced with a texture of a different size;
        /// it uses the same integer halving as the constructor.
        /// </summary>
        public void reCenter()
        {
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }

        public void reCenter(float scale)
        {
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }

        public void addGravity(SpriteObject puller)
        {
            addGravity(puller, 100);
        }

        /// <summary>
        /// The direction comes from Game1.TurnToFace, and cosine and sine turn it into a unit
        /// vector. Distance is not used, so the pull is the same at any range: a puller of mass 5
        /// with weight 100 adds 0.05 to velocity on each call.
        /// </summary>
        public void addGravity(SpriteObject puller, int weight)
        {
            float getangletopin = Game1.TurnToFace(location, puller.location, 0, 10);
            Vector2 Seek = new Vector2((float)Math.Cos(getangletopin), (float)Math.Sin(getangletopin));
            velocity += puller.mass / weight * Seek;
        }

        /// <summary>
        /// Same pull as above, but toward a sphere's center with an explicit mass. The float cast
        /// matters: without it, mass 5 over weight 100 would divide as integers and give 0.
        /// </summary>
        public void addGravity(BoundingSphere puller, int weight, int mass)
        {
            float getangletopin = Game1.TurnToFace(location, new Vector2(puller.Center.X, puller.Center.Y), 0, 10);
            Vector2 Seek = new Vector2((float)Math.Cos(getangletopin), (float)Math.Sin(getangletopin));
            velocity += (float)mass / weight * Seek;
        }

        /// <summary>
        /// Uses the object's own animRate, which defaults to 10, and a size of 100.
        /// </summary>
        public void animateObject()
        {
            animateObject(animRate, 100);
        }

        public void animateObject(int rate)
        {
            animateObject(rate, 100);
        }

        /// <summary>
        /// Each oscillating mode moves frame by dir on every call and reverses dir at the bounds
        /// set by size. A dir of 0 means the oscillation has not started yet, so the first call
        /// sets it to +rate.
        /// </summary>
        public void animateObject(int rate, int size)
        {
            switch (animate)
            {
                // Clears the oscillation and eases animScale back toward zero by 0.01 per call. It
                // stops once the value is within ±0.01, so 0.035 becomes 0.025, then 0.015, then
                // 0.005 and stays there.
                case AnimType.None:
                    {
                        frame = 0;
                        dir = 0;
                        invisible = false;
                        if (animScale.X > 0.01f) //culminate the pulse scale
                        {
                            animScale.X -= 0.01f;
                            animScale.Y -= 0.01f;
                        }
                        if (animScale.X < -0.01f)
                        {
                            animScale.X += 0.01f;
                            animScale.Y += 0.01f;
                        }
                    }
                    break;
                // Reverses only after frame passes size. With rate 10 and size 100, frame swings
                // between 110 and -110, so animScale swings between 0.11 and -0.11.
                case AnimType.Pulse:
                    {
                        if (dir == 0)
                        {
                            dir = rate;
                        }
                        frame += dir;
                        if (frame > size)
                        {
                            dir = -rate;
                        }
                        else if (frame < -size)
                        {
                            dir = rate;
                        }
                        animScale = Vector2.One * frame * pulseSize;
                    }
                    break;
                // Uses >= so frame turns exactly at size. With rate 10 and size 100, animRotation
                // swings between 0.1 and -0.1.
                case AnimType.Wobble:
                    {
                        if (dir == 0)
                        {
                            dir = rate;
                        }
                        frame += dir;
                        if (frame >= size)
                        {
                            dir = -rate;
                        }
                        else if (frame <= -size)
                        {
                            dir = rate;
                        }
                        animRotation = frame * wobbleSize;
                    }
                    break;
                // Hides the object unless the sine of frame, taken as radians, is above 0.7.
                // Whole-number frames give an irregular pattern: frame 10 gives sin ≈ -0.54 and is
                // hidden, while frame 20 gives ≈ 0.91 and is visible.
                case AnimType.Blink:
                    {
                        if (dir == 0)
                        {
                            dir = rate;
                        }
                        frame += dir;
                        if (frame >= size)
                        {
                            dir = -rate;
                        }
                        else if (frame <= -size)
                        {
                            dir = rate;
                        }
                        invisible = true;
                        if ((float)Math.Sin(frame) > 0.7f)
                        {
                            invisible = false;
                        }
                    }
                    break;
                // Rises to size but falls to ten times size below zero before rising again, so
                // most of each cycle is a rest. animScale changes only while frame is positive, so
                // during the rest it holds its last value, which is 0.01 with rate 10.
                case AnimType.Twinkle:
                    {
                        if (dir == 0)
                        {
                            dir = rate;
                        }
                        frame += dir;
                        if (frame >= size)
                        {
                            dir = -rate;
                        }
                        else if (frame <= -size * 10) //how often it twinkles
                        {
                            dir = rate;
                        }
                        if (frame > 0)
                        {
                            animScale = Vector2.One * frame * pulseSize;
                        }
                    }
                    break;
                // size is the target scale in percent. Each call adds rate/100 to both axes, so
                // going from 0.5 to 1.0 with rate 10 takes five steps. When the target is reached,
                // the mode flips to None and sets captured and grown; captured stays false while
                // growing.
                case AnimType.Grow:
                    {
                        if (size > scale.X * 100)
                        {
                            scale.X += (float)rate / 100;
                            scale.Y += (float)rate / 100;
                            captured = false;
                        }
                        else
                        {
                            animate = AnimType.None;
                            captured = true;
                            grown = true;
                        }
                    }
                    break;
                // Shrinks by rate/100 per call until scale falls below 0.1, ignoring size. It then
                // stops the animation and clears alive, so the object ends inactive.
                case AnimType.Shrink:
                    {
                        if (10 <= scale.X * 100)
                        {
                            scale.X -= (float)rate / 100;
                            scale.Y -= (float)rate / 100;
                            captured = false;
                            grown = false;
                        }
                        else
                        {
                            animate = AnimType.None;
                            alive = false;
                        }
                    }
                    break;
                // Moves location toward animLocation by animSpeed on each call and makes the
                // object visible.
                case AnimType.Path:
                    {
                        atX = false;
                        atY = false;
                        if (invisible)
                        {
                            invisible = false;
                        }
                        // If the object already sits on its target, nothing happens and animate
                        // stays Path.
                        if (location != animLocation)
                        {
                            // The angle points from the target back to the object, which is why
                            // the steps below subtract speed. From (0,0) toward (30,40) with speed
                            // 10 this gives speedX -6 and speedY -8, so each call moves the object
                            // by (6,8).
                            angle = (float)Math.Atan2(location.Y - animLocation.Y, location.X - animLocation.X);
                            speedX = (float)Math.Cos(angle) * animSpeed;
                            speedY = (float)Math.Sin(angle) * animSpeed;

                            // An axis whose step is under one unit counts as arrived, so a nearly
                            // straight vertical or horizontal path ends when the main axis snaps.
                            if (Math.Abs(speedX) < 1)
                            {
                                atX = true;
                            }
                            if (Math.Abs(speedY) < 1)
                            {
                                atY = true;
                            }
                            // An axis snaps to the target once it is within one step. In the
                            // example above, after four steps the object is at (24,32), and the
                            // fifth call snaps both axes to (30,40) and ends the path.
                            if (animLocation.X > location.X + Math.Abs(speedX))
                            {
                                location.X -= speedX;
                            }
                            else if (animLocation.X < location.X - Math.Abs(speedX))
                            {
                                location.X -= speedX;
                            }
                            else
                            {
                                location.X = animLocation.X;
                                atX = true;
                            }

                            if (animLocation.Y > location.Y + Math.Abs(speedY))
                            {
                                location.Y -= speedY;
                            }
                            else if (animLocation.Y < location.Y - Math.Abs(speedY))
                            {
                                location.Y -= speedY;
                            }
                            else
                            {
                                location.Y = animLocation.Y;
                                atY = true;
                            }
                            if ((atX) && (atY))
                            {
                                animate = AnimType.None;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The radius is half the texture's shorter side times scale.X, so a 64x48 texture at scale
        /// 0.5 gets radius 12.
        /// </summary>
        public void setBoundingSphere()
        {
            Vector3 center = new Vector3(0, 0, 0);
            center.X = location.X;
            center.Y = location.Y;
            center.Z = 0;
            boundingSphere = new BoundingSphere(center, Math.Min(this.sprite.Height, this.sprite.Width) * scale.X / 2);
        }

        /// <summary>
        /// Centers the sphere on the given point instead of location. The parameter hides the
        /// field, so this.scale reads the object's scale and the argument further multiplies the
        /// radius.
        /// </summary>
        public void setBoundingSphere(Vector3 center, float scale)
        {
            boundingSphere = new BoundingSphere(center, Math.Min(this.sprite.Height, this.sprite.Width) * this.scale.X / 2 * scale);
        }

        /// <summary>
        /// X and Y in specs are an offset from location, and Z is used directly as the radius.
        /// </summary>
        public void setBoundingSphere(Vector3 specs)
        {
            boundingSphere = new BoundingSphere(new Vector3(specs.X + location.X, specs.Y + location.Y, 0), specs.Z);
        }

        /// <summary>
        /// Halves size with integer division before the cast, so a size of 25 gives radius 12.
        /// </summary>
        public void setBoundingSphere(int size)
        {
            Vector3 center = new Vector3(0, 0, 0);
            center.X = location.X;
            center.Y = location.Y;
            center.Z = 0;
            boundingSphere = new BoundingSphere(center, (float)(size / 2));
        }
    }
}
