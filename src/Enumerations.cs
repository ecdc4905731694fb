/*
 * Declares the shared enumerations for animation, collisions, weapons, captured object kinds,
 * events, game types, menu and play states, session properties and finishing places.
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
    // AnimType class
    // used for sprite animation type initialization
    public enum AnimType { None, Wobble, Pulse, Twinkle, Blink, Grow, Path, Shrink }

    // CollisionType class
    // used to categorize collision objects
    public enum CollisionType { None, Ship, Planet, Bullet }

    /// <summary>
    /// DRZone swaps DeathRay for PhotonTorpedo on a captured sprite.
    /// </summary>
    public enum WeaponType { None, DeathRay, Laser, PhaseBomb, PhotonTorpedo, Missile, UniqueMissile, AccelMissile}

    /// <summary>
    /// DRZone uses None to mean a zone holds nothing.
    /// </summary>
    public enum objectType { None, Ship, Moon, Part, Alien, Pet, AI }

    public enum EventType {None, Window, BodyCollision, ShipCollision, OrdCollision}

    public enum TransformType {From, To }

    public enum GameType { Deathmatch, CaptureTheFlag, FreeForAll }

    public enum GameState
    {
        SplashScreen,
        MainMenu,
        ControllerHelp,
        CreateSession,
        FindSession,
        GameLobby,
        PlayingGame,
        PlayerUpgrades,
        CelebrateWinner,
        PurchaseGame,
        BeatAI
    };
    
    /// <summary>
    /// Members take the implicit values 0, 1 and 2.
    /// </summary>
    public enum SessionProperties
    {
        GameType,
        MapLevel,
        OtherCustomProperty
    };

    /// <summary>
    /// Inventory starts every player at Last.
    /// </summary>
    public enum PlaceType
    {
        First,
        Second,
        Third,
        Last
    };
}
