using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Saucers.Tests
{
    /// <summary>
    /// Runs the real Game1 a frame at a time, driven by an SDL virtual game pad that is attached
    /// before the first frame, and reads its private state through reflection. MonoGame runs one
    /// game a process, so the tests share one and start a new game in it each.
    /// </summary>
    sealed class GameHarness
    {
        const string SdlLib = "libSDL2-2.0.so.0";
        [DllImport(SdlLib)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(SdlLib)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(SdlLib)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(SdlLib)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(SdlLib)] static extern void SDL_PumpEvents();

        // SDL's game controller order of axes and buttons for a virtual pad.
        public const int LeftX = 0, LeftY = 1, RightX = 2, RightY = 3, TriggerLeft = 4, TriggerRight = 5;
        public const int A = 0, B = 1, X = 2, Y = 3, Start = 6, LeftShoulder = 9, DPadUp = 11, DPadDown = 12, DPadLeft = 13;

        static GameHarness shared;

        public readonly Game1 Game;
        readonly IntPtr[] pads;

        GameHarness(int padCount)
        {
            Game = new Game1();
            // One frame is one update, however long the machine takes for it.
            Game.IsFixedTimeStep = false;
            pads = new IntPtr[padCount];
            for (int p = 0; p < padCount; p++)
                pads[p] = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            Frame();
        }

        /// <summary>
        /// The shared game with one pad, its sticks and buttons let go, at a new game's first
        /// frame in trial mode.
        /// </summary>
        public static GameHarness NewGame()
        {
            if (shared == null)
                shared = new GameHarness(1);
            // A virtual pad's trigger reads half pressed at 0: it rests at -1.
            for (int axis = 0; axis < 6; axis++)
                shared.Axis(0, axis, axis < TriggerLeft ? 0 : -1);
            for (int button = 0; button < 15; button++)
                shared.Button(0, button, false);
            Guide.IsTrialMode = true;
            shared.Get<Timer>("purchaseTimer").Reset();
            shared.Call("restartGame");
            shared.Frame();
            return shared;
        }

        public void Frame(int count = 1)
        {
            for (int f = 0; f < count; f++)
            {
                SDL_PumpEvents();
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// A stick value from -1 to 1; up is negative on SDL's Y axes.
        /// </summary>
        public void Axis(int pad, int axis, float value)
        {
            SDL_JoystickSetVirtualAxis(pads[pad], axis, (short)(value * 32767));
        }

        public void Button(int pad, int button, bool down)
        {
            SDL_JoystickSetVirtualButton(pads[pad], button, (byte)(down ? 1 : 0));
        }

        /// <summary>
        /// A fresh press: down for one frame, then up for one.
        /// </summary>
        public void Press(int pad, int button)
        {
            Button(pad, button, true);
            Frame();
            Button(pad, button, false);
            Frame();
        }

        static FieldInfo FieldOf(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public T Get<T>(string name)
        {
            return (T)FieldOf(Game, name).GetValue(Game);
        }

        public void Set(string name, object value)
        {
            FieldOf(Game, name).SetValue(Game, value);
        }

        public void Call(string name, params object[] args)
        {
            typeof(Game1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Game, args);
        }

        public SpriteObject Player(int p) { return Get<SpriteObject[]>("player")[p]; }
        public AISpriteObject AI(int i) { return Get<AISpriteObject[]>("playerAI")[i]; }
        public Inventory PlayerInventory(int p) { return Get<Inventory[]>("playerInventory")[p]; }
        public Inventory AIInventory(int i) { return Get<Inventory[]>("playerAIInventory")[i]; }
        public int RoundNumber { get { return Get<int>("roundNumber"); } }
        public GameState State { get { return Get<GameState>("gameState"); } }

        /// <summary>
        /// Makes a running timer of the game's expire now, as if its seconds had passed.
        /// </summary>
        public void ExpireTimer(string name)
        {
            Timer timer = Get<Timer>(name);
            timer.SecondsUntilExpire = 0;
        }
    }
}
