/*
 * Loads every font, texture and XACT sound asset the game uses, then builds the sprite objects,
 * coordinate tables and per-player and per-opponent arrays that the rest of Game1 reads during
 * play. Audio is set up first and the music cue starts before any image is loaded. The viewport
 * size is read early and turned into screenCenter, which later placements use. Several blocks rely
 * on earlier ones: phase and HUD colours copy the player colours, opponent mount points copy
 * selector 4's, and opponent shield-hit sprites sit in slots 4 and up, after the four player
 * slots.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace Saucers
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// XNA's Game calls this override once during start-up, after the graphics device exists,
        /// so GraphicsDevice and its Viewport can be read here. Each Content.Load call throws if
        /// its asset name is not in the built content. When that happens, loading stops at that
        /// line and every field assigned after it stays unset.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Setting DefaultCharacter to '*' makes any character the font lacks draw as '*'.
            // Without it, measuring or drawing a string that holds such a character throws.
            spriteFont = Content.Load<SpriteFont>("Alphabet/andy_font_05");
            // This breaks with null default character. 
            spriteFont.DefaultCharacter = '*';

            // The sound bank and wave bank both bind to this engine, so it has to be created
            // first. These are file paths to built XACT files, not content-pipeline asset names,
            // so they keep the Content folder prefix and the file extensions.
            engine = new AudioEngine("Content\\Sounds\\PlaySound.xgs");

            soundBank = new SoundBank(engine, "Content\\Sounds\\Sound Bank.xsb");

            waveBank = new WaveBank(engine, "Content\\Sounds\\Wave Bank.xwb");

            // The engine is updated once, after both banks are created and before the categories
            // are fetched and the music cue is played.
            engine.Update();

            // Both values are linear volume scales passed to the categories below: music starts at
            // three quarters and other sounds at full volume.
            musicVolume = 0.75f;
            soundVolume = 1.0f;

            // Each name must match a category defined in the .xgs project. The "Default" category
            // is the one held as soundCategory, so any cue outside "Music" is governed by
            // soundVolume.
            musicCategory = engine.GetCategory("Music");
            soundCategory = engine.GetCategory("Default");

            // PlayCue keeps no Cue handle, so after this line the music can be controlled only
            // through musicCategory, for example its volume.
            soundBank.PlayCue("music_loop");

            // The volumes are applied after the music cue has started. A category volume also
            // affects cues of that category that are already playing, so the music is heard at
            // 0.75 of full volume.
            musicCategory.SetVolume(musicVolume);
            soundCategory.SetVolume(soundVolume);

            // The fuel gauge has seven frames, for zero to six bars. Each weapon icon array has
            // six frames, one per weapon level.
            fuelIcon = new Texture2D[7];
            phaseIcon = new Texture2D[6];
            photonIcon = new Texture2D[6];
            laserIcon = new Texture2D[6];
            // This loop fills fuel frames 0 to 5 and phase, photon and laser frames 1 to 6 into
            // slots 0 to 5. The seventh fuel frame is loaded after the loop.
            for (int icons = 0; icons < 6; icons++)
            {
                // For example, when icons is 2 the loop loads "Images/fuel_2bar",
                // "Images/phase_3", "Images/photon_3" and "Images/laser_3" into slot 2 of each
                // array.
                fuelIcon[icons] = Content.Load<Texture2D>("Images/fuel_" + icons + "bar");
                phaseIcon[icons] = Content.Load<Texture2D>("Images/phase_" + (icons + 1));
                photonIcon[icons] = Content.Load<Texture2D>("Images/photon_" + (icons + 1));
                laserIcon[icons] = Content.Load<Texture2D>("Images/laser_" + (icons + 1));
            }
            // Without this line fuelIcon[6] would stay null, because the loop above stops at 5.
            fuelIcon[6] = Content.Load<Texture2D>("Images/fuel_6bar");
            // Both arrays are sized by maxSelectors. No texture is placed in them here.
            saucerImage = new Texture2D[maxSelectors];
            selectSaucerImage = new Texture2D[maxSelectors];
            // saucerExplosion is reused further down as the sprite of the shared explosion object.
            // photonAmmoImage becomes the starting sprite of every ordinance slot.
            missile1 = Content.Load<Texture2D>("Images/weapon_missile_ammo_01");
            missile2 = Content.Load<Texture2D>("Images/weapon_missile_ammo_02");
            missileExplosion = Content.Load<Texture2D>("Images/weapon_missile_explode");
            saucerExplosion = Content.Load<Texture2D>("Images/computer_04_exploded");
            photonAmmoImage = Content.Load<Texture2D>("Images/weapon_photon_torpedo_ammo");
            phaseAmmoImage = Content.Load<Texture2D>("Images/weapon_phase_cannon_ammo");
            // The centre is half the viewport. For a 1280 by 720 viewport screenCenter is (640,
            // 360), and scaledScreenCenter is that value multiplied by scale.
            screenSize.X = GraphicsDevice.Viewport.Width;
            screenSize.Y = GraphicsDevice.Viewport.Height;
            screenCenter = screenSize / 2;
            scaledScreenCenter = screenCenter * scale;

            // The same asset is loaded again below for paper and paper2. ContentManager returns
            // the same Texture2D instance for repeated loads of one asset name, so no second copy
            // is made.
            background = Content.Load<Texture2D>("Images/background");

            // The location uses integer division of the viewport size, so for an odd width such as
            // 1281 the x position is 640.
            splashScreen = new SpriteObject(Content.Load<Texture2D>("Images/title_screen"), scale);
            splashScreen.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);

            // The main and slide-out tutorial screens are two separate SpriteObjects built from
            // the same texture. Each can therefore hold its own location and animation state. Both
            // have their centre Y set to 360 after construction.
            tutorialScreenMain = new SpriteObject(Content.Load<Texture2D>("Images/tutorial_01_page"), scale);
            tutorialScreenMain.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);
            tutorialScreenMain.center.Y = 360;

            tutorialScreenSlideout = new SpriteObject(Content.Load<Texture2D>("Images/tutorial_01_page"), scale);
            tutorialScreenSlideout.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);
            tutorialScreenSlideout.center.Y = 360;

            tutorialSaucer = new SpriteObject(Content.Load<Texture2D>("Images/tutorial_saucer"), scale);
            // tutorialScreen gets 36 empty slots here and no textures in this method.
            tutorialScreen = new Texture2D[36];
            tutorial = new Texture2D[maxTutors];
            // Asset names are built as "tutorial_0" followed by tut + 1, so tut 0 loads
            // "tutorial_01_page". The fixed "0" prefix means a tenth page (tut 9) would be looked
            // up as "tutorial_010_page". The naming therefore works for maxTutors up to 9.
            for (int tut = 0; tut < maxTutors; tut++)
            {
                tutorial[tut] = Content.Load<Texture2D>("Images/tutorial_0" + (tut + 1) + "_page");
            }

            // The winner backgrounds are centred on the viewport in the same way as the splash
            // screen.
            winnerScreen = new SpriteObject(Content.Load<Texture2D>("Images/winner_background"), scale);
            winnerScreen.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);

            singleWinnerScreen = new SpriteObject(Content.Load<Texture2D>("Images/single_win"), scale);
            singleWinnerScreen.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);

            // All three medal digit sprites start with the "Images/0" texture, which is also the
            // texture of num[0] below. The first digit is drawn larger (0.3) than the other two
            // (0.25). Their locations are raw pixel positions and are not passed through scaleXY,
            // unlike the grid and HUD positions.
            medal1Digits = new SpriteObject(Content.Load<Texture2D>("Images/0"), scale);
            medal2Digits = new SpriteObject(Content.Load<Texture2D>("Images/0"), scale);
            medal3Digits = new SpriteObject(Content.Load<Texture2D>("Images/0"), scale);
            medal1Digits.scale = 0.3f * Vector2.One;
            medal2Digits.scale = 0.25f * Vector2.One;
            medal3Digits.scale = 0.25f * Vector2.One;
            medal1Digits.location = new Vector2(769, 111);
            medal2Digits.location = new Vector2(277, 435);
            medal3Digits.location = new Vector2(1023, 539);

            // The purchase background is centred on the viewport. The bounce overlay is placed at
            // a fixed, unscaled point and is given Pulse animation.
            purchaseScreen = new SpriteObject(Content.Load<Texture2D>("Images/unlock_screen_background"), scale);
            purchaseScreen.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);
            purchaseBounceScreen = new SpriteObject(Content.Load<Texture2D>("Images/unlock_screen_bounce"), scale);
            purchaseBounceScreen.location = new Vector2(630, 171);
            purchaseBounceScreen.animate = AnimType.Pulse;

            // saucerA starts below the bottom edge, at twice the centre height plus 200. For a 720
            // pixel high screen that is y 920. Its animLocation adds (15, -90 - 360 / 2) = (15,
            // -270), giving (655, 650) when screenCenter is (640, 360). It then moves along a Path
            // animation at speed 3. Its scale of 0.8 is set before reCenter runs.
            saucerA = new SpriteObject(Content.Load<Texture2D>("Images/saucer_05"), scale);
            saucerA.location = new Vector2(screenCenter.X, screenCenter.Y * 2 + 200);
            saucerA.animate = AnimType.Path;
            saucerA.animLocation = saucerA.location + new Vector2(15, -90 - (screenCenter.Y / 2));
            saucerA.scale = Vector2.One * 0.8f;
            saucerA.reCenter();
            saucerA.animSpeed = 3;
            // There are four message strings and four companion strings, one pair per player slot
            // if they are indexed like the other four-slot arrays.
            msgText = new String[4];
            msgTextC = new String[4];
            // saucerB and saucerC also start off screen at y = height + 200. The loose Texture2D
            // fields saucerBSprite and saucerCSprite are the same instances as the sprites inside
            // those objects, because the asset names repeat.
            saucerB = new SpriteObject(Content.Load<Texture2D>("Images/select_saucer_08"), scale);
            saucerB.location = new Vector2(screenCenter.X, screenCenter.Y * 2 + 200);
            saucerB.reCenter();
            saucerBSprite = Content.Load<Texture2D>("Images/select_saucer_08");
            saucerC = new SpriteObject(Content.Load<Texture2D>("Images/select_saucer_03"), scale);
            saucerC.location = new Vector2(screenCenter.X, screenCenter.Y * 2 + 200);
            saucerC.reCenter();
            saucerCSprite = Content.Load<Texture2D>("Images/select_saucer_03");

            // These hold the A and B button images.
            ASprite = Content.Load<Texture2D>("Images/button_a");
            BSprite = Content.Load<Texture2D>("Images/button_b");

            // bubbleA starts tiny (0.1 of scale) with Grow animation, anchored at (48, 160), which
            // is (60, 200) times 0.8. It begins with the first "buy" bubble texture, which is also
            // bubbleText[0]. bubbleNumber 0 matches that starting texture.
            bubbleA = new SpriteObject(Content.Load<Texture2D>("Images/speech_bubble_buy_01"), scale);
            bubbleA.location = new Vector2(screenCenter.X, screenCenter.Y * 2 + 200);
            bubbleA.center = new Vector2(60, 200) * 0.8f;
            bubbleA.animate = AnimType.Grow;
            bubbleA.scale = new Vector2(0.1f, 0.1f) * scale;
            bubbleNumber = 0;

            // bubbleB uses the same anchor, start position and starting scale as bubbleA, but the
            // plain speech bubble texture.
            bubbleB = new SpriteObject(Content.Load<Texture2D>("Images/speech_bubble"), scale);
            bubbleB.location = new Vector2(screenCenter.X, screenCenter.Y * 2 + 200);
            bubbleB.center = new Vector2(60, 200) * 0.8f;
            bubbleB.animate = AnimType.Grow;
            bubbleB.scale = new Vector2(0.1f, 0.1f) * scale;

            bubbleC = new SpriteObject(Content.Load<Texture2D>("Images/speech_bubble"), scale);
            // bubbleC sits 200 pixels above the bottom edge instead of below it, and its anchor is
            // (240, 192), which is (300, 240) times 0.8. It is mirrored horizontally, so its tail
            // points the other way from bubbles A and B.
            bubbleC.location = new Vector2(screenCenter.X, screenCenter.Y * 2 - 200);
            bubbleC.center = new Vector2(300, 240) * 0.8f;
            bubbleC.animate = AnimType.Grow;
            bubbleC.scale = new Vector2(0.1f, 0.1f) * scale;
            bubbleC.effects = SpriteEffects.FlipHorizontally;

            // maxBubbles must be at least 4 for these four assignments. Slots from 4 up, if any,
            // stay null.
            bubbleText = new Texture2D[maxBubbles];
            bubbleText[0] = Content.Load<Texture2D>("Images/speech_bubble_buy_01");
            bubbleText[1] = Content.Load<Texture2D>("Images/speech_bubble_buy_02");
            bubbleText[2] = Content.Load<Texture2D>("Images/speech_bubble_buy_03");
            bubbleText[3] = Content.Load<Texture2D>("Images/speech_bubble_buy_04");

            // upgradeBackground and selectUpgradesBackground load the same asset, and
            // ContentManager hands both the same texture instance. Only selectUpgradesBackground
            // is re-centred and placed on screenCenter here.
            upgradeBackground = new SpriteObject(Content.Load<Texture2D>("Images/select_upgrades_background"), scale);
            selectBackground = new SpriteObject(Content.Load<Texture2D>("Images/select_saucer_background"), scale);
            selectBackground.reCenter(scale);
            // The saucer select background is centered on the screen center, like the upgrades
            // background below.
            selectBackground.location = screenCenter;

            selectUpgradesBackground = new SpriteObject(Content.Load<Texture2D>("Images/select_upgrades_background"), scale);
            selectUpgradesBackground.reCenter(scale);
            selectUpgradesBackground.location = screenCenter;

            // paper and paper2 are two independent objects over the background texture, both
            // centred on the viewport. Their scale is set to scale on both axes after reCenter
            // runs.
            paper = new SpriteObject(Content.Load<Texture2D>("Images/background"), scale);
            paper.reCenter(scale);
            paper.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);
            paper.scale = Vector2.One * scale;

            paper2 = new SpriteObject(Content.Load<Texture2D>("Images/background"), scale);
            paper2.reCenter(scale);
            paper2.location = new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2);
            paper2.scale = Vector2.One * scale;

            // The padlock's existing scale is multiplied rather than replaced, so it ends at its
            // constructed scale times scale times 0.8.
            padlock = new SpriteObject(Content.Load<Texture2D>("Images/locked"), scale);
            padlock.reCenter();
            padlock.scale = padlock.scale * scale * 0.8f;
            // playerMessageTimer is allocated elsewhere and must hold at least maxPlayers * 3
            // entries. Each timer gets a distinct name, "messageTimer0", "messageTimer1" and so
            // on.
            for (int time = 0; time < maxPlayers * 3; time++)
            {
                playerMessageTimer[time] = new Timer("messageTimer" + time);
            }
            // playerSelection is a 3 by 3 table that starts with every cell at 0.
            playerSelection = new int[3, 3];
            for (int move = 0; move < 3; move++)
            {
                for (int movexy = 0; movexy < 3; movexy++)
                {
                    playerSelection[move, movexy] = 0;
                }
            }
            // Both arrays have four entries, one per controller slot.
            playerSelectLocation = new int[4];
            movement = new int[4];
            for (int move = 0; move < 4; move++)
            {
                movement[move] = playerSelectLocation[move];
            }
            // The four players start on selector slots 0, 2, 6 and 8. If the nine selector slots
            // are read row by row in threes, these are the four corners.
            playerSelectLocation[0] = 0;
            playerSelectLocation[1] = 2;
            playerSelectLocation[2] = 6;
            playerSelectLocation[3] = 8;
            // Each entry is a screen point passed through scaleXY. The first index runs left to
            // right, since x grows from about 418 to 872 across row 0. The second index runs top
            // to bottom, since y grows from 115 to 570.
            selectionGrid = new Vector2[9, 9];
            // Row o

            selectionGrid[0, 0] = scaleXY(new Vector2(418, 115));
            // The points are not a regular lattice. Row 0 spans y 115 to 132 from left to right,
            // so each cell's position must be looked up rather than computed from its row and
            // column.
            selectionGrid[1, 0] = scaleXY(new Vector2(476, 115));
            selectionGrid[2, 0] = scaleXY(new Vector2(534, 120));
            selectionGrid[3, 0] = scaleXY(new Vector2(591, 121));
            selectionGrid[4, 0] = scaleXY(new Vector2(648, 120));
            selectionGrid[5, 0] = scaleXY(new Vector2(704, 126));
            selectionGrid[6, 0] = scaleXY(new Vector2(761, 125));
            selectionGrid[7, 0] = scaleXY(new Vector2(819, 126));
            selectionGrid[8, 0] = scaleXY(new Vector2(872, 132));

            // Row 1

            selectionGrid[0, 1] = scaleXY(new Vector2(417, 166));
            selectionGrid[1, 1] = scaleXY(new Vector2(474, 171));
            selectionGrid[2, 1] = scaleXY(new Vector2(532, 171));
            selectionGrid[3, 1] = scaleXY(new Vector2(591, 172));
            selectionGrid[4, 1] = scaleXY(new Vector2(648, 174));
            selectionGrid[5, 1] = scaleXY(new Vector2(706, 176));
            selectionGrid[6, 1] = scaleXY(new Vector2(764, 176));
            selectionGrid[7, 1] = scaleXY(new Vector2(819, 177));
            selectionGrid[8, 1] = scaleXY(new Vector2(874, 178));

            // Row 2

            selectionGrid[0, 2] = scaleXY(new Vector2(414, 218));
            // Spacing also varies inside a row: in row 2 the x gaps run 59, 56, 61, 57, 57, 61, 55
            // and 55 pixels.
            selectionGrid[1, 2] = scaleXY(new Vector2(473, 219));
            selectionGrid[2, 2] = scaleXY(new Vector2(529, 221));
            selectionGrid[3, 2] = scaleXY(new Vector2(590, 222));
            selectionGrid[4, 2] = scaleXY(new Vector2(647, 223));
            selectionGrid[5, 2] = scaleXY(new Vector2(704, 224));
            selectionGrid[6, 2] = scaleXY(new Vector2(765, 225));
            selectionGrid[7, 2] = scaleXY(new Vector2(820, 226));
            selectionGrid[8, 2] = scaleXY(new Vector2(875, 227));

            // Row 3

            selectionGrid[0, 3] = scaleXY(new Vector2(407, 277));
            selectionGrid[1, 3] = scaleXY(new Vector2(473, 278));
            selectionGrid[2, 3] = scaleXY(new Vector2(526, 280));
            selectionGrid[3, 3] = scaleXY(new Vector2(588, 281));
            selectionGrid[4, 3] = scaleXY(new Vector2(652, 279));
            selectionGrid[5, 3] = scaleXY(new Vector2(704, 283));
            selectionGrid[6, 3] = scaleXY(new Vector2(763, 283));
            selectionGrid[7, 3] = scaleXY(new Vector2(820, 282));
            selectionGrid[8, 3] = scaleXY(new Vector2(876, 285));

            // ROW 4

            selectionGrid[0, 4] = scaleXY(new Vector2(408, 334));
            selectionGrid[1, 4] = scaleXY(new Vector2(466, 335));
            selectionGrid[2, 4] = scaleXY(new Vector2(522, 336));
            selectionGrid[3, 4] = scaleXY(new Vector2(589, 338));
            selectionGrid[4, 4] = scaleXY(new Vector2(646, 339));
            selectionGrid[5, 4] = scaleXY(new Vector2(704, 340));
            selectionGrid[6, 4] = scaleXY(new Vector2(767, 340));
            selectionGrid[7, 4] = scaleXY(new Vector2(823, 340));
            selectionGrid[8, 4] = scaleXY(new Vector2(879, 341));

            // ROW 5

            selectionGrid[0, 5] = scaleXY(new Vector2(406, 389));
            selectionGrid[1, 5] = scaleXY(new Vector2(464, 390));
            selectionGrid[2, 5] = scaleXY(new Vector2(521, 391));
            selectionGrid[3, 5] = scaleXY(new Vector2(588, 391));
            selectionGrid[4, 5] = scaleXY(new Vector2(645, 392));
            selectionGrid[5, 5] = scaleXY(new Vector2(703, 392));
            selectionGrid[6, 5] = scaleXY(new Vector2(766, 394));
            selectionGrid[7, 5] = scaleXY(new Vector2(823, 395));
            selectionGrid[8, 5] = scaleXY(new Vector2(882, 395));


            // Row 6

            selectionGrid[0, 6] = scaleXY(new Vector2(397, 450));
            selectionGrid[1, 6] = scaleXY(new Vector2(462, 450));
            selectionGrid[2, 6] = scaleXY(new Vector2(519, 451));
            selectionGrid[3, 6] = scaleXY(new Vector2(583, 452));
            selectionGrid[4, 6] = scaleXY(new Vector2(646, 451));
            selectionGrid[5, 6] = scaleXY(new Vector2(702, 456));
            selectionGrid[6, 6] = scaleXY(new Vector2(765, 453));
            selectionGrid[7, 6] = scaleXY(new Vector2(826, 451));
            selectionGrid[8, 6] = scaleXY(new Vector2(883, 455));


            // Row 7

            selectionGrid[0, 7] = scaleXY(new Vector2(396, 511));
            selectionGrid[1, 7] = scaleXY(new Vector2(456, 511));
            selectionGrid[2, 7] = scaleXY(new Vector2(517, 511));
            selectionGrid[3, 7] = scaleXY(new Vector2(583, 512));
            selectionGrid[4, 7] = scaleXY(new Vector2(645, 513));
            selectionGrid[5, 7] = scaleXY(new Vector2(705, 513));
            selectionGrid[6, 7] = scaleXY(new Vector2(767, 513));
            selectionGrid[7, 7] = scaleXY(new Vector2(827, 513));
            selectionGrid[8, 7] = scaleXY(new Vector2(886, 514));

            // Row 8

            selectionGrid[0, 8] = scaleXY(new Vector2(392, 569));
            selectionGrid[1, 8] = scaleXY(new Vector2(455, 569));
            selectionGrid[2, 8] = scaleXY(new Vector2(516, 569));
            selectionGrid[3, 8] = scaleXY(new Vector2(583, 569));
            selectionGrid[4, 8] = scaleXY(new Vector2(644, 569));
            selectionGrid[5, 8] = scaleXY(new Vector2(704, 569));
            selectionGrid[6, 8] = scaleXY(new Vector2(768, 570));
            selectionGrid[7, 8] = scaleXY(new Vector2(828, 570));
            selectionGrid[8, 8] = scaleXY(new Vector2(887, 570));
            // Planet art is indexed by planet type.
            planetTexture = new Texture2D[maxPlanets];
            // maxPlanets must be at least 27, because slots 0 to 26 are assigned. Every slot from
            // 0 to 26 is filled only when blackholePlanet is 9, towerPlanet is 22 and whirlyPlanet
            // is 23. Slots 24 to 26 load planet_23 to planet_25, so from slot 24 on each asset
            // number is one lower than the slot index.
            planetTexture[0] = Content.Load<Texture2D>("Images/planet_01");
            planetTexture[1] = Content.Load<Texture2D>("Images/planet_02");
            planetTexture[2] = Content.Load<Texture2D>("Images/planet_03");
            planetTexture[3] = Content.Load<Texture2D>("Images/planet_04");
            planetTexture[4] = Content.Load<Texture2D>("Images/planet_05");
            planetTexture[5] = Content.Load<Texture2D>("Images/planet_06");
            planetTexture[6] = Content.Load<Texture2D>("Images/planet_07");
            planetTexture[7] = Content.Load<Texture2D>("Images/planet_08");
            planetTexture[8] = Content.Load<Texture2D>("Images/planet_09");
            planetTexture[blackholePlanet] = Content.Load<Texture2D>("Images/black_hole");
            planetTexture[10] = Content.Load<Texture2D>("Images/planet_10");
            planetTexture[11] = Content.Load<Texture2D>("Images/planet_11");
            planetTexture[12] = Content.Load<Texture2D>("Images/planet_12");
            planetTexture[13] = Content.Load<Texture2D>("Images/planet_13");
            planetTexture[14] = Content.Load<Texture2D>("Images/planet_14");
            planetTexture[15] = Content.Load<Texture2D>("Images/planet_15");
            planetTexture[16] = Content.Load<Texture2D>("Images/planet_16");
            planetTexture[17] = Content.Load<Texture2D>("Images/planet_17");
            planetTexture[18] = Content.Load<Texture2D>("Images/planet_18");
            planetTexture[19] = Content.Load<Texture2D>("Images/planet_19");
            planetTexture[20] = Content.Load<Texture2D>("Images/planet_20");
            planetTexture[21] = Content.Load<Texture2D>("Images/planet_21");
            planetTexture[towerPlanet] = Content.Load<Texture2D>("Images/planet_22");
            planetTexture[whirlyPlanet] = Content.Load<Texture2D>("Images/whirlpool");
            planetTexture[24] = Content.Load<Texture2D>("Images/planet_23");
            planetTexture[25] = Content.Load<Texture2D>("Images/planet_24");
            planetTexture[26] = Content.Load<Texture2D>("Images/planet_25");

            // One planet SpriteObject is created here with no texture of its own. Its scale
            // includes the global scale factor (0.75 times scale), and its mass is 3.
            planet = new SpriteObject(scale);
            planet.scale = Vector2.One * 0.75f * scale;
            planet.mass = 3f;
            // planetSpecs is indexed by the same planet type as planetTexture, so a slot's texture
            // and its spec always sit at the same index.
            planetSpecs = new Vector3[maxPlanets];
            planetSpecs[0] = new Vector3(184, 131, 115);
            planetSpecs[1] = new Vector3(186, 127, 86);
            planetSpecs[2] = new Vector3(152, 64, 57);// yellow ring
            planetSpecs[3] = new Vector3(112, 65, 56);
            planetSpecs[4] = new Vector3(95, 95, 90);
            planetSpecs[5] = new Vector3(89, 84, 43);// purple ring
            planetSpecs[6] = new Vector3(66, 63, 57);
            planetSpecs[7] = new Vector3(96, 83, 76);
            planetSpecs[8] = new Vector3(67, 22, 12);
            planetSpecs[blackholePlanet] = new Vector3(57, 57, 10);
            planetSpecs[10] = new Vector3(106, 118, 53);
            planetSpecs[11] = new Vector3(61, 61, 56);
            planetSpecs[12] = new Vector3(47, 47, 42);
            planetSpecs[13] = new Vector3(75, 75, 40);
            planetSpecs[14] = new Vector3(86, 86, 86);
            planetSpecs[15] = new Vector3(109, 109, 32);
            planetSpecs[16] = new Vector3(122, 191, 78);
            planetSpecs[17] = new Vector3(109, 105, 33);
            planetSpecs[18] = new Vector3(107, 115, 23); // ringed blue slated
            planetSpecs[19] = new Vector3(263, 276, 115);
            planetSpecs[20] = new Vector3(190, 232, 48);
            planetSpecs[21] = new Vector3(122, 264, 59);
            planetSpecs[towerPlanet] = new Vector3(176, 204, 32); // Tower planet aka deathStar
            planetSpecs[whirlyPlanet] = new Vector3(86, 86, 76); // Whirlpool Planet
            // Slots 24, 25 and 26 repeat the specs of slots 0, 5 and 19 exactly. For example, slot
            // 24 holds (184, 131, 115), the same as slot 0.
            planetSpecs[24] = new Vector3(184, 131, 115);
            planetSpecs[25] = new Vector3(89, 84, 43);
            planetSpecs[26] = new Vector3(263, 276, 115);
            planetHistory = new int[26];
            // GetCue returns a new Cue instance on each call, so the four players each get their
            // own hover cue. One player's hover sound can then be played or stopped without
            // affecting the others. The cues are only created here, not played.
            cueHover = new Cue[4];
            for (int count = 0; count < 4; count++)
            {
                cueHover[count] = soundBank.GetCue("saucer_hover");
            }
            // maxMoons must be at least 12. Slot 9 is filled only when earthMoon is 9, and slots
            // 10 and 11 load moon_10 and moon_11.
            moonTexture = new Texture2D[maxMoons];
            moonTexture[0] = Content.Load<Texture2D>("Images/moon_01");
            moonTexture[1] = Content.Load<Texture2D>("Images/moon_02");
            moonTexture[2] = Content.Load<Texture2D>("Images/moon_03");
            moonTexture[3] = Content.Load<Texture2D>("Images/moon_04");
            moonTexture[4] = Content.Load<Texture2D>("Images/moon_05");
            moonTexture[5] = Content.Load<Texture2D>("Images/moon_06");
            moonTexture[6] = Content.Load<Texture2D>("Images/moon_07");
            moonTexture[7] = Content.Load<Texture2D>("Images/moon_08");
            moonTexture[8] = Content.Load<Texture2D>("Images/moon_09");
            moonTexture[earthMoon] = Content.Load<Texture2D>("Images/moon_earth");
            moonTexture[10] = Content.Load<Texture2D>("Images/moon_10");
            moonTexture[11] = Content.Load<Texture2D>("Images/moon_11");

            // Unlike planet, the moon's scale is a flat 0.75 with no scale factor applied. Its
            // mass of 0.5 is one sixth of the planet's.
            moon = new SpriteObject(scale);
            moon.scale = Vector2.One * 0.75f;
            moon.mass = .5f;
            // moonSpecs uses the same indexing as moonTexture, including the earthMoon slot.
            moonSpecs = new Vector3[maxMoons];
            moonSpecs[0] = new Vector3(35, 30, 28);
            moonSpecs[1] = new Vector3(29, 27, 24);
            moonSpecs[2] = new Vector3(27, 27, 21);
            moonSpecs[3] = new Vector3(21, 22, 20);
            moonSpecs[4] = new Vector3(39, 67, 32);
            moonSpecs[5] = new Vector3(39, 41, 33);
            moonSpecs[6] = new Vector3(35, 32, 31);
            moonSpecs[7] = new Vector3(23, 21, 20);
            moonSpecs[8] = new Vector3(33, 33, 31);
            moonSpecs[earthMoon] = new Vector3(23, 50, 22);
            moonSpecs[10] = new Vector3(24, 24, 22);
            moonSpecs[11] = new Vector3(30, 31, 29);


            // This maps player slot 0 to 3 onto the XNA PlayerIndex values One to Four, which are
            // used to address each controller.
            playerIndex = new PlayerIndex[4];
            playerIndex[0] = PlayerIndex.One;
            playerIndex[1] = PlayerIndex.Two;
            playerIndex[2] = PlayerIndex.Three;
            playerIndex[3] = PlayerIndex.Four;
            // Every per-player object array has exactly four entries, matching the four controller
            // slots.
            player = new SpriteObject[4];
            playerStack = new SpriteObject[4];
            playerAlien = new SpriteObject[4];
            playerPet = new SpriteObject[4];
            playerAlienBubble = new SpriteObject[4];
            playerPetBubble = new SpriteObject[4];

            for (int count = 0; count < 4; count++)
            {
                // Each player SpriteObject has its own Texture2D to allow player
                // saucer recolor.
                player[count] = new SpriteObject(scale);
                playerStack[count] = new SpriteObject(scale);
                playerAlien[count] = new SpriteObject(scale);
                playerPet[count] = new SpriteObject(scale);
                playerAlienBubble[count] = new SpriteObject(scale);
                // Both speech bubbles are anchored at (100, 90) times scale and start at a tenth
                // of scale, the same small starting size as the menu bubbles above.
                playerAlienBubble[count].center = new Vector2(100, 90) * scale;
                playerAlienBubble[count].scale = new Vector2(0.1f, 0.1f) * scale;
                playerPetBubble[count] = new SpriteObject(scale);
                playerPetBubble[count].center = new Vector2(100, 90) * scale;
                playerPetBubble[count].scale = new Vector2(0.1f, 0.1f) * scale;
            }
            // Each player saucer loads its own asset name, so each gets its own Texture2D. The
            // colours set next are read by the phased and HUD loops below, so these lines must
            // stay before those loops.
            player[0].sprite = Content.Load<Texture2D>("Images/saucer_01");
            player[1].sprite = Content.Load<Texture2D>("Images/saucer_02");
            player[2].sprite = Content.Load<Texture2D>("Images/saucer_03");
            player[3].sprite = Content.Load<Texture2D>("Images/saucer_04");
            player[0].color = GreenPencil;
            player[1].color = BluePencil;
            player[2].color = RedPencil;
            player[3].color = BlackPencil;
            // newShooter is created without a sprite here.
            newShooter = new AISpriteObject(scale);

            // The opponent HUD frames use the battery art and start hidden, with alive set to
            // false. They share the centre (217, 227) used by the player HUD pieces.
            AIhud = new SpriteObject[maxAI];
            AI_hudBattery = new SpriteObject[maxAI];
            playerAISheildLocation = new Vector2[maxAI];
            for (int count = 0; count < maxAI; count++)
            {
                AIhud[count] = new SpriteObject(scale);
                AIhud[count].sprite = Content.Load<Texture2D>("Images/hud_battery");
                AIhud[count].color = Color.White;
                AIhud[count].scale = 0.5f * Vector2.One;
                AIhud[count].alive = false;
                AIhud[count].center = new Vector2(217, 227);
                AI_hudBattery[count] = new SpriteObject(scale);
                // Each opponent battery starts on the empty gauge frame. "fuel_0bar" is the same
                // texture instance as fuelIcon[0] and AI_batteryIcon[0].
                AI_hudBattery[count].sprite = Content.Load<Texture2D>("Images/fuel_0bar");
                AI_hudBattery[count].color = Color.White;
                AI_hudBattery[count].scale = 0.8f * Vector2.One;
                AI_hudBattery[count].alive = false;
                AI_hudBattery[count].reCenter();
            }
            // phased and shieldHit both have 44 slots: four for players followed by up to 40 for
            // opponents.
            phased = new SpriteObject[44];
            hud = new SpriteObject[4];
            hud_battery = new SpriteObject[4];
            hud_laser = new SpriteObject[4];
            hud_phase = new SpriteObject[4];
            hud_photon = new SpriteObject[4];
            hud_score = new SpriteObject[4];
            for (int count = 0; count < 44; count++)
            {
                phased[count] = new SpriteObject(scale);
                phased[count].sprite = Content.Load<Texture2D>("Images/phased");
                // Slots 0 to 3 take the matching player's colour, so player[0] to player[3] must
                // already have their colours. Every higher slot, used for opponents, is red.
                if (count < 4)
                {
                    phased[count].color = player[count].color;
                }
                else
                {
                    phased[count].color = RedPencil;
                }
                // The final scale is 0.5 times 0.4, so each phased marker is 0.2 of the texture
                // size on both axes.
                phased[count].scale = 0.5f * Vector2.One * 0.4f;
                phased[count].alive = false;
                phased[count].reCenter(scale);
                phased[count].animate = AnimType.Pulse;
            }
            // Six HUD parts are built for each player. All of them start hidden, at half size,
            // with centre (217, 227) and the player's colour, so one player's whole HUD shares a
            // single tint.
            for (int count = 0; count < 4; count++)
            {
                hud[count] = new SpriteObject(scale);
                hud[count].sprite = Content.Load<Texture2D>("Images/hud_new");
                hud[count].color = player[count].color;
                hud[count].scale = 0.5f * Vector2.One;
                hud[count].alive = false;
                hud[count].center = new Vector2(217, 227);
                hud_battery[count] = new SpriteObject(scale);
                hud_battery[count].sprite = Content.Load<Texture2D>("Images/hud_battery");
                hud_battery[count].color = player[count].color;
                hud_battery[count].scale = 0.5f * Vector2.One;
                hud_battery[count].alive = false;
                hud_battery[count].center = new Vector2(217, 227);
                hud_laser[count] = new SpriteObject(scale);
                hud_laser[count].sprite = Content.Load<Texture2D>("Images/hud_laser");
                hud_laser[count].color = player[count].color;
                hud_laser[count].scale = 0.5f * Vector2.One;
                hud_laser[count].alive = false;
                hud_laser[count].center = new Vector2(217, 227);
                hud_phase[count] = new SpriteObject(scale);
                hud_phase[count].sprite = Content.Load<Texture2D>("Images/hud_phase");
                hud_phase[count].color = player[count].color;
                hud_phase[count].scale = 0.5f * Vector2.One;
                hud_phase[count].alive = false;
                hud_phase[count].center = new Vector2(217, 227);
                hud_photon[count] = new SpriteObject(scale);
                hud_photon[count].sprite = Content.Load<Texture2D>("Images/hud_photon");
                hud_photon[count].color = player[count].color;
                hud_photon[count].scale = 0.5f * Vector2.One;
                hud_photon[count].alive = false;
                hud_photon[count].center = new Vector2(217, 227);
                hud_score[count] = new SpriteObject(scale);
                hud_score[count].sprite = Content.Load<Texture2D>("Images/hud_score");
                hud_score[count].color = player[count].color;
                hud_score[count].scale = 0.5f * Vector2.One;
                hud_score[count].alive = false;
                hud_score[count].center = new Vector2(217, 227);
            }
            // AI_batteryIcon loads the same seven asset names as fuelIcon, so both arrays refer to
            // the same texture instances.
            AI_batteryIcon = new Texture2D[7];
            for (int icons = 0; icons < 7; icons++)
            {
                AI_batteryIcon[icons] = Content.Load<Texture2D>("Images/fuel_" + icons + "bar");
            }
            // The boss battery has 22 frames, starting at big_fuel_0bar. The art files must exist
            // for that whole range.
            AI_bossBatteryIcon = new Texture2D[22];
            // The frame index goes straight into the asset name, so icons 21 loads
            // "Images/big_fuel_21bar".
            for (int icons = 0; icons < 22; icons++)
            {
                AI_bossBatteryIcon[icons] = Content.Load<Texture2D>("Images/big_fuel_" + icons + "bar");
            }
            // numSaucerParts must be at least 69, because slots 0 to 68 are filled.
            saucerParts = new Texture2D[numSaucerParts];
            // Slot i holds asset number i + 1 written with two digits. For example, slot 0 loads
            // saucer_explode_01 and slot 68 loads saucer_explode_69.
            saucerParts[0] = Content.Load<Texture2D>("Images/saucer_explode_01");
            saucerParts[1] = Content.Load<Texture2D>("Images/saucer_explode_02");
            saucerParts[2] = Content.Load<Texture2D>("Images/saucer_explode_03");
            saucerParts[3] = Content.Load<Texture2D>("Images/saucer_explode_04");
            saucerParts[4] = Content.Load<Texture2D>("Images/saucer_explode_05");
            saucerParts[5] = Content.Load<Texture2D>("Images/saucer_explode_06");
            saucerParts[6] = Content.Load<Texture2D>("Images/saucer_explode_07");
            saucerParts[7] = Content.Load<Texture2D>("Images/saucer_explode_08");
            saucerParts[8] = Content.Load<Texture2D>("Images/saucer_explode_09");
            saucerParts[9] = Content.Load<Texture2D>("Images/saucer_explode_10");
            saucerParts[10] = Content.Load<Texture2D>("Images/saucer_explode_11");
            saucerParts[11] = Content.Load<Texture2D>("Images/saucer_explode_12");
            saucerParts[12] = Content.Load<Texture2D>("Images/saucer_explode_13");
            saucerParts[13] = Content.Load<Texture2D>("Images/saucer_explode_14");
            saucerParts[14] = Content.Load<Texture2D>("Images/saucer_explode_15");
            saucerParts[15] = Content.Load<Texture2D>("Images/saucer_explode_16");
            saucerParts[16] = Content.Load<Texture2D>("Images/saucer_explode_17");
            saucerParts[17] = Content.Load<Texture2D>("Images/saucer_explode_18");
            saucerParts[18] = Content.Load<Texture2D>("Images/saucer_explode_19");
            saucerParts[19] = Content.Load<Texture2D>("Images/saucer_explode_20");
            saucerParts[20] = Content.Load<Texture2D>("Images/saucer_explode_21");
            saucerParts[21] = Content.Load<Texture2D>("Images/saucer_explode_22");
            saucerParts[22] = Content.Load<Texture2D>("Images/saucer_explode_23");
            saucerParts[23] = Content.Load<Texture2D>("Images/saucer_explode_24");
            saucerParts[24] = Content.Load<Texture2D>("Images/saucer_explode_25");
            saucerParts[25] = Content.Load<Texture2D>("Images/saucer_explode_26");
            saucerParts[26] = Content.Load<Texture2D>("Images/saucer_explode_27");
            saucerParts[27] = Content.Load<Texture2D>("Images/saucer_explode_28");
            saucerParts[28] = Content.Load<Texture2D>("Images/saucer_explode_29");
            saucerParts[29] = Content.Load<Texture2D>("Images/saucer_explode_30");
            saucerParts[30] = Content.Load<Texture2D>("Images/saucer_explode_31");
            saucerParts[31] = Content.Load<Texture2D>("Images/saucer_explode_32");
            saucerParts[32] = Content.Load<Texture2D>("Images/saucer_explode_33");
            saucerParts[33] = Content.Load<Texture2D>("Images/saucer_explode_34");
            saucerParts[34] = Content.Load<Texture2D>("Images/saucer_explode_35");
            saucerParts[35] = Content.Load<Texture2D>("Images/saucer_explode_36");
            saucerParts[36] = Content.Load<Texture2D>("Images/saucer_explode_37");
            saucerParts[37] = Content.Load<Texture2D>("Images/saucer_explode_38");
            saucerParts[38] = Content.Load<Texture2D>("Images/saucer_explode_39");
            saucerParts[39] = Content.Load<Texture2D>("Images/saucer_explode_40");
            saucerParts[40] = Content.Load<Texture2D>("Images/saucer_explode_41");
            saucerParts[41] = Content.Load<Texture2D>("Images/saucer_explode_42");
            saucerParts[42] = Content.Load<Texture2D>("Images/saucer_explode_43");
            saucerParts[43] = Content.Load<Texture2D>("Images/saucer_explode_44");
            saucerParts[44] = Content.Load<Texture2D>("Images/saucer_explode_45");
            saucerParts[45] = Content.Load<Texture2D>("Images/saucer_explode_46");
            saucerParts[46] = Content.Load<Texture2D>("Images/saucer_explode_47");
            saucerParts[47] = Content.Load<Texture2D>("Images/saucer_explode_48");
            saucerParts[48] = Content.Load<Texture2D>("Images/saucer_explode_49");
            saucerParts[49] = Content.Load<Texture2D>("Images/saucer_explode_50");
            saucerParts[50] = Content.Load<Texture2D>("Images/saucer_explode_51");
            saucerParts[51] = Content.Load<Texture2D>("Images/saucer_explode_52");
            saucerParts[52] = Content.Load<Texture2D>("Images/saucer_explode_53");
            saucerParts[53] = Content.Load<Texture2D>("Images/saucer_explode_54");
            saucerParts[54] = Content.Load<Texture2D>("Images/saucer_explode_55");
            saucerParts[55] = Content.Load<Texture2D>("Images/saucer_explode_56");
            saucerParts[56] = Content.Load<Texture2D>("Images/saucer_explode_57");
            saucerParts[57] = Content.Load<Texture2D>("Images/saucer_explode_58");
            saucerParts[58] = Content.Load<Texture2D>("Images/saucer_explode_59");
            saucerParts[59] = Content.Load<Texture2D>("Images/saucer_explode_60");
            saucerParts[60] = Content.Load<Texture2D>("Images/saucer_explode_61");
            saucerParts[61] = Content.Load<Texture2D>("Images/saucer_explode_62");
            saucerParts[62] = Content.Load<Texture2D>("Images/saucer_explode_63");
            saucerParts[63] = Content.Load<Texture2D>("Images/saucer_explode_64");
            saucerParts[64] = Content.Load<Texture2D>("Images/saucer_explode_65");
            saucerParts[65] = Content.Load<Texture2D>("Images/saucer_explode_66");
            saucerParts[66] = Content.Load<Texture2D>("Images/saucer_explode_67");
            saucerParts[67] = Content.Load<Texture2D>("Images/saucer_explode_68");
            saucerParts[68] = Content.Load<Texture2D>("Images/saucer_explode_69");
            shieldHit = new SpriteObject[44];

            // Every shield-hit sprite uses one shared texture instance. Scale, centring and Blink
            // animation are set further down: for slots 0 to 3 after the player scale is known,
            // and for slots 4 and up in the opponent loop.
            for (int count = 0; count < 44; count++)
            {
                shieldHit[count] = new SpriteObject(scale);
                shieldHit[count].sprite = Content.Load<Texture2D>("Images/hit_energy_shield");
            }

            // Only the arrays are created here. The player Inventory objects are made in the
            // scaling loop below and the opponent ones in the opponent loop.
            playerInventory = new Inventory[4];
            playerAIInventory = new Inventory[maxAI];
            playerIconLocation = new Vector2[4];
            playerSheildLocation = new Vector2[4];
            playerTorpedoLocation = new Vector2[4];
            playerBombLocation = new Vector2[4];
            playerLaserLocation = new Vector2[4];
            playerScoreLocation = new Vector2[4];


            // These are the HUD positions for the four corners. Slot 0 is top left (y 43), slot 1
            // top right, slot 2 bottom right (y 681) and slot 3 bottom left. On each side the icon
            // is outermost, then the shield, bomb and torpedo moving inward: x 47, 113, 165, 223
            // on the left, mirrored as 1233, 1168, 1116, 1058 on the right.
            playerIconLocation[0] = scaleXY(new Vector2(47, 43));
            playerSheildLocation[0] = scaleXY(new Vector2(113, 43));
            playerBombLocation[0] = scaleXY(new Vector2(165, 43));
            playerTorpedoLocation[0] = scaleXY(new Vector2(223, 43));
            // Every player's laser position is the scaled origin.
            playerLaserLocation[0] = scaleXY(new Vector2(0, 0));
            playerIconLocation[1] = scaleXY(new Vector2(1233, 43));
            playerSheildLocation[1] = scaleXY(new Vector2(1168, 43));
            playerBombLocation[1] = scaleXY(new Vector2(1116, 43));
            playerTorpedoLocation[1] = scaleXY(new Vector2(1058, 43));
            playerLaserLocation[1] = scaleXY(new Vector2(0, 0));
            playerIconLocation[2] = scaleXY(new Vector2(1233, 681));
            playerSheildLocation[2] = scaleXY(new Vector2(1168, 681));
            playerBombLocation[2] = scaleXY(new Vector2(1116, 681));
            playerTorpedoLocation[2] = scaleXY(new Vector2(1058, 681));
            playerLaserLocation[2] = scaleXY(new Vector2(0, 0));
            playerIconLocation[3] = scaleXY(new Vector2(47, 681));
            playerSheildLocation[3] = scaleXY(new Vector2(113, 681));
            playerBombLocation[3] = scaleXY(new Vector2(165, 681));
            playerTorpedoLocation[3] = scaleXY(new Vector2(223, 681));
            playerLaserLocation[3] = scaleXY(new Vector2(0, 0));


            // Each player gets one icon and one shield object. Their textures are assigned further
            // down.
            playerIcon = new SpriteObject[4];
            playerIcon[0] = new SpriteObject(scale);
            playerIcon[1] = new SpriteObject(scale);
            playerIcon[2] = new SpriteObject(scale);
            playerIcon[3] = new SpriteObject(scale);
            playerSheild = new SpriteObject[4];
            playerSheild[0] = new SpriteObject(scale);
            playerSheild[1] = new SpriteObject(scale);
            playerSheild[2] = new SpriteObject(scale);
            playerSheild[3] = new SpriteObject(scale);
            // Torpedo, laser and bomb icons are [player, level] tables with six levels per player,
            // matching the six weapon icon frames.
            playerTorpedo = new SpriteObject[4, 6];
            playerLaser = new SpriteObject[4, 6];
            playerBomb = new SpriteObject[4, 6];
            for (int count = 0; count < 4; count++)
            {
                for (int level = 0; level < 6; level++)
                {
                    playerTorpedo[count, level] = new SpriteObject(scale);
                    playerLaser[count, level] = new SpriteObject(scale);
                    playerBomb[count, level] = new SpriteObject(scale);
                }
            }
            playerScore = new SpriteObject[4];
            playerScore[0] = new SpriteObject(scale);
            playerScore[1] = new SpriteObject(scale);
            playerScore[2] = new SpriteObject(scale);
            playerScore[3] = new SpriteObject(scale);
            // inventoryTitle is [weapon, column]. The loop further down puts the laser title in
            // row 0, photon in row 1 and phase in row 2 for each of the three columns.
            inventoryTitle = new SpriteObject[3, 3];
            inventoryPoints = new SpriteObject[3];
            bottomGrid = new SpriteObject(scale);
            middleGrid = new SpriteObject(scale);
            placeNumber = new SpriteObject[3];
            for (int count = 0; count < 3; count++)
            {
                inventoryPoints[count] = new SpriteObject(scale);

                placeNumber[count] = new SpriteObject(scale);
                for (int count2 = 0; count2 < 3; count2++)
                {
                    inventoryTitle[count, count2] = new SpriteObject(scale);
                }
            }

            // On the upgrade screen the point counters sit on the right at about x 1085, and the
            // place labels (1st, 2nd, 3rd) on the left at about x 83. They are spaced down the
            // screen at y 189, 348, 524 and y 88, 258, 435.
            inventoryPoints[0].location = scaleXY(new Vector2(1084, 189));
            placeNumber[0].location = scaleXY(new Vector2(85, 88));


            inventoryPoints[1].location = scaleXY(new Vector2(1085, 348));
            placeNumber[1].location = scaleXY(new Vector2(83, 258));
            inventoryPoints[2].location = scaleXY(new Vector2(1086, 524));
            placeNumber[2].location = scaleXY(new Vector2(82, 435));
            bottomGrid.location = scaleXY(new Vector2(643, 515));
            middleGrid.location = scaleXY(new Vector2(637, 336));

            // All four player icons use the same saucer_08 art. All four shields start on the full
            // six-bar gauge.
            playerIcon[0].sprite = Content.Load<Texture2D>("Images/saucer_08");
            playerSheild[0].sprite = Content.Load<Texture2D>("Images/fuel_6bar");
            playerIcon[1].sprite = Content.Load<Texture2D>("Images/saucer_08");
            playerSheild[1].sprite = Content.Load<Texture2D>("Images/fuel_6bar");
            playerIcon[2].sprite = Content.Load<Texture2D>("Images/saucer_08");
            playerSheild[2].sprite = Content.Load<Texture2D>("Images/fuel_6bar");
            playerIcon[3].sprite = Content.Load<Texture2D>("Images/saucer_08");
            playerSheild[3].sprite = Content.Load<Texture2D>("Images/fuel_6bar");

            for (int count = 0; count < 4; count++)
            {
                for (int level = 0; level < 6; level++)
                {
                    // Level L uses frame L + 1, so level 0 loads photon_1, laser_1 and phase_1,
                    // and level 5 loads photon_6, laser_6 and phase_6.
                    playerTorpedo[count, level].sprite = Content.Load<Texture2D>("Images/photon_" + (level + 1));
                    playerLaser[count, level].sprite = Content.Load<Texture2D>("Images/laser_" + (level + 1));
                    playerBomb[count, level].sprite = Content.Load<Texture2D>("Images/phase_" + (level + 1));
                    playerTorpedo[count, level].reCenter(scale);
                    playerLaser[count, level].reCenter(scale);
                    playerBomb[count, level].reCenter(scale);
                }
            }

            for (int count = 0; count < 3; count++)
            {
                // All three point counters share one texture instance.
                inventoryPoints[count].sprite = Content.Load<Texture2D>("Images/upgrade_points_remaining");
                inventoryPoints[count].reCenter(scale);

            }
            for (int count = 0; count < 3; count++)
            {
                // For each column all three row sprites are set first, so the inner loop below can
                // re-centre rows 0 to 2 of that column. Note that the inner loop puts its own
                // index first, as [count2, count].
                inventoryTitle[0, count].sprite = Content.Load<Texture2D>("Images/upgrade_laser_beam");
                inventoryTitle[1, count].sprite = Content.Load<Texture2D>("Images/upgrade_photon_torpedos");
                inventoryTitle[2, count].sprite = Content.Load<Texture2D>("Images/upgrade_phase_bombs");
                for (int count2 = 0; count2 < 3; count2++)
                {
                    inventoryTitle[count2, count].reCenter(scale);
                }

            }
            bottomGrid.sprite = Content.Load<Texture2D>("Images/upgrade_grid_bottom");
            bottomGrid.reCenter(scale);


            middleGrid.sprite = Content.Load<Texture2D>("Images/upgrade_grid_middle");
            middleGrid.reCenter(scale);
            // The three place labels are separate assets: 1st, 2nd and 3rd.
            placeNumber[0].sprite = Content.Load<Texture2D>("Images/upgrade_1st");
            placeNumber[0].reCenter(scale);
            placeNumber[1].sprite = Content.Load<Texture2D>("Images/upgrade_2nd");
            placeNumber[1].reCenter(scale);
            placeNumber[2].sprite = Content.Load<Texture2D>("Images/upgrade_3rd");
            placeNumber[2].reCenter(scale);


            for (int count = 0; count < 4; count++)
            {
                // Players are drawn at 0.325. Each of the first four shield-hit sprites copies its
                // player's scale before reCenter, so the hit effect matches the saucer size.
                player[count].scale = Vector2.One * 0.325f;
                shieldHit[count].scale = player[count].scale;
                shieldHit[count].reCenter(scale);
                shieldHit[count].animate = AnimType.Blink;
                playerInventory[count] = new Inventory();
                // Icons end at 0.4 of scale and shields at 0.6 of scale. reCenter runs after each
                // new scale is set.
                playerIcon[count].scale = new Vector2(0.4f, 0.4f) * scale;
                playerSheild[count].scale = new Vector2(0.6f, 0.6f) * scale;
                playerIcon[count].reCenter(scale);
                playerSheild[count].reCenter(scale);
                for (int level = 0; level < 6; level++)
                {
                    playerTorpedo[count, level].scale = new Vector2(0.6f, 0.6f) * scale;
                    playerLaser[count, level].scale = new Vector2(0.6f, 0.6f) * scale;
                    playerBomb[count, level].scale = new Vector2(0.6f, 0.6f) * scale;

                    // reCenter was already called on these icons when their textures were loaded,
                    // and it is called again here after the scale changes to 0.6 of scale.
                    playerTorpedo[count, level].reCenter(scale);
                    playerLaser[count, level].reCenter(scale);
                    playerBomb[count, level].reCenter(scale);
                }
            }

            // The selector tables are indexed by saucer choice. The alien, pet and bubble arrays
            // hold bare textures, not SpriteObjects.
            selector = new SpriteObject[maxSelectors];
            selectorStack = new SpriteObject[maxSelectors];
            selectorAlien = new Texture2D[maxSelectors];
            selectorPet = new Texture2D[maxSelectors];
            selectorAlienBubble = new Texture2D[maxSelectors];
            selectorPetBubble = new Texture2D[maxSelectors];
            selectorChangeOut = new Texture2D[6];
            for (int count = 0; count < maxSelectors; count++)
            {
                selector[count] = new SpriteObject(scale);
                selectorStack[count] = new SpriteObject(scale);
            }
            // Slots 0 to 2 hold the normal art for saucers 04 to 06, and slots 3 to 5 hold the
            // locked versions of the same three. Slot k + 3 is therefore the locked version of
            // slot k.
            selectorChangeOut[0] = Content.Load<Texture2D>("Images/select_saucer_04");
            selectorChangeOut[1] = Content.Load<Texture2D>("Images/select_saucer_05");
            selectorChangeOut[2] = Content.Load<Texture2D>("Images/select_saucer_06");
            selectorChangeOut[3] = Content.Load<Texture2D>("Images/select_saucer_locked_04");
            selectorChangeOut[4] = Content.Load<Texture2D>("Images/select_saucer_locked_05");
            selectorChangeOut[5] = Content.Load<Texture2D>("Images/select_saucer_locked_06");

            // maxSelectors must be at least 9, because slots 0 to 8 are filled here and in every
            // selector table below. Slot i loads asset number i + 1.
            selector[0].sprite = Content.Load<Texture2D>("Images/select_saucer_01");
            selector[1].sprite = Content.Load<Texture2D>("Images/select_saucer_02");
            selector[2].sprite = Content.Load<Texture2D>("Images/select_saucer_03");
            selector[3].sprite = Content.Load<Texture2D>("Images/select_saucer_04");
            selector[4].sprite = Content.Load<Texture2D>("Images/select_saucer_05");
            selector[5].sprite = Content.Load<Texture2D>("Images/select_saucer_06");
            selector[6].sprite = Content.Load<Texture2D>("Images/select_saucer_07");
            selector[7].sprite = Content.Load<Texture2D>("Images/select_saucer_08");
            selector[8].sprite = Content.Load<Texture2D>("Images/select_saucer_09");

            // The alien, pet, alien-speech and pet-speech arrays all follow the selector's
            // numbering, so slot i of each belongs to select_saucer number i + 1.
            selectorAlien[0] = Content.Load<Texture2D>("Images/saucer_explode_alien_01");
            selectorAlien[1] = Content.Load<Texture2D>("Images/saucer_explode_alien_02");
            selectorAlien[2] = Content.Load<Texture2D>("Images/saucer_explode_alien_03");
            selectorAlien[3] = Content.Load<Texture2D>("Images/saucer_explode_alien_04");
            selectorAlien[4] = Content.Load<Texture2D>("Images/saucer_explode_alien_05");
            selectorAlien[5] = Content.Load<Texture2D>("Images/saucer_explode_alien_06");
            selectorAlien[6] = Content.Load<Texture2D>("Images/saucer_explode_alien_07");
            selectorAlien[7] = Content.Load<Texture2D>("Images/saucer_explode_alien_08");
            selectorAlien[8] = Content.Load<Texture2D>("Images/saucer_explode_alien_09");

            selectorPet[0] = Content.Load<Texture2D>("Images/saucer_explode_animal_01");
            selectorPet[1] = Content.Load<Texture2D>("Images/saucer_explode_animal_02");
            selectorPet[2] = Content.Load<Texture2D>("Images/saucer_explode_animal_03");
            selectorPet[3] = Content.Load<Texture2D>("Images/saucer_explode_animal_04");
            selectorPet[4] = Content.Load<Texture2D>("Images/saucer_explode_animal_05");
            selectorPet[5] = Content.Load<Texture2D>("Images/saucer_explode_animal_06");
            selectorPet[6] = Content.Load<Texture2D>("Images/saucer_explode_animal_07");
            selectorPet[7] = Content.Load<Texture2D>("Images/saucer_explode_animal_08");
            selectorPet[8] = Content.Load<Texture2D>("Images/saucer_explode_animal_09");

            selectorAlienBubble[0] = Content.Load<Texture2D>("Images/speech_alien_01");
            selectorAlienBubble[1] = Content.Load<Texture2D>("Images/speech_alien_02");
            selectorAlienBubble[2] = Content.Load<Texture2D>("Images/speech_alien_03");
            selectorAlienBubble[3] = Content.Load<Texture2D>("Images/speech_alien_04");
            selectorAlienBubble[4] = Content.Load<Texture2D>("Images/speech_alien_05");
            selectorAlienBubble[5] = Content.Load<Texture2D>("Images/speech_alien_06");
            selectorAlienBubble[6] = Content.Load<Texture2D>("Images/speech_alien_07");
            selectorAlienBubble[7] = Content.Load<Texture2D>("Images/speech_alien_08");
            selectorAlienBubble[8] = Content.Load<Texture2D>("Images/speech_alien_09");

            selectorPetBubble[0] = Content.Load<Texture2D>("Images/speech_animal_01");
            selectorPetBubble[1] = Content.Load<Texture2D>("Images/speech_animal_02");
            selectorPetBubble[2] = Content.Load<Texture2D>("Images/speech_animal_03");
            selectorPetBubble[3] = Content.Load<Texture2D>("Images/speech_animal_04");
            selectorPetBubble[4] = Content.Load<Texture2D>("Images/speech_animal_05");
            selectorPetBubble[5] = Content.Load<Texture2D>("Images/speech_animal_06");
            selectorPetBubble[6] = Content.Load<Texture2D>("Images/speech_animal_07");
            selectorPetBubble[7] = Content.Load<Texture2D>("Images/speech_animal_08");
            selectorPetBubble[8] = Content.Load<Texture2D>("Images/speech_animal_09");

            // Each saucer has its own mount point. The y value is 16 for every saucer except the
            // last, which uses 14. The value at selector[4] is copied to every opponent below.
            selector[0].mountPoint = new Vector2(105, 16);
            selector[1].mountPoint = new Vector2(106, 16);
            selector[2].mountPoint = new Vector2(86, 16);
            selector[3].mountPoint = new Vector2(98, 16);
            selector[4].mountPoint = new Vector2(83, 16);
            selector[5].mountPoint = new Vector2(91, 16);
            selector[6].mountPoint = new Vector2(105, 16);
            selector[7].mountPoint = new Vector2(101, 16);
            selector[8].mountPoint = new Vector2(81, 14);

            // playerSpecs is indexed by selector slot, 0 to 8. Every entry has 0 as its third
            // component.
            playerSpecs = new Vector3[maxSelectors];
            playerSpecs[0] = new Vector3(100, 121, 0);
            playerSpecs[1] = new Vector3(108, 104, 0);
            playerSpecs[2] = new Vector3(93, 131, 0);
            playerSpecs[3] = new Vector3(100, 94, 0);
            playerSpecs[4] = new Vector3(91, 109, 0);
            playerSpecs[5] = new Vector3(87, 103, 0);
            playerSpecs[6] = new Vector3(105, 106, 0);
            playerSpecs[7] = new Vector3(101, 103, 0);
            playerSpecs[8] = new Vector3(81, 104, 0);



            // Opponent specs are indexed by opponent slot, like playerAI.
            playerAISpecs = new Vector4[maxAI];


            playerAISpecs[0] = new Vector4(80, 14, 1, 0);
            playerAISpecs[1] = new Vector4(104, 14, 3, 1);
            playerAISpecs[2] = new Vector4(84, 14, 2, 0);
            playerAISpecs[3] = new Vector4(94, 14, 2, 0);
            playerAISpecs[4] = new Vector4(108, 14, 3, 0);
            playerAISpecs[5] = new Vector4(96, 14, 2, 0);
            playerAISpecs[6] = new Vector4(116, 14, 3, 0);
            playerAISpecs[7] = new Vector4(104, 14, 1, 0);
            playerAISpecs[8] = new Vector4(88, 14, 5, 0);
            playerAISpecs[9] = new Vector4(123, 14, 4, 0);
            playerAISpecs[10] = new Vector4(103, 14, 1, 0);
            playerAISpecs[11] = new Vector4(83, 14, 2, 0);
            // Slot 12 is the only entry with 0 in its first two components. Slots 37 to 39 hold
            // identical values.
            playerAISpecs[12] = new Vector4(0, 0, 1, 0);
            playerAISpecs[13] = new Vector4(107, 14, 5, 0);
            playerAISpecs[14] = new Vector4(98, 14, 5, 0);
            playerAISpecs[15] = new Vector4(84, 14, 2, 0);
            playerAISpecs[16] = new Vector4(94, 14, 5, 0);
            playerAISpecs[17] = new Vector4(91, 14, 3, 0);
            playerAISpecs[18] = new Vector4(91, 14, 1, 0);
            playerAISpecs[19] = new Vector4(94, 14, 6, 0);
            playerAISpecs[20] = new Vector4(62, 14, 3, 0);
            playerAISpecs[21] = new Vector4(66, 16, 6, 0);
            playerAISpecs[22] = new Vector4(95, 14, 4, 0);
            playerAISpecs[23] = new Vector4(100, 14, 2, 0);
            playerAISpecs[24] = new Vector4(136, 14, 7, 0);
            playerAISpecs[25] = new Vector4(58, 8, 4, 0);
            playerAISpecs[26] = new Vector4(52, 8, 4, 0);
            playerAISpecs[27] = new Vector4(53, 8, 4, 0);
            playerAISpecs[28] = new Vector4(40, 11, 5, 0);
            playerAISpecs[29] = new Vector4(26, 11, 5, 0);
            playerAISpecs[30] = new Vector4(87, 11, 5, 0);
            playerAISpecs[31] = new Vector4(72, 10, 6, 0);
            playerAISpecs[32] = new Vector4(67, 10, 6, 0);
            playerAISpecs[33] = new Vector4(77, 10, 6, 0);
            playerAISpecs[34] = new Vector4(51, 8, 7, 0);
            playerAISpecs[35] = new Vector4(61, 8, 7, 0);
            playerAISpecs[36] = new Vector4(47, 8, 7, 0);
            playerAISpecs[37] = new Vector4(86, 8, 8, 0);
            playerAISpecs[38] = new Vector4(86, 8, 8, 0);
            playerAISpecs[39] = new Vector4(86, 8, 8, 0);
            // The shared explosion object takes the computer_04_exploded texture loaded earlier.
            explosion = new AISpriteObject(scale);
            explosion.sprite = saucerExplosion;
            explosion.reCenter();

            // Selectors are re-centred first and then scaled to 0.9 of scale, the reverse of the
            // order used for the player icons above.
            for (int count = 0; count < maxSelectors; count++)
            {
                selector[count].reCenter(scale);
                selector[count].scale = new Vector2(0.9f, 0.9f) * scale;
            }
            // maxAI must be exactly 40. Slots up to 39 are assigned by index below, so it must be
            // at least 40. The shield-hit loop writes shieldHit[count + 4] into a 44-slot array,
            // so it can be at most 40.
            playerAI = new AISpriteObject[maxAI];
            playerAIpersonality = new AIPersonality[maxAI];
            AIWeaponLevels = new Vector3[maxAI];
            for (int count = 0; count < maxAI; count++)
            {
                playerAI[count] = new AISpriteObject(scale);
                playerAIpersonality[count] = new AIPersonality();
                playerAIInventory[count] = new Inventory();
                // Slots 0 to 24 get rounds 1 to 25; for example, slot 7 gets round 8. Slots 25 to
                // 39 keep whatever round AISpriteObject starts with.
                if (count < 25)
                {
                    playerAI[count].round = count + 1;
                }
            }
            // Most slots below 25 use a weapon asset numbered slot + 1. Slot 0 uses weapon_11,
            // slots 10 and 21 both use weapon_22, and slots 23 and 24 both use weapon_25. Slots 1,
            // 3, 5 and 12 are not given one here.
            playerAI[0].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_11_ammo");
            playerAI[2].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_03_ammo");
            playerAI[4].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_05_ammo");
            playerAI[6].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_07_ammo");
            playerAI[7].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_08_ammo");
            playerAI[8].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_09_ammo");
            playerAI[9].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_10_ammo");
            // Slot 10 uses weapon_22 art, the same as slot 21.
            playerAI[10].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_22_ammo");
            playerAI[11].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_12_ammo");
            playerAI[13].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_14_ammo");
            playerAI[14].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_15_ammo");
            playerAI[15].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_16_ammo");
            playerAI[16].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_17_ammo");
            playerAI[17].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_18_ammo");
            playerAI[18].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_19_ammo");
            playerAI[19].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_20_ammo");
            playerAI[20].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_21_ammo");
            playerAI[21].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_22_ammo");
            playerAI[22].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_23_ammo");
            playerAI[23].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_25_ammo");
            playerAI[24].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_25_ammo");
            // Slots 25 to 27 share weapon_05 art. Later loops give each group of three slots up to
            // 39 its own art.
            for (int count = 25; count < 28; count++)
            {
                // Slots 25 to 27 pair with the computer_05a, 05b and 05c sprites loaded below.
                // Each later group of three pairs with 10, 15, 20 and 25 in the same way.
                playerAI[count].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_05_ammo");
            }
            for (int count = 28; count < 31; count++)
            {
                playerAI[count].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_10_ammo");
            }
            for (int count = 31; count < 34; count++)
            {
                playerAI[count].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_15_ammo");
            }
            for (int count = 34; count < 37; count++)
            {
                playerAI[count].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_20_ammo");
            }
            for (int count = 37; count < 40; count++)
            {
                playerAI[count].uniqueWeaponSprite = Content.Load<Texture2D>("Images/weapon_25_ammo");
            }
            // This runs after every playerAI, playerAIpersonality and playerAIInventory slot has
            // been constructed. Sprites, scale, colour, ranges and mount points are all set after
            // this call.
            initAIPersonalities();
            // Slots 0 to 24 load computer_01 to computer_25. Slots 25 to 39 load the a, b and c
            // variants of 05, 10, 15, 20 and 25, in three-slot groups that match the weapon loops
            // above.
            playerAI[0].sprite = Content.Load<Texture2D>("Images/computer_01");

            playerAI[1].sprite = Content.Load<Texture2D>("Images/computer_02");

            playerAI[2].sprite = Content.Load<Texture2D>("Images/computer_03");
            playerAI[3].sprite = Content.Load<Texture2D>("Images/computer_04");
            playerAI[4].sprite = Content.Load<Texture2D>("Images/computer_05");
            playerAI[5].sprite = Content.Load<Texture2D>("Images/computer_06");
            playerAI[6].sprite = Content.Load<Texture2D>("Images/computer_07");
            playerAI[7].sprite = Content.Load<Texture2D>("Images/computer_08");
            playerAI[8].sprite = Content.Load<Texture2D>("Images/computer_09");
            playerAI[9].sprite = Content.Load<Texture2D>("Images/computer_10");
            playerAI[10].sprite = Content.Load<Texture2D>("Images/computer_11");
            playerAI[11].sprite = Content.Load<Texture2D>("Images/computer_12");
            playerAI[12].sprite = Content.Load<Texture2D>("Images/computer_13");
            playerAI[13].sprite = Content.Load<Texture2D>("Images/computer_14");
            playerAI[14].sprite = Content.Load<Texture2D>("Images/computer_15");
            playerAI[15].sprite = Content.Load<Texture2D>("Images/computer_16");
            playerAI[16].sprite = Content.Load<Texture2D>("Images/computer_17");
            playerAI[17].sprite = Content.Load<Texture2D>("Images/computer_18");
            playerAI[18].sprite = Content.Load<Texture2D>("Images/computer_19");
            playerAI[19].sprite = Content.Load<Texture2D>("Images/computer_20");
            playerAI[20].sprite = Content.Load<Texture2D>("Images/computer_21");
            playerAI[21].sprite = Content.Load<Texture2D>("Images/computer_22");
            playerAI[22].sprite = Content.Load<Texture2D>("Images/computer_23");
            playerAI[23].sprite = Content.Load<Texture2D>("Images/computer_24");
            playerAI[24].sprite = Content.Load<Texture2D>("Images/computer_25");
            playerAI[25].sprite = Content.Load<Texture2D>("Images/computer_05a");
            playerAI[26].sprite = Content.Load<Texture2D>("Images/computer_05b");
            playerAI[27].sprite = Content.Load<Texture2D>("Images/computer_05c");
            playerAI[28].sprite = Content.Load<Texture2D>("Images/computer_10a");
            playerAI[29].sprite = Content.Load<Texture2D>("Images/computer_10b");
            playerAI[30].sprite = Content.Load<Texture2D>("Images/computer_10c");
            playerAI[31].sprite = Content.Load<Texture2D>("Images/computer_15a");
            playerAI[32].sprite = Content.Load<Texture2D>("Images/computer_15b");
            playerAI[33].sprite = Content.Load<Texture2D>("Images/computer_15c");
            playerAI[34].sprite = Content.Load<Texture2D>("Images/computer_20a");
            playerAI[35].sprite = Content.Load<Texture2D>("Images/computer_20b");
            playerAI[36].sprite = Content.Load<Texture2D>("Images/computer_20c");
            playerAI[37].sprite = Content.Load<Texture2D>("Images/computer_25a");
            playerAI[38].sprite = Content.Load<Texture2D>("Images/computer_25b");
            playerAI[39].sprite = Content.Load<Texture2D>("Images/computer_25c");

            for (int count = 0; count < maxAI; count++)
            {
                // Every opponent gets the player saucer scale of 0.325, red colour, and the same
                // six setRanges values.
                playerAI[count].scale = Vector2.One * 0.325f;
                playerAI[count].reCenter(scale);
                playerAI[count].color = RedPencil;
                playerAI[count].setRanges(50, 100, 250, 350, 410, 1000);
                // Vector2 is a struct, so each opponent receives its own copy of selector 4's
                // mount point (83, 16). Changing one opponent's copy later does not affect the
                // others or the selector.
                playerAI[count].mountPoint = selector[4].mountPoint;

                // Opponent n uses shield-hit slot n + 4, after the four player slots. Each one
                // copies its opponent's scale before reCenter, so the hit effect matches that
                // saucer's size.
                shieldHit[count + 4].scale = playerAI[count].scale;
                shieldHit[count + 4].reCenter(scale);
                shieldHit[count + 4].animate = AnimType.Blink;
            }
            arrow = new SpriteObject[4];
            for (int count = 0; count < 4; count++)
            {
                // All four arrows share the "invisible" texture.
                arrow[count] = new SpriteObject(scale);
                arrow[count].sprite = Content.Load<Texture2D>("Images/invisible");
            }
            arrow[0].location = scaleXY(new Vector2(179, 206));
            arrow[1].location = scaleXY(new Vector2(1108, 206));
            arrow[2].location = scaleXY(new Vector2(188, 438));
            arrow[3].location = scaleXY(new Vector2(1103, 448));
            for (int count = 0; count < 4; count++)
            {
                arrow[count].reCenter(scale);
                arrow[count].alive = true;
                arrow[count].animate = AnimType.Pulse;
                arrow[count].animRate = 5;
                // tempVelocity is set to the arrow's starting location.
                arrow[count].tempVelocity = arrow[count].location;
            }

            // Each arrow starts on a different frame value (0, 5, 10 and -5). Any animation driven
            // by frame therefore begins at a different point for each arrow.
            arrow[0].frame = 0;
            arrow[1].frame = 5;
            arrow[2].frame = 10;
            arrow[3].frame = -5;
            garage = new Vector2[4];

            // The four garage points sit close to the arrow positions. For example, arrow 0 is at
            // (179, 206) and garage 0 at (167, 175).
            garage[0] = scaleXY(new Vector2(167, 175));
            garage[1] = scaleXY(new Vector2(1114, 176));
            garage[2] = scaleXY(new Vector2(166, 461));
            garage[3] = scaleXY(new Vector2(1114, 461));

            // The start prompt sits 220 pixels in from the right edge of a 1280-wide layout, at x
            // 1060. The AI prompt below mirrors it 220 pixels in from the left. Both start with no
            // animation and the same slight rotation of -0.05.
            messageStart = new SpriteObject(scale);
            messageStart.sprite = Content.Load<Texture2D>("Images/press_start");
            messageStart.reCenter(scale);
            messageStart.location = scaleXY(new Vector2(1280 - 220, 663));
            messageStart.animate = AnimType.None;
            messageStart.rotation = -.05f;
            messageStart.animRate = 3;

            messageAI = new SpriteObject(scale);
            messageAI.sprite = Content.Load<Texture2D>("Images/pull_trigger_activate");
            messageAI.reCenter(scale);
            messageAI.location = scaleXY(new Vector2(220, 663));
            messageAI.animate = AnimType.None;
            messageAI.rotation = -.05f;
            messageAI.animRate = 3;

            // Slot 0 is the same texture instance as messageAI's starting sprite. Slot 1 holds the
            // alternative "deactivate" art, so the prompt can switch between the two.
            messageAITexture = new Texture2D[2];
            messageAITexture[0] = Content.Load<Texture2D>("Images/pull_trigger_activate");
            messageAITexture[1] = Content.Load<Texture2D>("Images/pull_trigger_deactivate");


            // There is one previous and one current GamePadState per controller slot.
            lastGamePadState = new GamePadState[4];
            currentGamePadState = new GamePadState[4];

            // Creates the rumbler class and sets it to true;
            rumbler = new Rumbler();
            // Rumble starts enabled.
            useRumble = true;

            // Both flag arrays start with all four entries false.
            notifiedControllerFailure = new bool[4];
            drFull = new bool[4];

            // Creates Weapons and Weapon Levels
            weapon = new SpriteObject[4];
            // Every weapon level, last level and retry level starts at 0. shotsFired and
            // laserSpread start at 1 for each player.
            bombWeaponLevel = new int[4];
            laserWeaponLevel = new int[4];
            torpWeaponLevel = new int[4];
            lastBombWeaponLevel = new int[4];
            lastLaserWeaponLevel = new int[4];
            lastTorpWeaponLevel = new int[4];
            retryBombWeaponLevel = new int[4];
            retryLaserWeaponLevel = new int[4];
            retryTorpWeaponLevel = new int[4];
            shotsFired = new int[4];
            laserSpread = new int[4];
            AIlaserSpread = new int[maxAI];
            AIbombWeaponLevel = new int[maxAI];
            AIlaserWeaponLevel = new int[maxAI];
            AItorpWeaponLevel = new int[maxAI];

            for (int count = 0; count < 4; count++)
            {
                // All four weapon mounts share one base texture, anchored at (261, 62) and drawn
                // at half size.
                weapon[count] = new SpriteObject(scale);
                weapon[count].sprite = Content.Load<Texture2D>("Images/weapon_phase_cannon_base");
                weapon[count].center = new Vector2(261, 62);
                weapon[count].scale = Vector2.One * 0.5f;
                bombWeaponLevel[count] = 0;
                torpWeaponLevel[count] = 0;
                laserWeaponLevel[count] = 0;
                lastBombWeaponLevel[count] = 0;
                lastTorpWeaponLevel[count] = 0;
                lastLaserWeaponLevel[count] = 0;
                retryBombWeaponLevel[count] = 0;
                retryLaserWeaponLevel[count] = 0;
                retryTorpWeaponLevel[count] = 0;
                shotsFired[count] = 1;
                laserSpread[count] = 1;
            }
            for (int count = 0; count < maxAI; count++)
            {
                AIbombWeaponLevel[count] = 0;
                AItorpWeaponLevel[count] = 0;
                AIlaserWeaponLevel[count] = 0;
                AIlaserSpread[count] = 1;
                // Each opponent's owner is its own slot index, so opponent 5 has owner 5.
                playerAI[count].owner = count;
            }

            // Create Ordinance
            ordinance = new SpriteObject[maxOrds, 50];
            // The ordinance table is [owner, shot] with 50 shots per owner. Every shot starts
            // dead, using the photon ammo texture.
            ordinanceDir = new Vector2[maxOrds];
            for (int count = 0; count < maxOrds; count++)
            {
                for (int stop = 0; stop < 50; stop++)
                {
                    ordinance[count, stop] = new SpriteObject(scale);
                    // photonAmmoImage is one shared texture. Every ordinance slot points at the
                    // same instance.
                    ordinance[count, stop].sprite = photonAmmoImage;
                    ordinance[count, stop].reCenter(scale);
                    ordinance[count, stop].alive = false;
                    ordinanceDir[count] = new Vector2();
                    ordinanceDir[count] = Vector2.Zero;
                }
            }

            // Create Laserbeam
            laser = new SpriteObject[maxOrds, maxLaser];
            // laser and laserReflect are both [owner, segment] tables of size maxOrds by maxLaser.
            // Every segment starts dead, anchored at (0, 2), and shares one beam texture.
            laserReflect = new SpriteObject[maxOrds, maxLaser];
            for (int count = 0; count < maxOrds; count++)
            {
                for (int stop = 0; stop < maxLaser; stop++)
                {
                    laser[count, stop] = new SpriteObject(scale);
                    laser[count, stop].sprite = Content.Load<Texture2D>("Images/weapon_laser_beam_ammo");
                    laser[count, stop].center = new Vector2(0, 2);
                    laser[count, stop].alive = false;
                    laserReflect[count, stop] = new SpriteObject(scale);
                    laserReflect[count, stop].sprite = Content.Load<Texture2D>("Images/weapon_laser_beam_ammo");
                    laserReflect[count, stop].center = new Vector2(0, 2);
                    laserReflect[count, stop].alive = false;
                }
            }

            // Create deathRay
            drZone = new DRZone[4, 7];
            // drZone is fixed at 4 by 7, so maxPlayers must be at most 4 and maxDRZone at most 7,
            // or these loops index past the array. Every zone is built with the same arguments
            // (scale, 1).
            for (int count = 0; count < maxPlayers; count++)
            {
                for (int stop = 0; stop < maxDRZone; stop++)
                {
                    drZone[count, stop] = new DRZone(scale, 1);
                }
            }
            // Both death-ray tables, for players and for opponents, start off with angle 0.
            deathRayOn = new bool[maxPlayers];
            deathRayAngle = new float[maxPlayers];
            for (int count = 0; count < maxPlayers; count++)
            {
                deathRayOn[count] = false;
                deathRayAngle[count] = 0f;
            }
            AIdeathRayOn = new bool[maxAI];
            AIdeathRayAngle = new float[maxAI];
            for (int count = 0; count < maxAI; count++)
            {
                AIdeathRayOn[count] = false;
                AIdeathRayAngle[count] = 0f;
            }
            // Create Game Winning Thing
            star = new SpriteObject[maxWinnerStars];
            // Every winner star starts alive and shares one texture.
            for (int count = 0; count < maxWinnerStars; count++)
            {
                star[count] = new SpriteObject(scale);
                star[count].sprite = Content.Load<Texture2D>("Images/star");
                star[count].reCenter(scale);
                star[count].alive = true;
            }
            starSize = new float[3];
            starSize[0] = 0;
            starSize[1] = 0;
            starSize[2] = 0;
            // The zeros above are replaced at once.
            starSize[0] = 0.05f;
            // Each star size is double the previous one: 0.05, 0.1 and 0.2.
            starSize[1] = 0.1f;
            starSize[2] = 0.2f;

            // largeStar and roundSign each load their own asset and are re-centred.
            largeStar = new SpriteObject(scale);
            largeStar.sprite = Content.Load<Texture2D>("Images/winner_star");
            largeStar.reCenter(scale);

            roundSign = new SpriteObject(scale);
            roundSign.sprite = Content.Load<Texture2D>("Images/round");
            roundSign.reCenter(scale);

            // Create Laser Damage Timer
            damageLaser = new float[6];
            for (int stop = 0; stop < 6; stop++)
            {
                damageLaser[stop] = 0f;
            }
            // Damage per level falls as the level rises. After the 0.8 factor below, level 0 ends
            // at 0.08 and level 5 at 0.024.
            damageLaser[0] = .1f;
            damageLaser[1] = .06f;
            damageLaser[2] = .045f;
            damageLaser[3] = .04f;
            damageLaser[4] = .035f;
            damageLaser[5] = .03f;

            for (int stop = 0; stop < 6; stop++)
            {
                // Every entry is reduced to 80 percent; for example, 0.045 becomes 0.036.
                damageLaser[stop] *= 0.8f;
            }
            // Create Number Graphics dor Display Numbers
            num = new SpriteObject[maxNums];
            // Slot n loads the asset "Images/n", so maxNums must not exceed the number of those
            // assets. Slot 0 is the same "Images/0" texture the medal digits use.
            for (int stop = 0; stop < maxNums; stop++)
            {
                num[stop] = new SpriteObject(scale);
                num[stop].sprite = Content.Load<Texture2D>("Images/" + stop);
            }

            // digits is a 5 by 3 table. Every cell starts hidden, shows num[0]'s texture and is
            // scaled by textScale.
            digits = new SpriteObject[5, 3];
            for (int count = 0; count < 5; count++)
            {
                for (int stop = 0; stop < 3; stop++)
                {
                    digits[count, stop] = new SpriteObject(scale);
                    digits[count, stop].sprite = num[0].sprite;
                    digits[count, stop].reCenter(scale);
                    digits[count, stop].alive = false;
                    digits[count, stop].scale = textScale * Vector2.One;
                }
            }
            // Debug Pixel    
            pixel = Content.Load<Texture2D>("Images/phase_1");

            // Debug Arrow for example
            debugArrow = new SpriteObject(scale);
            // debugArrow and debugMoon share the d_arrow texture.
            debugArrow.sprite = Content.Load<Texture2D>("Images/d_arrow");
            debugArrow.reCenter(scale);
            debugMoon = new SpriteObject(scale);
            debugMoon.sprite = Content.Load<Texture2D>("Images/d_arrow");
            debugMoon.reCenter(scale);

            debugCircle = new SpriteObject(scale);
            debugCircle.sprite = Content.Load<Texture2D>("Images/d_circlePointer");
            // The circle, gravity arrow and gravity reticle get fixed pivot points instead of
            // calling reCenter. The arrow mount is re-centred instead.
            debugCircle.center = new Vector2(98, 98);
            debugGravityArrow = new SpriteObject(scale);
            debugGravityArrow.sprite = Content.Load<Texture2D>("Images/d_gravityArrow");
            debugGravityArrow.center = new Vector2(1, 9);
            debugGravityArrowMount = new SpriteObject(scale);
            debugGravityArrowMount.sprite = Content.Load<Texture2D>("Images/d_gravityArrowMount");
            debugGravityArrowMount.reCenter(scale);
            debugGravityReticle = new SpriteObject(scale);
            debugGravityReticle.sprite = Content.Load<Texture2D>("Images/d_gravityReticle");
            debugGravityReticle.center = new Vector2(1, 18);
            collider = new SpriteObject(scale);

            // The collider uses the white shield circle texture, tinted red.
            collider.sprite = Content.Load<Texture2D>("Images/circle_shield_01.wht");
            collider.reCenter(scale);
            collider.color = Color.Red;
            crosshairs = new SpriteObject(scale);
            crosshairs.sprite = Content.Load<Texture2D>("Images/d_crosshairs");
            crosshairs.reCenter(scale);

            // Upgrade 0 = laser
            // Upgrade 1 = photon
            // Upgrade 2 = phase, etc for each playerIndex
            upgradeItem = new int[4];
            for (int count = 0; count < 4; count++)
            {
                upgradeItem[count] = 0;
                upgradeItem[count] = 0;
            }

            // pausedMenu SpriteObject
            pausedMenu = new SpriteObject(scale);
            // Every pause-menu piece is created here, given its texture, and then re-centred in
            // one block. The two slider bars share one texture.
            pausedMenu.sprite = Content.Load<Texture2D>("Images/menu_paper");
            pausedMenu.reCenter(scale);
            menuCircle = new SpriteObject(scale);
            menuCircleSmall = new SpriteObject(scale);
            unlockOption = new SpriteObject(scale);
            resumeOption = new SpriteObject(scale);
            musicOption = new SpriteObject(scale);
            soundOption = new SpriteObject(scale);
            line1Option = new SpriteObject(scale);
            line2Option = new SpriteObject(scale);
            slider1Option = new SpriteObject(scale);
            slider2Option = new SpriteObject(scale);

            rumbleOption = new SpriteObject(scale);
            onOffOption = new SpriteObject(scale);
            exitOption = new SpriteObject(scale);
            roundsOption = new SpriteObject(scale);
            roundsLockedOption = new SpriteObject(scale);
            roundsOptionNums = new SpriteObject(scale);
            creditsOption = new SpriteObject(scale);

            // Each option needs its sprite assigned before the reCenter block below, so the two
            // blocks must stay in this order.
            menuCircle.sprite = Content.Load<Texture2D>("Images/menu_circle");
            menuCircleSmall.sprite = Content.Load<Texture2D>("Images/menu_circle_small");
            unlockOption.sprite = Content.Load<Texture2D>("Images/menu_text_unlock");
            resumeOption.sprite = Content.Load<Texture2D>("Images/menu_text_resume");
            musicOption.sprite = Content.Load<Texture2D>("Images/menu_text_music");
            soundOption.sprite = Content.Load<Texture2D>("Images/menu_text_sound");
            line1Option.sprite = Content.Load<Texture2D>("Images/menu_sliderline_01");
            line2Option.sprite = Content.Load<Texture2D>("Images/menu_sliderline_02");
            slider1Option.sprite = Content.Load<Texture2D>("Images/menu_sliderbar");
            slider2Option.sprite = Content.Load<Texture2D>("Images/menu_sliderbar");
            rumbleOption.sprite = Content.Load<Texture2D>("Images/menu_text_rumble");
            onOffOption.sprite = Content.Load<Texture2D>("Images/menu_text_on_off");
            exitOption.sprite = Content.Load<Texture2D>("Images/menu_text_exit");
            roundsOption.sprite = Content.Load<Texture2D>("Images/menu_text_rounds");
            roundsLockedOption.sprite = Content.Load<Texture2D>("Images/menu_text_rounds_locked");
            roundsOptionNums.sprite = Content.Load<Texture2D>("Images/menu_text_rounds_numbers");
            creditsOption.sprite = Content.Load<Texture2D>("Images/menu_text_credits");

            menuCircle.reCenter(scale);
            menuCircleSmall.reCenter(scale);
            unlockOption.reCenter(scale);
            resumeOption.reCenter(scale);
            musicOption.reCenter(scale);
            soundOption.reCenter(scale);
            line1Option.reCenter(scale);
            line2Option.reCenter(scale);
            slider1Option.reCenter(scale);
            slider2Option.reCenter(scale);
            rumbleOption.reCenter(scale);
            onOffOption.reCenter(scale);
            exitOption.reCenter(scale);
            roundsOption.reCenter(scale);
            roundsLockedOption.reCenter(scale);
            roundsOptionNums.reCenter(scale);
            creditsOption.reCenter(scale);
            // The three round-count textures are named for 5, 10 and 20 rounds. Both numberRounds
            // and preferredNumberOfRounds start at 5, the value named by rounds1.
            rounds1 = Content.Load<Texture2D>("Images/menu_text_rounds_numbers_5");
            rounds2 = Content.Load<Texture2D>("Images/menu_text_rounds_numbers_10");
            rounds3 = Content.Load<Texture2D>("Images/menu_text_rounds_numbers_20");
            numberRounds = 5;
            preferredNumberOfRounds = 5;
        }
    }
}
