using System;
using System.Runtime.InteropServices;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace NanoSquad.Tests
{
    /// <summary>
    /// Virtual game controllers attached inside SDL, which MonoGame's GamePad reads as real pads.
    /// The first pad attached becomes PlayerIndex.One, so attaching four gives every player a pad.
    /// All SDL calls run on the game thread. Disposing unplugs the pads that are still attached
    /// and forgets that they were ever connected, so later tests' gameplay does not pause.
    /// </summary>
    public sealed class VirtualPads : IDisposable
    {
        readonly GameHost host;
        readonly IntPtr[] handles;

        public VirtualPads(GameHost host, int count)
        {
            this.host = host;
            handles = new IntPtr[count];
            host.Do(() =>
            {
                for (int i = 0; i < count; i++)
                    handles[i] = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 1));
            });
            host.Until(() => GamePad.GetState((PlayerIndex)(count - 1)).IsConnected, 60);
        }

        public void Down(PlayerIndex player, Buttons button) { Set(player, button, true); }

        public void Up(PlayerIndex player, Buttons button) { Set(player, button, false); }

        /// <summary>Presses and releases a button, a few frames each.</summary>
        public void Press(PlayerIndex player, Buttons button)
        {
            Down(player, button);
            host.Frames(2);
            Up(player, button);
            host.Frames(2);
        }

        /// <summary>Sets the left stick, -1 to 1 on each axis, up positive as on an Xbox pad.</summary>
        public void LeftStick(PlayerIndex player, float x, float y)
        {
            IntPtr pad = handles[(int)player];
            host.Do(() =>
            {
                SDL_JoystickSetVirtualAxis(pad, 0, (short)(x * 32767));
                SDL_JoystickSetVirtualAxis(pad, 1, (short)(-y * 32767));
            });
        }

        /// <summary>Unplugs one pad, as a player pulling its cable.</summary>
        public void Unplug(PlayerIndex player)
        {
            IntPtr pad = handles[(int)player];
            handles[(int)player] = IntPtr.Zero;
            host.Do(() => Detach(pad));
        }

        public void Dispose()
        {
            host.Do(() =>
            {
                foreach (IntPtr pad in handles)
                    if (pad != IntPtr.Zero)
                        Detach(pad);
            });
            host.Frames(2);
            host.Do(() =>
            {
                InputState input = GameHost.Field<InputState>(host.Screens, "input");
                for (int i = 0; i < InputState.MaxInputs; i++)
                    input.GamePadWasConnected[i] = false;
            });
        }

        void Set(PlayerIndex player, Buttons button, bool down)
        {
            IntPtr pad = handles[(int)player];
            host.Do(() =>
            {
                if (button == Buttons.LeftTrigger || button == Buttons.RightTrigger)
                    SDL_JoystickSetVirtualAxis(pad, button == Buttons.LeftTrigger ? 4 : 5, (short)(down ? 32767 : 0));
                else
                    SDL_JoystickSetVirtualButton(pad, Array.IndexOf(SdlButtons, button), (byte)(down ? 1 : 0));
            });
        }

        /// <summary>Detaching takes the device index, which shifts as pads come and go.</summary>
        static void Detach(IntPtr pad)
        {
            int id = SDL_JoystickInstanceID(pad);
            for (int i = 0; i < SDL_NumJoysticks(); i++)
                if (SDL_JoystickGetDeviceInstanceID(i) == id)
                    SDL_JoystickDetachVirtual(i);
            SDL_JoystickClose(pad);
        }

        #region SDL

        /// <summary>SDL's game controller button order.</summary>
        static readonly Buttons[] SdlButtons =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight
        };

        const string Sdl = "libSDL2-2.0.so.0";

        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern void SDL_JoystickClose(IntPtr joystick);
        [DllImport(Sdl)] static extern int SDL_JoystickInstanceID(IntPtr joystick);
        [DllImport(Sdl)] static extern int SDL_NumJoysticks();
        [DllImport(Sdl)] static extern int SDL_JoystickGetDeviceInstanceID(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        #endregion
    }
}
