using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace NanoSquad.Tests
{
    /// <summary>
    /// Runs the real game on its own thread (its window and GL context live there) and lets a
    /// test run code between its frames and press keys through SDL's event queue, which the game
    /// reads as it reads a keyboard.
    /// </summary>
    public sealed class GameHost : DrawableGameComponent
    {
        static GameHost instance;
        static readonly object gate = new object();

        readonly ConcurrentQueue<Action> work = new ConcurrentQueue<Action>();
        long frames;

        public GameStateManagementGame NanoGame { get { return (GameStateManagementGame)Game; } }

        public ScreenManager Screens { get { return Game.Components.OfType<ScreenManager>().First(); } }

        GameHost(Game game) : base(game) { UpdateOrder = -1; }

        /// <summary>The one game of this test run, started on first use.</summary>
        public static GameHost Instance
        {
            get
            {
                lock (gate)
                {
                    if (instance == null)
                    {
                        Environment.SetEnvironmentVariable("ALSOFT_DRIVERS", "null");
                        ManualResetEventSlim started = new ManualResetEventSlim();
                        Thread thread = new Thread(() =>
                        {
                            GameStateManagementGame game = new GameStateManagementGame();
                            instance = new GameHost(game);
                            game.Components.Add(instance);
                            started.Set();
                            game.Run();
                        });
                        thread.IsBackground = true;
                        thread.Start();
                        started.Wait();
                        instance.Frames(2);
                        PushWindowEvent(12); // focus gained: no window manager hands it over
                        instance.Until(() => instance.Game.IsActive, 600);
                    }
                    return instance;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            Action action;
            while (work.TryDequeue(out action))
                action();
        }

        /// <summary>
        /// Frames are counted here: a slow frame runs several updates but one draw, and SDL's
        /// events are read once before each.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Interlocked.Increment(ref frames);
        }

        /// <summary>Leaves the given screen as the only one (call on the game thread).</summary>
        public void ShowOnly(GameScreen screen)
        {
            foreach (GameScreen old in Screens.GetScreens())
                Screens.RemoveScreen(old);
            Screens.AddScreen(screen, null);
        }

        /// <summary>Reads a private field of a game object, looking through its base classes too.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Runs the function on the game thread before the next frame's update.</summary>
        public T Do<T>(Func<T> function)
        {
            T result = default(T);
            ExceptionDispatchInfo error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Enqueue(() =>
            {
                try { result = function(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                finally { done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("the game thread did not run the action");
            if (error != null)
                error.Throw();
            return result;
        }

        public void Do(Action action)
        {
            Do<bool>(() => { action(); return true; });
        }

        /// <summary>Waits until the game has run this many more frames.</summary>
        public void Frames(int count)
        {
            long target = Interlocked.Read(ref frames) + count;
            DateTime limit = DateTime.UtcNow.AddSeconds(60 + count / 10);
            while (Interlocked.Read(ref frames) < target)
            {
                if (DateTime.UtcNow > limit)
                    throw new TimeoutException("the game stopped updating");
                Thread.Sleep(2);
            }
        }

        /// <summary>Runs frames until the condition holds on the game thread.</summary>
        public void Until(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (Do(condition))
                    return;
                Frames(1);
            }
            throw new TimeoutException("the condition did not come true in " + maxFrames + " frames");
        }

        /// <summary>Presses and releases a key, a few frames each.</summary>
        public void Press(Keys key)
        {
            KeyDown(key);
            Frames(2);
            KeyUp(key);
            Frames(2);
        }

        public void KeyDown(Keys key) { PushKey(0x300, key); }

        public void KeyUp(Keys key) { PushKey(0x301, key); }

        #region SDL events

        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_PushEvent(byte[] sdlEvent);

        static void PushKey(int type, Keys key)
        {
            byte[] e = new byte[56];
            BitConverter.GetBytes(type).CopyTo(e, 0);
            e[12] = (byte)(type == 0x300 ? 1 : 0);
            BitConverter.GetBytes(SdlKeycode(key)).CopyTo(e, 20);
            SDL_PushEvent(e);
        }

        static void PushWindowEvent(byte windowEvent)
        {
            byte[] e = new byte[56];
            BitConverter.GetBytes(0x200).CopyTo(e, 0);
            e[12] = windowEvent;
            SDL_PushEvent(e);
        }

        static int SdlKeycode(Keys key)
        {
            switch (key)
            {
                case Keys.Enter: return 13;
                case Keys.Escape: return 27;
                case Keys.Space: return 32;
                case Keys.Right: return 0x4000004F;
                case Keys.Left: return 0x40000050;
                case Keys.Down: return 0x40000051;
                case Keys.Up: return 0x40000052;
                case Keys.LeftControl: return 0x400000E0;
                case Keys.LeftShift: return 0x400000E1;
            }
            if (key >= Keys.A && key <= Keys.Z)
                return 'a' + (key - Keys.A);
            if (key >= Keys.D0 && key <= Keys.D9)
                return '0' + (key - Keys.D0);
            throw new ArgumentException("no SDL keycode for " + key);
        }

        #endregion
    }
}
