/*
 * Holds an AI opponent's attitude, its behavior choice for each range band, laser cooldown and
 * accuracy settings, and speeds, with defaults set in the constructor. engage shifts each behavior
 * one band outward so the close behavior also fills the DR slot, and stashes the far behavior in
 * holdBehavior. disengage shifts them back, restores currentSpeed to stdSpeed and resets the
 * engagement fields. The engaged flag guards both methods, so repeated calls never shift twice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Saucers
{
    class AIPersonality
    {
        /// <summary>
        /// The ten action members take values 0 to 9, and the band members reuse 0 to 3, so close,
        /// DR, shortRange and longRange equal wait, fireLaser, fireTorps and fireBombs numerically.
        /// </summary>
        public enum BehaviorType
        {
            wait,
            fireLaser,
            fireTorps,
            fireBombs,
            useDR,
            moonTrap,
            phaseTrap,
            fireMissiles,
            comboMissiles,
            comboPhaseMissiles,

            // The range bands that AISpriteObject.testRanges returns; full is 99, no band.
            close = 0,
            DR = 1,
            shortRange = 2,
            longRange = 3,
            full = 99,
        }

        public enum AttitudeType
        {
            passive,
            aggressive,
            berzerk,
        }

        // general attitude
        public AttitudeType attitude;

        // engaged with another player
        public bool engaged;
        /// <summary>
        /// Holds the engaged player's number; 99 means none, as set by the constructor and by
        /// disengage.
        /// </summary>
        public int engagedWith;

        // behaviors at each level
        public BehaviorType closeBehavior;  // for touching player
        public BehaviorType DRBehavior;
        public BehaviorType shortBehavior;
        public BehaviorType longBehavior;
        public BehaviorType fullBehavior;  // on the far side of the world
        public BehaviorType holdBehavior;  // for stashing what is on in the background
        public BehaviorType lastBehavior;
        public BehaviorType currentBehavior;

        // behavior flags
        public int coolDownCount;
        public int lasersTracking;
        public int laserCoolCount;

        public float laserAccy;
        public int laserAccyDiv;

        public int arrivalRange;

        // speed characteristics
        public float maxSpeed;
        public float stdSpeed;
        public float currentSpeed;


        // logic
        public AIPersonality()
        {

            attitude = AIPersonality.AttitudeType.passive;

            engaged = false;

            // default
            closeBehavior = AIPersonality.BehaviorType.fireLaser;
            DRBehavior = AIPersonality.BehaviorType.fireLaser;
            shortBehavior = AIPersonality.BehaviorType.fireLaser;
            longBehavior = AIPersonality.BehaviorType.wait;
            fullBehavior = AIPersonality.BehaviorType.wait;
            holdBehavior = AIPersonality.BehaviorType.wait;
            lastBehavior = AIPersonality.BehaviorType.wait;
            currentBehavior = AIPersonality.BehaviorType.wait;

            engagedWith = 99;

            lasersTracking = 99;
            laserCoolCount = 0;
            coolDownCount = 0;

            this.laserAccy = 50f;
            this.laserAccyDiv = 10;

            arrivalRange = 2;

            // speed characteristics
            stdSpeed = 2.0f;
            currentSpeed = 2.0f;
            maxSpeed = 3.0f;


        }

        /// <summary>
        /// When not yet engaged, moves each behavior one slot outward: full goes to hold, long to
        /// full, short to long, DR to short and close into DR, leaving closeBehavior in place. With
        /// the defaults, DR, short and long become fireLaser and full and hold become wait. Calling
        /// again while engaged only updates engagedWith.
        /// </summary>
        public void engage(int player)
        {
            // cascades behaviors to place engaging behavior in close position
            if (!engaged)
            {
                holdBehavior = this.fullBehavior;
                fullBehavior = this.longBehavior;
                longBehavior = this.shortBehavior;
                shortBehavior = this.DRBehavior;
                DRBehavior = this.closeBehavior;
            }

            this.engaged = true;
            this.engagedWith = player;
        }

        /// <summary>
        /// Reverses engage's shift, so an engage followed by a disengage with no changes between
        /// returns every slot to its prior value, except holdBehavior, which becomes wait.
        /// lasersTracking and engagedWith return to 99 even when the personality was not engaged.
        /// </summary>
        public void disengage()
        {
            // cascades behaviors to place engaging behavior back in origin position
            if (engaged)
            {
                DRBehavior = this.shortBehavior;
                shortBehavior = this.longBehavior;
                longBehavior = this.fullBehavior;
                fullBehavior = this.holdBehavior;
                holdBehavior = AIPersonality.BehaviorType.wait;
                this.currentSpeed = this.stdSpeed;
            }

            engaged = false;

            this.engagedWith = 99;
            this.lasersTracking = 99;
        }

    }
}
