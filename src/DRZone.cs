/*
 * Models one capture zone that circles an owner's position and can hold one captured object. A
 * zone stays inactive until turnOn sets its owner and slot; after that, each update call advances
 * it around the location passed in. capture pins an enemy sprite to the zone's center and marks it
 * captured, and release clears that and grants immunity. The isEmpty flag follows capturedObject,
 * with objectType.None meaning empty.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Saucers
{
    class DRZone
    {
        public const int deathRayImmunity = 50;
        public int owner;
        public int priority;
        public Vector2 location;
        public float rotationAngle;
        public float offsetAngle;
        public float speed;
        public float distance;
        public float scale;
        public bool isActive;
        public bool bigZone;
        public bool isEmpty;
        public BoundingSphere bSphere;
        public objectType capturedObject;
        public int objectNumber;
        public int enemy;

        public DRZone(float scale, int priority)
        {
            owner = 99;
            this.priority = priority;
            this.location = Vector2.Zero;
            this.rotationAngle = 0;
            // Slots are spaced a sixth of a turn apart: priority 2 sits 120 degrees from priority
            // 0.
            offsetAngle = (float)(Math.PI / 3.0) * this.priority;
            speed = -0.025f;
            if (scale == 0)
            {
                this.scale = 1.0f;
            }
            else
            {
                this.scale = scale;
            }
            // update multiplies by scale again, so the orbit radius is 23 times scale squared:
            // scale 2 puts the center 92 units out.
            distance = 23 * this.scale;
            isActive = false;
            bigZone = false;
            isEmpty = true;
            bSphere.Center.X = 0;
            bSphere.Center.Y = 0;
            bSphere.Center.Z = 0;
            bSphere.Radius = 10.0f;
            capturedObject = objectType.None;
            objectNumber = 0;

        }

        public void update(Vector2 location)
        {
            // called to update location and angle of direction
            this.location = location;
            // An inactive zone only records the location; its sphere stays where it was.
            if (isActive)
            {
                // speed is -0.025 radians per call, so one orbit takes about 251 updates.
                this.rotationAngle += speed;
                bSphere.Center.X = this.location.X + (float)(Math.Cos(rotationAngle + offsetAngle) * distance*scale);
                bSphere.Center.Y = this.location.Y + (float)(Math.Sin(rotationAngle + offsetAngle) * distance*scale);

                if (capturedObject == objectType.None)
                {
                    isEmpty = true;
                    objectNumber = 0;
                }
                else
                {
                    isEmpty = false;
                }
            }
        }

        public void turnOn(int i, int j)
        {
            owner = i;
            priority = j;
            // Slot 0 becomes the big zone, sitting on the owner's location with radius 30 instead
            // of 10.
            if (j == 0)
            {
                distance = 0;
                bSphere.Radius = 30.0f;
                bigZone = true;

            }
            offsetAngle = (float)(Math.PI / 3.0) * priority;
            isActive = true;

        }

        public void turnOff()
        {
            isActive = false;
            isEmpty = true;
            capturedObject = objectType.None;
            objectNumber = 0;
        }

        /// <summary>
        /// The overloads default num to 99 and oNum to 0; num is stored as this zone's enemy and
        /// oNum as objectNumber.
        /// </summary>
        public void capture(SpriteObject enemy, objectType obj)
        {
            capture(enemy, obj, 99, 0);
        }

        public void capture(SpriteObject enemy, objectType obj, int num)
        {
            capture(enemy, obj, num, 0);
        }

        public void capture(SpriteObject enemy, objectType obj, int num, int oNum)
        {
            // Takes an enemy that is free, or one already held by a zone of this slot for the same
            // owner, so repeated calls keep holding it. A capture by a different slot or owner is
            // refused.
            if (!enemy.captured || (enemy.capturedByZone == this.priority && enemy.enemy == this.owner))
            {
                enemy.captured = true;
                enemy.enemy = this.owner;
                enemy.timeToRecoverB = 5;
                // A held enemy armed with the death ray is switched to photon torpedoes.
                if (enemy.weaponType == WeaponType.DeathRay)
                {
                    enemy.weaponType = WeaponType.PhotonTorpedo;
                }
                enemy.location.X = this.bSphere.Center.X;
                enemy.location.Y = this.bSphere.Center.Y;
                enemy.capturedByZone = priority;
                isEmpty = false;
                capturedObject = obj;
                objectNumber = oNum;
                this.enemy = num;
            }
        }

        public void release(SpriteObject enemy)
        {

            // release a captured enemy in this zone
            if (capturedObject == objectType.Moon)
            {
                enemy.immune = 200;
            }
            else
            {
                enemy.immune = deathRayImmunity;
            }

            enemy.captured = false;
            enemy.enemy = 99;
            enemy.timeToRecoverB = 5;
            enemy.capturedByZone = 99;
            isEmpty = true;
            capturedObject = objectType.None;
            objectNumber = 0;
            this.enemy = 99;
        }
    }
}
