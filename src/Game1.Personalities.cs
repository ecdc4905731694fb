/*
 * Fills fixed AI settings for forty slots, 0 to 39, across three parallel arrays that share one
 * slot index. playerAIpersonality holds the five band behaviors, speeds and arrival range;
 * playerAI holds aim, battery size, ranges, unique weapon fields and flags; AIWeaponLevels holds a
 * three-component Vector3. initAIPersonalities only writes values and reads nothing back except
 * maxAI, so any field a slot does not set keeps whatever its object already held. A default
 * arrival range goes into every slot below maxAI first, and the per-slot sections then override
 * it, so that loop must stay ahead of them. Slots 0 to 24 are set one by one, and slots 25 to 39
 * are five groups of three set in loops.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;

    namespace Saucers
    {
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        //Sets up AI personalities
        private void initAIPersonalities()
        {
            // The loop writes arrival range 2 into slots 0 to maxAI - 1 before any per-slot
            // section runs. Later lines overwrite it for slots such as 1, 7, 12 and 34, so moving
            // the loop below them would erase those values. Slots that never set arrivalRange,
            // such as 0, 2 to 6 and escorts 28 to 33, hold 2 only if maxAI is larger than their
            // index.
            int i;
            //sets message arrival range
            for (i = 0; i < maxAI; i++) playerAIpersonality[i].arrivalRange = 2;

            //fighter behaviors and stats
            playerAIpersonality[0].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Slot 0 picks fireTorps in all five bands, so its action does not change with the
            // band it is in.
            playerAIpersonality[0].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[0].shortBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[0].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[0].fullBehavior = AIPersonality.BehaviorType.fireTorps;
            // The aim spread of 1.5 is the same on slots 2, 17 and 18.
            playerAI[0].aimingVariability = 1.5f;
            // Vector3 is a value type, so each slot receives its own copy, and a later change to
            // one slot's vector cannot reach another slot. Slot 0 raises only the middle
            // component, to 6.
            AIWeaponLevels[0] = new Vector3(1, 6, 1);
            playerAI[0].batteryLevelSize = 9;
            // With the flag false, slot 0 leaves uniqueMissileLife, uniqueMissileGravityWeight and
            // shooterRecycle unset. Slots 2, 4, 7, 9, 11 and 19 do the same.
            playerAI[0].uniqueWeaponMissile = false;
            playerAI[0].uniqueVelocity = 6.0f;
            playerAI[0].uniqueDamage = 0.02f;
            // Sound keys are plain strings, and several slots share one: weapon_22_ammo is on
            // slots 10 and 21, weapon_16_ammo on 15 and 16, and weapon_25_ammo on 23, 24 and
            // escorts 37 to 39.
            playerAI[0].uniqueSound = "weapon_11_ammo";

            //hunter behaviors and stats
            playerAIpersonality[1].closeBehavior = AIPersonality.BehaviorType.comboMissiles;
            // Slot 1 mixes actions by band: comboMissiles in the close and short bands, fireLaser
            // in DR and long, and wait in full.
            playerAIpersonality[1].DRBehavior = AIPersonality.BehaviorType.fireLaser;
            playerAIpersonality[1].shortBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAIpersonality[1].longBehavior = AIPersonality.BehaviorType.fireLaser;
            playerAIpersonality[1].fullBehavior = AIPersonality.BehaviorType.wait;
            AIWeaponLevels[1] = new Vector3(1, 1, 1);
            // Slot 1 is the only slot that sets lenseDiameter, laserAccy and laserAccyDiv. Slot 3
            // also picks fireLaser for its long band but sets none of these, so it uses whatever
            // values its objects already carry.
            playerAI[1].lenseDiameter = 24f;
            playerAIpersonality[1].laserAccy = 100f;
            playerAIpersonality[1].laserAccyDiv = 20;
            // Arrival range 3 replaces the 2 that the opening loop wrote for this slot.
            playerAIpersonality[1].arrivalRange = 3;
            // setRanges takes six ascending distances. Types that never call it keep whatever
            // ranges playerAI already holds.
            playerAI[1].setRanges(50, 240, 250, 350, 900, 1050);
            // Every stdSpeed and maxSpeed pair set in this method keeps stdSpeed below maxSpeed,
            // here 3 against 4. Slots that set neither keep the speeds they already had.
            playerAIpersonality[1].stdSpeed = 3f;
            playerAIpersonality[1].maxSpeed = 4f;
            // Aim 1 is shared only with cruiser slot 5.
            playerAI[1].aimingVariability = 1f;
            playerAI[1].batteryLevelSize = 9;

            //frigate behaviors and stats 
            playerAIpersonality[2].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[2].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[2].shortBehavior = AIPersonality.BehaviorType.fireBombs;
            playerAIpersonality[2].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[2].fullBehavior = AIPersonality.BehaviorType.wait;
            playerAI[2].aimingVariability = 1.5f;
            AIWeaponLevels[2] = new Vector3(1, 3, 1);
            playerAI[2].uniqueWeaponMissile = false;
            playerAI[2].uniqueVelocity = 8f;
            // Across this method uniqueDamage runs from 0.02 on slot 0 to 26 on slot 11, and slot
            // 2 sits at 4.
            playerAI[2].uniqueDamage = 4f;
            playerAI[2].uniqueSound = "weapon_03_ammo";
            // Battery sizes set here run from 9 on slots 0, 1 and escorts 25 to 27 up to 54 on
            // escorts 37 to 39.
            playerAI[2].batteryLevelSize = 15;

            //corvette behaviors and stats  
            playerAIpersonality[3].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
            // Slot 3 sets only behaviors, weapon levels and battery size. All its aim, speed,
            // range and unique weapon fields stay at their earlier values.
            playerAIpersonality[3].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[3].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[3].longBehavior = AIPersonality.BehaviorType.fireLaser;
            playerAIpersonality[3].fullBehavior = AIPersonality.BehaviorType.wait;
            AIWeaponLevels[3] = new Vector3(1, 1, 1);
            playerAI[3].batteryLevelSize = 18;

            //destroyer behaviors and stats  
            playerAIpersonality[4].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Slot 4 is the first boss. The boss flag is set on slots 4, 9, 14, 19 and 24, which
            // is the last slot of each block of five among slots 0 to 24.
            playerAIpersonality[4].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[4].shortBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[4].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[4].fullBehavior = AIPersonality.BehaviorType.wait;
            // Weapon levels (1, 4, 3) raise the second and third components while the first stays
            // at 1.
            AIWeaponLevels[4] = new Vector3(1, 4, 3);
            playerAI[4].batteryLevelSize = 12;
            playerAI[4].boss = true;
            playerAI[4].uniqueWeaponMissile = false;
            playerAI[4].uniqueVelocity = 12f;
            playerAI[4].uniqueDamage = 1;
            // The sound weapon_09_ammo, with velocity 12, appears again on escort slots 25 to 27.
            playerAI[4].uniqueSound = "weapon_09_ammo";

            //cruiser behaviors and stats  
            playerAIpersonality[5].closeBehavior = AIPersonality.BehaviorType.fireBombs;
            // Slot 5 puts fireBombs only in the close band and fireTorps in the other four, so
            // none of its bands wait.
            playerAIpersonality[5].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[5].shortBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[5].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[5].fullBehavior = AIPersonality.BehaviorType.fireTorps;
            // Set against hunter slot 1 (50, 240, 250, 350, 900, 1050), slot 5 lowers the second
            // distance to 100 and raises the last two to 950 and 1100. Every setRanges call in
            // this method starts at 50.
            playerAI[5].setRanges(50, 100, 250, 350, 950, 1100);
            playerAI[5].batteryLevelSize = 16;
            playerAI[5].aimingVariability = 1f;
            AIWeaponLevels[5] = new Vector3(1, 5, 3);

            //battleship behaviors and stats  
            playerAIpersonality[6].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
            // Slot 6 fires missiles in all five bands, including full, where most slots wait.
            playerAIpersonality[6].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[6].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[6].longBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[6].fullBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAI[6].setRanges(50, 100, 250, 350, 1100, 1200);
            AIWeaponLevels[6] = new Vector3(6, 1, 2);
            playerAI[6].batteryLevelSize = 36;
            // With the flag true, slot 6 also sets uniqueMissileLife 100 and gravity weight 40.
            // Its shooterRecycle of 4 matches savage slot 13.
            playerAI[6].uniqueWeaponMissile = true;
            playerAI[6].uniqueMissileLife = 100;
            playerAI[6].uniqueVelocity = 4f;
            playerAI[6].uniqueDamage = 2;
            playerAI[6].uniqueSound = "weapon_07_ammo";
            playerAI[6].uniqueMissileGravityWeight = 40;
            playerAI[6].shooterRecycle = 4;

            //juggernaut behaviors and stats  
            playerAIpersonality[7].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Slot 7 fires torps in four bands and waits in full.
            playerAIpersonality[7].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[7].shortBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[7].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[7].fullBehavior = AIPersonality.BehaviorType.wait;
            // The aim drops to 0.10, against 1.5 on slots 0 and 2. The smallest spread set here is
            // 0.01 on slot 13, and the largest is 6 on slot 19 and on escorts 34 to 39.
            playerAI[7].aimingVariability = 0.10f;
            playerAIpersonality[7].arrivalRange = 3;
            playerAIpersonality[7].stdSpeed = 3.75f;
            playerAIpersonality[7].maxSpeed = 5f;
            // Here the third and fourth distances widen to 350 and 550, while slot 5 uses 250 and
            // 350.
            playerAI[7].setRanges(50, 100, 350, 550, 800, 1200);
            AIWeaponLevels[7] = new Vector3(6, 5, 6);
            playerAI[7].batteryLevelSize = 24;
            playerAI[7].uniqueWeaponMissile = false;
            playerAI[7].uniqueVelocity = 10f;
            playerAI[7].uniqueDamage = 1.51f;
            playerAI[7].uniqueSound = "weapon_08_ammo";

            //annihilator behaviors and stats  
            playerAIpersonality[8].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
            // Slot 8 fires missiles in four bands and waits in full.
            playerAIpersonality[8].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[8].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[8].longBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[8].fullBehavior = AIPersonality.BehaviorType.wait;
            playerAI[8].aimingVariability = 0.1f;
            playerAIpersonality[8].stdSpeed = 3.75f;
            playerAIpersonality[8].maxSpeed = 5f;
            playerAI[8].setRanges(50, 250, 500, 650, 750, 1200);
            AIWeaponLevels[8] = new Vector3(6, 3, 1);
            // Hover heights set in this method range from 180 on slots 8 and 16 to 240 on slots 17
            // to 19 and escorts 34 to 39.
            playerAI[8].hoverHeight = 180;
            // shootingOrdinance is set only on slots 8 and 16, and each of them gives its own slot
            // number as shootingFather.
            playerAI[8].shootingOrdinance = true;
            playerAI[8].shootingFather = 8;
            // Slot 8 is the only slot that sets torpRecycle.
            playerAI[8].torpRecycle = 500;
            playerAI[8].batteryLevelSize = 33;
            playerAI[8].uniqueWeaponMissile = true;
            // uniqueMissileLife 99999 appears only here and on slot 16, the other
            // shootingOrdinance slot. The other missile slots use lives from 50 to 1000.
            playerAI[8].uniqueMissileLife = 99999;
            playerAI[8].uniqueVelocity = 3f;
            playerAI[8].uniqueDamage = 1.8f;
            playerAI[8].uniqueSound = "weapon_10_ammo";
            playerAI[8].uniqueMissileGravityWeight = 300;
            // A shooterRecycle of 200 is the largest set in this method. The smallest is 1, on
            // bomber slot 15.
            playerAI[8].shooterRecycle = 200;

            //draconis behaviors and stats  
            playerAIpersonality[9].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Slot 9 picks fireTorps for close, DR and short, fireBombs for long, and waits in
            // full.
            playerAIpersonality[9].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[9].shortBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[9].longBehavior = AIPersonality.BehaviorType.fireBombs;
            playerAIpersonality[9].fullBehavior = AIPersonality.BehaviorType.wait;
            playerAI[9].setRanges(50, 250, 500, 650, 750, 1200);
            // Weapon levels (4, 6, 3) are the only mix where the middle component is highest and
            // the first is not 1.
            AIWeaponLevels[9] = new Vector3(4, 6, 3);
            playerAI[9].batteryLevelSize = 21;
            playerAI[9].boss = true;
            playerAI[9].hoverHeight = 200;
            playerAI[9].uniqueWeaponMissile = false;
            // The sound weapon_05_ammo appears again on escort slots 28 to 30, with velocity
            // lowered from 14 to 12.
            playerAI[9].uniqueVelocity = 14f;
            playerAI[9].uniqueDamage = 1.5f;
            playerAI[9].uniqueSound = "weapon_05_ammo";

            //solis behaviors and stats  
            playerAIpersonality[10].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
            // Slot 10 fires missiles in all five bands.
            playerAIpersonality[10].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[10].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[10].longBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[10].fullBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAI[10].aimingVariability = 0.1f;
            // Components of 6 are the highest weapon level set anywhere here, and slot 10 has all
            // three at that level.
            AIWeaponLevels[10] = new Vector3(6, 6, 6);
            playerAI[10].shooterRecycle = 40;
            playerAI[10].batteryLevelSize = 26;
            playerAIpersonality[10].stdSpeed = 4.25f;
            playerAIpersonality[10].maxSpeed = 4.5f;
            playerAI[10].uniqueWeaponMissile = true;
            playerAI[10].uniqueMissileLife = 1000;
            playerAI[10].uniqueMissileGravityWeight = 10;
            // Velocity 1 goes with missile life 1000, the longest life below the 99999 on slots 8
            // and 16, and with gravity weight 10.
            playerAI[10].uniqueVelocity = 1;
            playerAI[10].uniqueDamage = 4;
            playerAI[10].uniqueSound = "weapon_22_ammo";

            //orb behaviors and stats  
            playerAIpersonality[11].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Arrival range 4, the largest set here, is also used by slots 14 and 15.
            playerAIpersonality[11].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[11].shortBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[11].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[11].fullBehavior = AIPersonality.BehaviorType.wait;
            playerAIpersonality[11].arrivalRange = 4;
            AIWeaponLevels[11] = new Vector3(4, 3, 1);
            playerAI[11].setRanges(50, 250, 500, 850, 950, 1200);
            // Battery 40 is shared with slot 18. Only slot 16 (43) and escorts 37 to 39 (54) go
            // higher.
            playerAI[11].batteryLevelSize = 40;
            playerAI[11].uniqueWeaponMissile = false;
            playerAI[11].uniqueVelocity = 4f;
            // Damage 26 is the highest uniqueDamage in this method, and it goes with a slow
            // velocity of 4.
            playerAI[11].uniqueDamage = 26;
            playerAI[11].uniqueSound = "weapon_12_ammo";

            //wolf behaviors and stats  
            playerAIpersonality[12].closeBehavior = AIPersonality.BehaviorType.wait;
            // Slot 12 waits in every band, has weapon levels of zero and arrival range 0, and sets
            // no unique weapon fields. It still sets speeds and a battery size.
            playerAIpersonality[12].DRBehavior = AIPersonality.BehaviorType.wait;
            playerAIpersonality[12].shortBehavior = AIPersonality.BehaviorType.wait;
            playerAIpersonality[12].longBehavior = AIPersonality.BehaviorType.wait;
            playerAIpersonality[12].fullBehavior = AIPersonality.BehaviorType.wait;
            // Arrival range 0 is also given to slot 19 and, after its group loop, to escort slot
            // 34.
            playerAIpersonality[12].arrivalRange = 0;
            playerAIpersonality[12].stdSpeed = 3.75f;
            playerAIpersonality[12].maxSpeed = 4f;
            playerAI[12].batteryLevelSize = 10;
            AIWeaponLevels[12] = new Vector3(0, 0, 0);

            //savage behaviors and stats  
            playerAIpersonality[13].closeBehavior = AIPersonality.BehaviorType.fireBombs;
            // Slot 13 uses three different actions: fireBombs for close, fireTorps for DR and
            // long, and fireMissiles for short and full.
            playerAIpersonality[13].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[13].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[13].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[13].fullBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[13].stdSpeed = 5f;
            playerAIpersonality[13].maxSpeed = 5.5f;
            // The aim of 0.01 is the smallest spread set in this method.
            playerAI[13].aimingVariability = 0.01f;
            playerAIpersonality[13].arrivalRange = 2;
            AIWeaponLevels[13] = new Vector3(4, 6, 6);
            playerAI[13].batteryLevelSize = 38;
            playerAI[13].uniqueWeaponMissile = true;
            playerAI[13].uniqueMissileLife = 150;
            playerAI[13].uniqueVelocity = 4f;
            // Damage 4.4 goes with missile life 150 and gravity weight 30.
            playerAI[13].uniqueDamage = 4.4f;
            playerAI[13].uniqueSound = "weapon_14_ammo";
            playerAI[13].uniqueMissileGravityWeight = 30;
            playerAI[13].shooterRecycle = 4;

            //scimitar behaviors and stats  
            playerAIpersonality[14].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
            // Slot 14 fires missiles in four bands and waits in full.
            playerAIpersonality[14].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[14].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[14].longBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[14].fullBehavior = AIPersonality.BehaviorType.wait;
            playerAI[14].hoverHeight = 210;
            // The final distance of 1280 is the largest last range passed to setRanges here. The
            // first five distances match slots 8, 9, 16 and 22.
            playerAI[14].setRanges(50, 250, 500, 650, 750, 1280);
            AIWeaponLevels[14] = new Vector3(5, 6, 4);
            playerAIpersonality[14].arrivalRange = 4;
            playerAIpersonality[14].stdSpeed = 5.5f;
            playerAIpersonality[14].maxSpeed = 6;
            playerAI[14].boss = true;
            playerAI[14].batteryLevelSize = 19;
            playerAI[14].uniqueWeaponMissile = true;
            playerAI[14].uniqueMissileLife = 150;
            playerAI[14].uniqueVelocity = 8f;
            // Damage 12.5 is the second highest uniqueDamage here, after the 26 on orb slot 11.
            playerAI[14].uniqueDamage = 12.5f;
            playerAI[14].uniqueSound = "weapon_15_ammo";
            playerAI[14].uniqueMissileGravityWeight = 40;
            // The sound weapon_15_ammo and gravity weight 40 appear again on escort slots 31 to
            // 33.
            playerAI[14].shooterRecycle = 90;

            //bomber behaviors and stats  
            playerAIpersonality[15].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
            // Slot 15 fires missiles in all five bands.
            playerAIpersonality[15].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[15].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[15].longBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[15].fullBehavior = AIPersonality.BehaviorType.fireMissiles;
            AIWeaponLevels[15] = new Vector3(6, 1, 1);
            playerAI[15].batteryLevelSize = 33;
            playerAIpersonality[15].arrivalRange = 4;
            playerAIpersonality[15].stdSpeed = 5.5f;
            playerAIpersonality[15].maxSpeed = 6;
            playerAI[15].setRanges(50, 250, 500, 1000, 1100, 1200);
            playerAI[15].uniqueWeaponMissile = true;
            playerAI[15].uniqueMissileLife = 50;
            // Velocity 30 with missile life 50, the shortest life set here, and shooterRecycle 1,
            // the smallest recycle set here.
            playerAI[15].uniqueVelocity = 30f;
            playerAI[15].uniqueDamage = 0.7f;
            playerAI[15].uniqueSound = "weapon_16_ammo";
            playerAI[15].uniqueMissileGravityWeight = 5;
            playerAI[15].shooterRecycle = 1;
            // Slot 15 is the only slot that sets uniqueScale.
            playerAI[15].uniqueScale = true;

            //cyclops behaviors and stats  
            playerAI[16].batteryLevelSize = 43;
            playerAIpersonality[16].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[16].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[16].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[16].longBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[16].fullBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAI[16].aimingVariability = 0.1f;
            playerAIpersonality[16].stdSpeed = 6.25f;
            // Speeds of 6.25 and 7.5 are shared with ray slot 19 and escorts 34 to 39.
            playerAIpersonality[16].maxSpeed = 7.5f;
            playerAI[16].setRanges(50, 250, 500, 650, 750, 1200);
            AIWeaponLevels[16] = new Vector3(6, 6, 1);
            playerAI[16].hoverHeight = 180;
            playerAI[16].shootingOrdinance = true;
            // shootingFather equals this slot's own index, as slot 8 does with 8.
            playerAI[16].shootingFather = 16;
            playerAI[16].uniqueWeaponMissile = true;
            playerAI[16].uniqueMissileLife = 99999;
            playerAI[16].uniqueVelocity = 3f;
            playerAI[16].uniqueDamage = 0.6f;
            // The sound weapon_16_ammo is shared with bomber slot 15, but slot 16 uses a far
            // slower velocity of 3 against 30.
            playerAI[16].uniqueSound = "weapon_16_ammo";
            playerAI[16].uniqueMissileGravityWeight = 150;
            playerAI[16].shooterRecycle = 100;

            //eclipse behaviors and stats  
            playerAIpersonality[17].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Slot 17 fires torps in the close and DR bands, fires missiles in short and long, and
            // waits in full.
            playerAIpersonality[17].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[17].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[17].longBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[17].fullBehavior = AIPersonality.BehaviorType.wait;
            // The distances (50, 500, 530, 550, 750, 900) are also used by slot 18. The second
            // distance of 500 sits only 30 below the third.
            playerAI[17].setRanges(50, 500, 530, 550, 750, 900);
            AIWeaponLevels[17] = new Vector3(6, 6, 6);
            playerAI[17].hoverHeight = 240;
            playerAI[17].batteryLevelSize = 29;
            playerAIpersonality[17].arrivalRange = 3;
            playerAI[17].aimingVariability = 1.5f;
            playerAI[17].uniqueWeaponMissile = false;
            // Slots 17 and 18 are the only slots that set uniqueMissileLife, gravity weight and
            // shooterRecycle alongside uniqueWeaponMissile false.
            playerAI[17].uniqueMissileLife = 180;
            playerAI[17].uniqueVelocity = 17f;
            playerAI[17].uniqueDamage = 5.5f;
            playerAI[17].uniqueSound = "weapon_18_ammo";
            playerAI[17].uniqueMissileGravityWeight = 30;
            playerAI[17].shooterRecycle = 3;

            //celestial behaviors and stats  
            playerAIpersonality[18].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
            // Slot 18 repeats slot 17's ranges, weapon levels, hover height, arrival range, aim,
            // missile life and recycle. It differs in close and DR (fireMissiles instead of
            // fireTorps), battery 40, velocity 50, damage 2.5, sound and gravity weight 1.
            playerAIpersonality[18].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[18].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[18].longBehavior = AIPersonality.BehaviorType.fireMissiles;
            playerAIpersonality[18].fullBehavior = AIPersonality.BehaviorType.wait;
            playerAI[18].setRanges(50, 500, 530, 550, 750, 900);
            AIWeaponLevels[18] = new Vector3(6, 6, 6);
            playerAI[18].hoverHeight = 240;
            playerAI[18].batteryLevelSize = 40;
            playerAIpersonality[18].arrivalRange = 3;
            playerAI[18].aimingVariability = 1.5f;
            playerAI[18].uniqueWeaponMissile = false;
            playerAI[18].uniqueMissileLife = 180;
            // Velocity 50 is the highest uniqueVelocity set in this method.
            playerAI[18].uniqueVelocity = 50f;
            playerAI[18].uniqueDamage = 2.5f;
            playerAI[18].uniqueSound = "weapon_19_ammo";
            playerAI[18].uniqueMissileGravityWeight = 1;
            playerAI[18].shooterRecycle = 3;

            //ray behaviors and stats  
            playerAIpersonality[19].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Slot 19 fires torps in all five bands.
            playerAIpersonality[19].DRBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[19].shortBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[19].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[19].fullBehavior = AIPersonality.BehaviorType.fireTorps;
            // An aim spread of 6 is the widest set here, and escorts 34 to 39 copy it.
            playerAI[19].aimingVariability = 6f;
            AIWeaponLevels[19] = new Vector3(6, 6, 6);
            playerAI[19].batteryLevelSize = 36;
            playerAI[19].boss = true;
            playerAIpersonality[19].arrivalRange = 0;
            playerAIpersonality[19].stdSpeed = 6.25f;
            playerAIpersonality[19].maxSpeed = 7.5f;
            playerAI[19].hoverHeight = 240;
            playerAI[19].uniqueWeaponMissile = false;
            // Velocity 1.2 pairs with damage 4. Escorts 34 to 36 reuse this slot's sound with
            // velocity 1 and damage 8.
            playerAI[19].uniqueVelocity = 1.2f;
            playerAI[19].uniqueDamage = 4;
            playerAI[19].uniqueSound = "weapon_20_ammo";

            //galaxy behaviors and stats  
            playerAIpersonality[20].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Slot 20 uses three actions: fireTorps for close, short and long, fireBombs for DR,
            // and fireMissiles for full.
            playerAIpersonality[20].DRBehavior = AIPersonality.BehaviorType.fireBombs;
            playerAIpersonality[20].shortBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[20].longBehavior = AIPersonality.BehaviorType.fireTorps;
            playerAIpersonality[20].fullBehavior = AIPersonality.BehaviorType.fireMissiles;
            // The distances (50, 240, 250, 350, 400, 550) are also used by slots 23 and 24. Their
            // last distance of 550 is the smallest final range set here.
            playerAI[20].setRanges(50, 240, 250, 350, 400, 550);
            // The spread of 0.25 is shared with the helios, triton, aurora and Zodiac.
            playerAI[20].aimingVariability = 0.25f;
            // The battery size of 27 is shared with the helios and triton.
            playerAI[20].batteryLevelSize = 27;
            playerAI[20].uniqueWeaponMissile = true;
            playerAI[20].uniqueVelocity = 8f;
            playerAI[20].uniqueDamage = 4;
            playerAI[20].uniqueSound = "weapon_21_ammo";
            // Weapon levels (6, 6, 1) are the same as cyclops slot 16.
            AIWeaponLevels[20] = new Vector3(6, 6, 1);
            playerAI[20].uniqueMissileLife = 150;
            playerAI[20].uniqueMissileGravityWeight = 45;
            playerAI[20].shooterRecycle = 10;

            //helios behaviors and stats  
            playerAIpersonality[21].closeBehavior = AIPersonality.BehaviorType.comboMissiles;
            // Slot 21 uses comboMissiles in four bands and fireMissiles in full.
            playerAIpersonality[21].DRBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAIpersonality[21].shortBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAIpersonality[21].longBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAIpersonality[21].fullBehavior = AIPersonality.BehaviorType.fireMissiles;
            // These distances are the same as hunter slot 1.
            playerAI[21].setRanges(50, 240, 250, 350, 900, 1050);
            playerAI[21].aimingVariability = 0.25f;
            playerAI[21].batteryLevelSize = 27;
            playerAI[21].uniqueWeaponMissile = true;
            playerAI[21].uniqueVelocity = 10f;
            playerAI[21].uniqueDamage = 2;
            playerAI[21].uniqueSound = "weapon_22_ammo";
            // Weapon levels (3, 1, 1) are also given to escorts 28 to 33.
            AIWeaponLevels[21] = new Vector3(3, 1, 1);
            playerAI[21].uniqueMissileLife = 75;
            playerAI[21].uniqueMissileGravityWeight = 50;
            playerAI[21].shooterRecycle = 25;
            // uniqueAccel is set only on slots 21, 23 and 24.
            playerAI[21].uniqueAccel = true;

            //triton behaviors and stats  
            playerAIpersonality[22].closeBehavior = AIPersonality.BehaviorType.fireTorps;
            // Slot 22 is the first slot to use comboPhaseMissiles, in its DR, short and long
            // bands. It uses fireTorps for close and fireMissiles for full.
            playerAIpersonality[22].DRBehavior = AIPersonality.BehaviorType.comboPhaseMissiles;
            playerAIpersonality[22].shortBehavior = AIPersonality.BehaviorType.comboPhaseMissiles;
            playerAIpersonality[22].longBehavior = AIPersonality.BehaviorType.comboPhaseMissiles;
            playerAIpersonality[22].fullBehavior = AIPersonality.BehaviorType.fireMissiles;
            // These distances are also used by slots 8, 9 and 16.
            playerAI[22].setRanges(50, 250, 500, 650, 750, 1200);
            playerAI[22].aimingVariability = 0.25f;
            playerAI[22].batteryLevelSize = 27;
            playerAI[22].uniqueWeaponMissile = true;
            playerAI[22].uniqueVelocity = 8f;
            // Slot 22 matches galaxy slot 20 in aim, battery, velocity, missile life, gravity and
            // recycle, but sets damage 1 instead of 4.
            playerAI[22].uniqueDamage = 1;
            playerAI[22].uniqueSound = "weapon_23_ammo";
            AIWeaponLevels[22] = new Vector3(6, 6, 6);
            playerAI[22].uniqueMissileLife = 150;
            playerAI[22].uniqueMissileGravityWeight = 45;
            playerAI[22].shooterRecycle = 10;

            //aurora behaviors and stats  
            playerAIpersonality[23].closeBehavior = AIPersonality.BehaviorType.comboMissiles;
            // Slot 23 uses comboMissiles in every band except short, which uses
            // comboPhaseMissiles, so no band waits.
            playerAIpersonality[23].DRBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAIpersonality[23].shortBehavior = AIPersonality.BehaviorType.comboPhaseMissiles;
            playerAIpersonality[23].longBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAIpersonality[23].fullBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAI[23].setRanges(50, 240, 250, 350, 400, 550);
            playerAI[23].aimingVariability = 0.25f;
            // Battery 22 is the main difference from Zodiac slot 24's 19.
            playerAI[23].batteryLevelSize = 22;
            playerAI[23].uniqueWeaponMissile = true;
            playerAI[23].uniqueVelocity = 8f;
            playerAI[23].uniqueDamage = 2;
            playerAI[23].uniqueSound = "weapon_25_ammo";
            AIWeaponLevels[23] = new Vector3(6, 6, 6);
            playerAI[23].uniqueMissileLife = 65;
            playerAI[23].uniqueMissileGravityWeight = 45;
            playerAI[23].shooterRecycle = 15;
            playerAI[23].uniqueAccel = true;

            //Zodiac behaviors and stats  
            playerAIpersonality[24].closeBehavior = AIPersonality.BehaviorType.comboMissiles;
            // Slot 24 repeats aurora slot 23's behaviors, ranges, aim, velocity, sound, weapon
            // levels, missile life, gravity, recycle and uniqueAccel. It differs in battery 19,
            // damage 0.5 and the boss flag.
            playerAIpersonality[24].DRBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAIpersonality[24].shortBehavior = AIPersonality.BehaviorType.comboPhaseMissiles;
            playerAIpersonality[24].longBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAIpersonality[24].fullBehavior = AIPersonality.BehaviorType.comboMissiles;
            playerAI[24].setRanges(50, 240, 250, 350, 400, 550);
            playerAI[24].aimingVariability = 0.25f;
            playerAI[24].batteryLevelSize = 19;
            playerAI[24].uniqueWeaponMissile = true;
            playerAI[24].uniqueVelocity = 8f;
            playerAI[24].uniqueDamage = 0.5f;
            playerAI[24].uniqueSound = "weapon_25_ammo";
            AIWeaponLevels[24] = new Vector3(6, 6, 6);
            playerAI[24].uniqueMissileLife = 65;
            playerAI[24].uniqueMissileGravityWeight = 45;
            playerAI[24].shooterRecycle = 15;
            playerAI[24].uniqueAccel = true;
            playerAI[24].boss = true;

            //baby behaviors and stats set here
            for (int j = 25; j < 28; j++)
            {
                // Escort craft are stamped with round 99 and flagged baby. This group covers slots
                // 25 to 27; the last escort group ends at the last slot, 39.
                playerAI[j].round = 99;
                // j runs 25, 26 and 27, and every setting sits inside the loop, so the three slots
                // end up identical. Only the close and DR bands fire; short, long and full wait.
                playerAI[j].batteryLevelSize = 9;
                playerAIpersonality[j].closeBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].DRBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].shortBehavior = AIPersonality.BehaviorType.wait;
                playerAIpersonality[j].longBehavior = AIPersonality.BehaviorType.wait;
                playerAIpersonality[j].fullBehavior = AIPersonality.BehaviorType.wait;
                playerAIpersonality[j].stdSpeed = 5f;
                playerAIpersonality[j].maxSpeed = 7.5f;
                playerAIpersonality[j].arrivalRange = 2;
                // Weapon levels (1, 1, 1) are the lowest nonzero vector set here, shared with
                // slots 1 and 3.
                AIWeaponLevels[j] = new Vector3(1, 1, 1);
                playerAI[j].uniqueWeaponMissile = false;
                // Velocity 12 and the sound weapon_09_ammo come from boss slot 4, but damage falls
                // from 1 to 0.4.
                playerAI[j].uniqueVelocity = 12f;
                playerAI[j].uniqueDamage = 0.4f;
                playerAI[j].uniqueSound = "weapon_09_ammo";
                playerAI[j].baby = true;
            }
            // Slots 28 to 33 set neither speeds nor arrivalRange, so they keep their earlier
            // speeds and take arrival range 2 from the opening loop only if maxAI exceeds their
            // index.
            for (int j = 28; j < 31; j++)
            {
                playerAI[j].round = 99;
                playerAI[j].batteryLevelSize = 18;
                playerAIpersonality[j].closeBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].DRBehavior = AIPersonality.BehaviorType.fireTorps;
                // Unlike the escorts in slots 25 to 27, this group also fires torps in the short
                // and long bands and waits only in full.
                playerAIpersonality[j].shortBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].longBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].fullBehavior = AIPersonality.BehaviorType.wait;
                AIWeaponLevels[j] = new Vector3(3, 1, 1);
                playerAI[j].uniqueWeaponMissile = false;
                playerAI[j].uniqueVelocity = 12f;
                playerAI[j].uniqueDamage = 0.75f;
                // The sound weapon_05_ammo is the one draconis slot 9 uses, with velocity 12
                // instead of 14.
                playerAI[j].uniqueSound = "weapon_05_ammo";
                playerAI[j].baby = true;
            }
            // Slots 31 to 33 fire missiles in four bands and wait in full. Their sound and gravity
            // weight of 40 are the ones scimitar slot 14 uses.
            for (int j = 31; j < 34; j++)
            {
                playerAI[j].round = 99;
                playerAI[j].batteryLevelSize = 15;
                playerAIpersonality[j].closeBehavior = AIPersonality.BehaviorType.fireMissiles;
                playerAIpersonality[j].DRBehavior = AIPersonality.BehaviorType.fireMissiles;
                playerAIpersonality[j].shortBehavior = AIPersonality.BehaviorType.fireMissiles;
                playerAIpersonality[j].longBehavior = AIPersonality.BehaviorType.fireMissiles;
                playerAIpersonality[j].fullBehavior = AIPersonality.BehaviorType.wait;
                AIWeaponLevels[j] = new Vector3(3, 1, 1);
                playerAI[j].baby = true;
                playerAI[j].uniqueWeaponMissile = true;
                playerAI[j].uniqueMissileLife = 140;
                playerAI[j].uniqueVelocity = 8f;
                playerAI[j].uniqueDamage = 0.4f;
                playerAI[j].uniqueSound = "weapon_15_ammo";
                playerAI[j].uniqueMissileGravityWeight = 40;
                // Recycle 70 against 90 on scimitar slot 14, with damage 0.4 against 12.5.
                playerAI[j].shooterRecycle = 70;
            }
            // Slots 34 to 36 match ray slot 19 in behaviors, aim 6, weapon levels, speeds, hover
            // height and sound. They differ in battery 29 instead of 36, velocity 1 instead of
            // 1.2, damage 8 instead of 4, and arrival range.
            for (int j = 34; j < 37; j++)
            {
                playerAI[j].round = 99;
                playerAIpersonality[j].closeBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].DRBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].shortBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].longBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].fullBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAI[j].aimingVariability = 6f;
                AIWeaponLevels[j] = new Vector3(6, 6, 6);
                playerAI[j].baby = true;
                playerAI[j].batteryLevelSize = 29;
                playerAIpersonality[j].stdSpeed = 6.25f;
                playerAIpersonality[j].maxSpeed = 7.5f;
                // The loop writes 2 into all three slots, and the line after the loop then changes
                // slot 34 alone.
                playerAIpersonality[j].arrivalRange = 2;
                playerAI[j].hoverHeight = 240;
                playerAI[j].uniqueWeaponMissile = false;
                playerAI[j].uniqueVelocity = 1;
                playerAI[j].uniqueDamage = 8;
                playerAI[j].uniqueSound = "weapon_20_ammo";
            }
            // This runs after the loop, so slot 34 ends with arrival range 0 while 35 and 36 keep
            // the 2 the loop wrote. Moved above the loop, it would be overwritten.
            playerAIpersonality[34].arrivalRange = 0;
            // Slots 37 to 39 repeat the 34 to 36 settings except for battery, damage and sound,
            // and they keep arrival range 2 on all three slots.
            for (int j = 37; j < 40; j++)
            {
                playerAI[j].round = 99;
                playerAIpersonality[j].closeBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].DRBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].shortBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].longBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAIpersonality[j].fullBehavior = AIPersonality.BehaviorType.fireTorps;
                playerAI[j].aimingVariability = 6f;
                AIWeaponLevels[j] = new Vector3(6, 6, 6);
                playerAI[j].baby = true;
                // Battery 54 is the largest batteryLevelSize set in this method.
                playerAI[j].batteryLevelSize = 54;
                playerAIpersonality[j].stdSpeed = 6.25f;
                playerAIpersonality[j].maxSpeed = 7.5f;
                playerAIpersonality[j].arrivalRange = 2;
                playerAI[j].hoverHeight = 240;
                playerAI[j].uniqueWeaponMissile = false;
                playerAI[j].uniqueVelocity = 1;
                playerAI[j].uniqueDamage = 0.5f;
                // Damage 0.5 and the sound weapon_25_ammo are the values Zodiac slot 24 uses.
                playerAI[j].uniqueSound = "weapon_25_ammo";
            }

        }

    }
}
