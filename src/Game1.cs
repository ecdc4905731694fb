/*
 * Declares the main XNA game class: a large block of constants and fields that hold the game's
 * tuning values, graphics, audio, timers and per-player and per-AI state, followed by startup
 * code. The constructor creates the graphics device manager, asks for a 1280x720 back buffer, sets
 * the content folder and registers the gamer services component. The framework calls the
 * constructor first and Initialize later. Initialize calls base.Initialize before anything else,
 * then resets the debug and new-game flags, starts the tutorial at page 1 and finishes setup in
 * initGame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        const int maxTutors = 4;
        const int maxBubbles = 4;
        const int startCount = 30;
        const int maxPlanets = 27;
        const int maxPlanetInTrial = 6;
        const int blackholePlanet = 9;
        const int earthPlanet = 5;
        const int dsPlanet = 6;
        const int cubePlanet = 7;
        const int shinyPlanet = 14;
        const int whirlyPlanet = 23;
        const int towerPlanet = 22;
        const int maxMoons = 12;
        const int earthMoon = 9;
        const float blackholeStartingSpin = 0.3f;
        const int maxPlayers = 4;
        const float thrust = 0.05f;
        const float stdSpeed = 2.5f;
        const int maxAIs = 40;
        /// <summary>
        /// maxAI is an alias of maxAIs, so both names always equal 40, and changing maxAIs changes
        /// both.
        /// </summary>
        const int maxAI = maxAIs;
        const int maxSelectors = 9;
        const float platformScale = 1.0f;            // Defines how much to scale the selection platform.
        const float gameScale = 0.5f;                // Defines how much to scale the Saucer size
        const float textScale = 0.26f;
        const int maxRounds = 25;
        /// <summary>
        /// The ammunition limits come in min/max pairs: laser power 1500 to 10500 and photon
        /// torpedoes 150 to 1050 are each a 7x range, while phase bombs 14 to 126 are a 9x range.
        /// </summary>
        const int minLaserPower = 1500;
        const int maxLaserPower = 10500;
        const int minPhaseBombs = 14;
        const int maxPhaseBombs = 126;
        const int minPhotonTorps = 150;
        const int maxPhotonTorps = 1050;
        const int maxOrds = 48;
        /// <summary>
        /// The three recycle values differ, with torpedoes at 40, bombs at 50 and missiles at 120.
        /// </summary>
        const int torpRecycle = 40;
        const int bombRecycle = 50;
        const int missileRecycle = 120;
        const int maxActive = 50;
        const int maxLaserSpread = 6;
        /// <summary>
        /// maxLaser is an alias of maxLaserSpread, so both are 6.
        /// </summary>
        const int maxLaser = maxLaserSpread;
        const int maxDRZone = 7;
        const float laserAngle = 0.25f;
        const int numSaucerParts = 69;            // There are 69 parts defining the Saucers
        const int damageHitShip = 1;
        /// <summary>
        /// A planet hit has two separate values, 21 and 10, and both are kept next to the
        /// damageHitPlanet field declared further down.
        /// </summary>
        const int damageHitPlanetSingle = 21;
        const int damageHitPlanetMulti = 10;
        const int damageHitMoon = 12;
        /// <summary>
        /// Phase bombs and death rays are given 0 here, unlike the nonzero ship, moon, torpedo and
        /// missile values around them.
        /// </summary>
        const int damagePhaseBomb = 0;
        const int damageDeathRay = 0;
        const int damagePhotonTorpedo = 5;
        const int damageMissile = 7;
        const int maxStars = 24;
        const int maxWinnerStars = 100;
        const int maxNums = 61;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// The message list starts empty rather than null, so it can be added to or iterated before
        /// anything fills it.
        /// </summary>
        List<DisplayMessage> gameMessages = new List<DisplayMessage>();

        GameState gameState;
        SpriteFont spriteFont;
        GamePadState[] currentGamePadState;
        GamePadState[] lastGamePadState;
        int tempRand;
        /// <summary>
        /// One Random instance is kept for the whole game. Creating new System.Random objects in
        /// quick succession can give them the same time-based seed and therefore repeated
        /// sequences.
        /// </summary>
        System.Random random = new System.Random();

        Texture2D background;
        SpriteObject splashScreen;

        SpriteObject tutorialScreenMain;
        SpriteObject tutorialScreenSlideout;
        SpriteObject tutorialSaucer;
        Texture2D[] tutorialScreen;
        Texture2D[] tutorial;
        int tutorialNumber;

        SpriteObject winnerScreen;
        SpriteObject singleWinnerScreen;
        SpriteObject upgradeBackground;
        SpriteObject selectBackground;
        SpriteObject selectUpgradesBackground;
        SpriteObject paper;
        SpriteObject paper2;
        /// <summary>
        /// These vectors start as Vector2.Zero until assigned, so any use before setup sees the
        /// origin.
        /// </summary>
        Vector2 screenCenter;
        Vector2 scaledScreenCenter;
        Vector2 screenSize;
        SpriteObject padlock;
        Texture2D[] fuelIcon;
        Texture2D[] phaseIcon;
        Texture2D[] photonIcon;
        Texture2D[] laserIcon;
        Texture2D[] saucerImage;
        Texture2D[] selectSaucerImage;
        Texture2D photonAmmoImage;
        Texture2D phaseAmmoImage;
        Texture2D missileExplosion;
        Texture2D missile1;
        Texture2D missile2;
        Texture2D saucerExplosion;

        /// <summary>
        /// The pencil and paper colours are fixed RGB values built with the Color(int, int, int)
        /// constructor, which sets alpha fully opaque.
        /// </summary>
        public Color BlackPencil = new Color(35, 31, 32);
        public Color GreenPencil = new Color(68, 168, 70);
        public Color BluePencil = new Color(47, 119, 216);
        public Color RedPencil = new Color(205, 47, 47);
        public Color PurplePencil = new Color(173, 31, 232);
        public Color PaperColor = new Color(250, 244, 219);

        float tempAngle;

        SpriteObject purchaseScreen;
        SpriteObject purchaseBounceScreen;
        SpriteObject saucerA;
        SpriteObject saucerB;
        SpriteObject bubbleA;
        SpriteObject bubbleB;
        SpriteObject saucerC;
        SpriteObject bubbleC;
        Texture2D[] bubbleText;
        Texture2D saucerBSprite;
        Texture2D saucerCSprite;
        Texture2D ASprite;
        Texture2D BSprite;
        string[] msgText;
        string[] msgTextC;
        int bubbleState;
        int bubbleStateC;
        int bubbleNumber;

        float bounce = 0.5f;
        int edge = 30;

        // Timers specific to the Game program.
        Timer screenTimer = new Timer("Screen Timer");
        /// <summary>
        /// Each named timer is created once with its field. The label string is just passed to the
        /// Timer constructor.
        /// </summary>
        Timer soundTimer = new Timer("Sound Timer");
        Timer endRoundTimer = new Timer("Round Timer");
        Timer blackholeTimer1 = new Timer("BH Timer1");
        Timer blackholeTimer2 = new Timer("BH Timer2");
        Timer blackholeTimer3 = new Timer("BH Timer3");
        Timer blackholeTimer4 = new Timer("BH Timer4");
        Timer purchaseTimer = new Timer("Buy Timer");
        Timer purchaseTimerKeepout = new Timer("Buy Keepout Timer");
        /// <summary>
        /// The array has maxPlayers * 3 = 12 slots. Creating the array creates no Timer objects, so
        /// every slot stays null until something assigns it.
        /// </summary>
        Timer[] playerMessageTimer = new Timer[maxPlayers * 3];
        Timer helpFrameTimer = new Timer("Tutorial Timer");

        float lastTime;
        bool debug = false;
        int numPlayers;
        int numAIPlayers;
        int soloPlayer;        // If >1 the player facing off against the Level Boss AI
        bool wait;
        bool newGame = false;
        /// <summary>
        /// showedRounds and AIwon are plain bools, so they start false until code sets them.
        /// </summary>
        bool showedRounds;        // This is set to true once the animation plays for the player at any given round.
        bool AIwon;               // Flag to continue playing the game if a Level Boss wins when a human player had >0 points.
        bool restarted;
        PlayerIndex[] playerIndex;
        int allowStartCount;
        Rumbler rumbler;
        PlayerIndex pIndex;

        bool notifyPurchaseFailure;
        /// <summary>
        /// notifiedControllerFailure is a bool array with no size here; it stays null until
        /// allocated.
        /// </summary>
        bool[] notifiedControllerFailure;
        
        bool paused;
        bool wasPaused;

        SpriteObject pausedMenu;
        SpriteObject menuCircle;
        SpriteObject menuCircleSmall;
        SpriteObject unlockOption;
        SpriteObject resumeOption;
        SpriteObject musicOption;
        SpriteObject soundOption;
        SpriteObject line1Option;
        SpriteObject slider1Option;
        SpriteObject rumbleOption;
        SpriteObject onOffOption;
        SpriteObject exitOption;
        SpriteObject roundsOption;
        SpriteObject line2Option;
        SpriteObject slider2Option;
        SpriteObject roundsOptionNums;
        SpriteObject creditsOption;
        SpriteObject roundsLockedOption;
        Texture2D rounds1;
        Texture2D rounds2;
        Texture2D rounds3;
        int optionIndex;
        int pauseOwner;
        bool useRumble;

        /// <summary>
        /// These arrays and the other unsized arrays below are declared without a size and stay
        /// null until allocated.
        /// </summary>
        int[] planetHistory;
        Texture2D[] planetTexture;
        Vector3[] planetSpecs;
        Texture2D[] moonTexture;
        Vector3[] moonSpecs;
        SpriteObject planet;
        float blackholeExitSpinRate;
        SpriteObject moon;
        bool blackHole;

        SpriteObject[] player;
        Vector3[] playerSpecs;
        /// <summary>
        /// playerSelection is a two-dimensional array, indexed [row, column], unlike the
        /// one-dimensional per-player arrays around it.
        /// </summary>
        int[,] playerSelection;
        int[] playerSelectLocation;
        int[] movement;

        Vector2[] garage;
        SpriteObject[] shieldHit;

        // These hud objects are split in 2 because they're drawn from inside/outside of the player's parts layer for aesthetics.
        SpriteObject[] hud;
        SpriteObject[] hud_phase;
        SpriteObject[] hud_photon;
        SpriteObject[] hud_score;
        SpriteObject[] hud_battery;
        SpriteObject[] hud_laser;

        Texture2D[] saucerParts;
        SpriteObject[] playerAlien;
        SpriteObject[] playerPet;
        SpriteObject[] playerAlienBubble;
        SpriteObject[] playerPetBubble;

        SpriteObject[] playerStack;
        Vector2 mountingPoint;

        bool playerJustDied;

        AISpriteObject[] playerAI;
        AISpriteObject newShooter;
        AIPersonality[] playerAIpersonality;
        Vector4[] playerAISpecs;
        Vector3[] AIWeaponLevels;
        Vector2 normal;           // Used for collision detection physics

        SpriteObject[] AIhud;
        SpriteObject[] AI_hudBattery;
        Texture2D[] AI_batteryIcon;
        Texture2D[] AI_bossBatteryIcon;

        Vector2[] playerAISheildLocation;
        AISpriteObject explosion;

        SpriteObject[] selector;
        Texture2D[] selectorChangeOut;
        Texture2D[] selectorAlien;
        Texture2D[] selectorPet;
        Texture2D[] selectorAlienBubble;
        Texture2D[] selectorPetBubble;
        SpriteObject[] arrow;
        Vector2[,] selectionGrid;
        SpriteObject messageStart;
        SpriteObject messageAI;
        Texture2D[] messageAITexture;     // Stores the 'I' texture for the AI player(s) to illustrate pushing B0 (B1 for player 4) to be ready.
        int numberRounds;
        int preferredNumberOfRounds;
        int roundNumber;
        Inventory[] playerInventory;
        Inventory[] playerAIInventory;
        Vector2[] playerIconLocation;
        Vector2[] playerSheildLocation;
        Vector2[] playerLaserLocation;
        Vector2[] playerScoreLocation;
        Vector2[] playerTorpedoLocation;
        Vector2[] playerBombLocation;
        SpriteObject[] playerIcon;
        SpriteObject[] playerSheild;
        SpriteObject[] playerScore;
        SpriteObject[,] playerTorpedo;
        SpriteObject[,] playerLaser;
        SpriteObject[,] playerBomb;
        /// <summary>
        /// Per the existing note, column 0 of each row holds the category's hovering icon, so the
        /// category's other entries use columns from 1 upward.
        /// </summary>
        SpriteObject[,] inventoryTitle; // The row indicates the category header; [row,0] is the hovering icon that represents the category.
        Cue[] cueHover;
        SpriteObject[] inventoryPoints;
        SpriteObject[] placeNumber;
        SpriteObject[] selectorStack;
        SpriteObject bottomGrid;
        SpriteObject middleGrid;

        SpriteObject[] weapon;
        SpriteObject[,] ordinance;
        int[] shotsFired;
        int[] bombWeaponLevel;
        int[] lastBombWeaponLevel;
        int[] AIbombWeaponLevel;
        int[] laserWeaponLevel;
        int[] lastLaserWeaponLevel;
        int[] AIlaserWeaponLevel;
        int[] torpWeaponLevel;
        int[] lastTorpWeaponLevel;
        int[] AItorpWeaponLevel;
        int[] retryBombWeaponLevel;
        int[] retryLaserWeaponLevel;
        int[] retryTorpWeaponLevel;
        int stunTime;
        Vector2[] ordinanceDir;
        SpriteObject[] phased;

        SpriteObject[,] laser;
        SpriteObject[,] laserReflect;
        int[] laserSpread;

        int[] AIlaserSpread;

        bool laserSounded;
        /// <summary>
        /// These distances are nullable floats, so "no distance" is kept as null and separate from
        /// a real distance of 0. Reading .Value while one is null throws.
        /// </summary>
        float? rayDist;
        float? rayDist1;
        float? rayDist2;
        float? rayDist3;
        float? rayDist4;
        float? rayDist5;
        /// <summary>
        /// damageHitPlanet is a settable field next to the two fixed planet damage constants,
        /// damageHitPlanetSingle (21) and damageHitPlanetMulti (10).
        /// </summary>
        int damageHitPlanet;
        int AIdamageFactor;

        float[] damageLaser;
        bool[] drFull;
        DRZone[,] drZone;
        bool[] deathRayOn;
        bool[] AIdeathRayOn;
        float[] deathRayAngle;
        float[] AIdeathRayAngle;

        SpriteObject[] star;
        float[] starSize;
        Texture2D pixel;

        SpriteObject collider;
        SpriteObject crosshairs;
        SpriteObject debugCircle;
        SpriteObject debugArrow;
        SpriteObject debugMoon;
        SpriteObject debugGravityArrow;
        SpriteObject debugGravityArrowMount;
        SpriteObject debugGravityReticle;

        AudioEngine engine;
        SoundBank soundBank;
        WaveBank waveBank;
        AudioCategory musicCategory;
        AudioCategory soundCategory;
        float musicVolume;
        float soundVolume;

        int firstPoints;
        int secondPoints;
        int thirdPoints;
        
        SpriteObject[,] digits;
        SpriteObject[] num;

        int[] upgradeItem;
        bool secondExists;
        bool thirdExists;

        SpriteObject largeStar;
        bool initWinner;
        SpriteObject medal1Digits;
        SpriteObject medal2Digits;
        SpriteObject medal3Digits;
        SpriteObject roundSign;


        /// <summary>
        /// The GraphicsDeviceManager must be created in the constructor. The XNA framework looks it
        /// up as a service when it creates the graphics device, which happens before Initialize.
        /// </summary>
        public Game1() {
            graphics = new GraphicsDeviceManager(this);

            // These are only preferred sizes. They take effect when the device is created, or
            // after ApplyChanges if they are changed later.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            // Content.Load resolves asset names relative to this folder, so every asset path is
            // written without the "Content" prefix.
            Content.RootDirectory = "Content";
            // Adding the gamer services component to Components means base.Initialize initializes
            // it along with the game's other components, and the framework updates it every frame.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize() {
            // Game.Initialize initializes the registered components and then calls LoadContent.
            // Calling it first means the gamer services component is running and content is loaded
            // before initGame runs.
            base.Initialize();
            // The flags are reset explicitly here even though they already start false, so the
            // starting values are set right next to the initGame call.
            debug = false;
            newGame = false;
            // Tutorial numbering starts at 1 rather than 0.
            tutorialNumber = 1;
            initGame();
        }
    }
}
