/*
 * Extends SpriteObject with the state and steering used by AI-controlled ships: skill levels,
 * weapon settings, a ten-point flight plan and six concentric range spheres. update moves the ship
 * by its velocity, refits its bounding sphere and counts immunity down. updateRanges then
 * recenters the range spheres on the new location, which testRanges needs before it can classify a
 * player into a band. Each steering method adds or subtracts a force on velocity, and
 * steeringClamp afterwards limits its size. copy takes the shared SpriteObject fields from another
 * sprite.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Saucers
{
    public enum AICombatLevel {None, Passive, Aggressive};
    public enum AIPilotingLevel {Satellite, TwoBody, Vessel, Fighter, Elite};

    class AISpriteObject : SpriteObject
    {
        private const int rangeLimit = 6;
        public AIPilotingLevel pilotLevel;
        public AICombatLevel combatLevel;

        public int bombWeaponLevel;
        public int laserWeaponLevel;
        public int torpWeaponLevel;

        public int bombRecycle;

        public Vector2[] flightPlan;
        /// <summary>
        /// Radii come only from setRanges; indexes 0 to 3 are the bands testRanges checks, and
        /// steeringFollow can use any of 0 to 5.
        /// </summary>
        public BoundingSphere[] range;

        // for laser aiming
        public Vector2 laserTargetLoc;
        public float laserAccy;
        public Vector2 aimingVector;
        public float aimingVariability;

        // for boss ai level configuraton
        public bool boss;
        public bool baby;
        public int round;

        // for unique weapons like flak cannons or HomingMissiles

        public Texture2D uniqueWeaponSprite;
        public bool uniqueWeaponMissile;
        public int uniqueMissileLife;
        public int uniqueMissileGravityWeight;
        public float uniqueVelocity;
        public bool uniqueScale;
        public bool uniqueAccel;
        public string uniqueSound;
        public int hoverHeight;

        public int shooterRecycle;
        public bool firesShootingOrdinance;

        public AISpriteObject(float startScale) : base(startScale)
        {
            pilotLevel = AIPilotingLevel.Satellite;
            combatLevel = AICombatLevel.None;
            bombWeaponLevel = 1;
            laserWeaponLevel = 1;
            torpWeaponLevel = 1;
            this.bombRecycle = 50;

            flightPlan = new Vector2[10];
            for (int i = 0; i < 10; i++)
            {
                flightPlan[i] = Vector2.Zero;
            }

            // Each sphere starts at the origin with radius 0 until setRanges is called.
            range = new BoundingSphere[6];
            for (int i = 0; i < 6; i++)
            {
                range[i] = new BoundingSphere();
                range[i].Center = Vector3.Zero;
            }

            aimingVector = Vector2.Zero;

            boss = false;
            baby = false;
            round = 99;

            this.laserAccy = 50.0f;
            aimingVariability = 0.3f;

            uniqueWeaponMissile = false;
            uniqueMissileGravityWeight = 60;
            uniqueVelocity = 1.0f;
            uniqueScale = false;

            this.hoverHeight = 130;

            this.shooterRecycle = 120;
            this.firesShootingOrdinance = false;


            this.uniqueAccel = false;
        }

        public float startScale { get; set; }

        /// <summary>
        /// Only X and Y change; Z keeps the 0 given in the constructor.
        /// </summary>
        public void updateRanges()
        {

            // calculates range on update
            for (int i = 0; i < rangeLimit; i++)
            {
                range[i].Center.X = this.location.X;
                range[i].Center.Y = this.location.Y;
            }

        }

        public void update()
        {

            location += velocity;

            boundingSphere.Center.X = location.X;
            boundingSphere.Center.Y = location.Y;
            // The radius passed is 195 times the horizontal scale, truncated: a scale of 0.5 gives
            // 97.
            this.setBoundingSphere((int)(195 * scale.X));

            // Immunity drops by one on each update and never goes below zero.
            immune--;
            if (immune < 0)
            {
                immune = 0;
            }

        }


        public void draw(SpriteBatch spriteBatch)
        {
            // Animation offsets are added to position and scale only at draw time, so location and
            // scale keep their unanimated values.
            if (alive)
            {
                //draw self
                spriteBatch.Draw(sprite, location + animLocation, null, color, rotation,
                center, scale + animScale, effects, 0);
            }
        }

        /// <summary>
        /// Subtracts a unit vector, at the angle Game1.TurnToFace returns from location to pusher,
        /// scaled by pusher.mass / weight, so a heavier pusher or a smaller weight pushes harder.
        /// </summary>
        public void steeringAvoid(SpriteObject pusher, int weight)
        {
            float angle;
            angle = Game1.TurnToFace(location, pusher.location, 0, 10.0f);
            Vector2 steeringForce;
            steeringForce = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
            velocity -= (pusher.mass / weight) * steeringForce;
        }

        /// <summary>
        /// Builds the vector of length maxSpeed pointing the same way as velocity and caps each
        /// component at that vector's component of matching sign. A velocity over maxSpeed becomes
        /// exactly that vector: (6, 8) with maxSpeed 5 gives (3, 4). A slower one, such as (0.6,
        /// 0.8), is left unchanged.
        /// </summary>
        public void steeringClamp(float maxSpeed)
        {
            float angle, tempX, tempY;
            angle = (float)Math.Atan2(velocity.Y, velocity.X);
            tempX = (float)Math.Cos(angle) * maxSpeed;
            tempY = (float)Math.Sin(angle) * maxSpeed;

            if (velocity.X > 0)
            {
                velocity.X = Math.Min(velocity.X, tempX);
            }
            else
            {
                velocity.X = Math.Max(velocity.X, tempX);
            }

            if (velocity.Y > 0)
            {
                velocity.Y = Math.Min(velocity.Y, tempY);
            }
            else
            {
                velocity.Y = Math.Max(velocity.Y, tempY);
            }
        }

        /// <summary>
        /// When closer than targetDist, pushes directly away from pusher by weight times the
        /// shortfall over 100: targetDist 100, distance 60 and weight 2 add 0.8 along the away
        /// direction on each call.
        /// </summary>
        public void steeringSeparation(AISpriteObject pusher, int targetDist, float weight)
        {

            if (Vector2.Distance(location, pusher.location) < targetDist)
            {
                this.velocity += (Vector2.Normalize(this.location - pusher.location)) * (weight * (targetDist - Vector2.Distance(this.location, pusher.location)) / 100.0f);

            }
        }

        /// <summary>
        /// Keeps this ship near the edge of band range around puller, with range capped at 5 so it
        /// stays a valid index. Beyond the radius it pulls toward puller by mass / weight when
        /// within a tenth of the radius past it, and by half that when farther out. Inside three
        /// quarters of the radius it pushes away by a quarter. With radius 200, distance 215 gets
        /// the full pull, 300 gets half, 140 gets the push and 170 gets nothing.
        /// </summary>
        public void steeringFollow(SpriteObject puller, int weight, int range)
        {
            if (range > 5)
            {
                range = 5;
            }

            float angle;
            angle = Game1.TurnToFace(location, puller.location, 0, 10.0f);
            Vector2 steeringForce;
            steeringForce = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
            float testRange;

            testRange = Vector2.Distance(puller.location, this.location);
            if (testRange > this.range[range].Radius)
            {
                if ((testRange - this.range[range].Radius) < (this.range[range].Radius / 10.0f))
                {
                    velocity += (puller.mass / (weight * 1.0f)) * steeringForce;
                }
                else
                {
                    velocity += (puller.mass / (weight * 2.0f)) * steeringForce;
                }
            }
            else if (testRange < (this.range[range].Radius * 0.75f))
            {
                velocity -= (puller.mass / (weight * 4.0f)) * steeringForce;
            }
        }

        /// <summary>
        /// Arguments map in order to range indexes 0 to 5.
        /// </summary>
        public void setRanges(int closeRange, int deathrayRange, int shortRange, int longRange,
            int longerRange, int longestRange)
        {
            this.range[0].Radius = closeRange;
            this.range[1].Radius = deathrayRange;
            this.range[2].Radius = shortRange;
            this.range[3].Radius = longRange;
            this.range[4].Radius = longerRange;
            this.range[5].Radius = longestRange;
        }

        /// <summary>
        /// Checks bands 0 to 3 in order and returns the first whose sphere touches the player's
        /// bounding sphere, so with nested radii the innermost band wins. If no band touches, or
        /// this ship is dead, it returns 99. These numbers match AIPersonality's close, DR,
        /// shortRange, longRange and full values. A hit also records player.owner as enemy; a miss
        /// leaves enemy unchanged.
        /// </summary>
        public int testRanges(SpriteObject player)
        {
            int ret = 99;

            if (alive)
            {
                if (range[0].Intersects(player.boundingSphere))
                {
                    ret = 0;
                }
                else if (range[1].Intersects(player.boundingSphere))
                {
                    ret = 1;
                }
                else if (range[2].Intersects(player.boundingSphere))
                {
                    ret = 2;
                }
                else if (range[3].Intersects(player.boundingSphere))
                {
                    ret = 3;
                }

                if (ret < 99)
                {
                    this.enemy = player.owner;
                }
                return ret;
            }
            else
            {
                return 99;
            }
        }

        /// <summary>
        /// Copies the shared state field by field. sprite, color, center, the bounding sphere,
        /// timeToRecoverB and every AI-only field, such as range and flightPlan, keep their current
        /// values.
        /// </summary>
        public void copy(SpriteObject sourceObject)
        {
            location = sourceObject.location;
            velocity = sourceObject.velocity;
            rotation = sourceObject.rotation;
            scale = sourceObject.scale;
            effects = sourceObject.effects;
            mass = sourceObject.mass;
            alive = sourceObject.alive;
            owner = sourceObject.owner;
            animate = sourceObject.animate;
            frame = sourceObject.frame;
            animRate = sourceObject.animRate;
            dir = sourceObject.dir;
            animRotation = sourceObject.animRotation;
            animScale = sourceObject.animScale;
            animLocation = sourceObject.animLocation;
            animSpeed = sourceObject.animSpeed;
            type = sourceObject.type;

            weaponType = sourceObject.weaponType;
            recycleBombs = sourceObject.recycleBombs;
            recycleLaser = sourceObject.recycleLaser;
            recycleTorps = sourceObject.recycleTorps;
            recycleMissiles = sourceObject.recycleMissiles;
            recycleRay = sourceObject.recycleRay;
            stunned = sourceObject.stunned;
            timeToRecoverA = sourceObject.timeToRecoverA;
            captured = sourceObject.captured;
            enemy = sourceObject.enemy;
            invisible = sourceObject.invisible;
            immune = sourceObject.immune;
            playing = sourceObject.playing;
            pilotDir = sourceObject.pilotDir;
            inBlackHole = sourceObject.inBlackHole;
            inBHLimbo = sourceObject.inBHLimbo;
            selected = sourceObject.selected;
            bounced = sourceObject.bounced;
            capturedByZone = sourceObject.capturedByZone;
            shotsFired = sourceObject.shotsFired;
            lenseDistance = sourceObject.lenseDistance;
            lenseDiameter = sourceObject.lenseDiameter;
            lensingAngle = sourceObject.lensingAngle;
            laserRotation = sourceObject.laserRotation;
            uniqueDamage = sourceObject.uniqueDamage;
            torpRecycle = sourceObject.torpRecycle;
            tempVelocity = sourceObject.tempVelocity;
        }

    }
}
