/*
 * Turns gamepad and keyboard states into per-player game actions through static checks. Player one
 * reads both its gamepad and the keyboard, and either device can trigger an action; every other
 * player reads only its gamepad. Level checks look only at the current state and stay true while
 * an input is held. Edge checks compare current and previous states, so callers must pass last
 * frame's states, and each edge fires on one frame only. Keyboard bindings are public static
 * fields, so reassigning one rebinds every check that reads it.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NanoSquad
{
	/// <summary>
	/// This is a helper class for all the tasks that require user input.
	/// </summary>
	class NanoControls
	{
		// Keyboard controls (Used by Player 1 only)
		public static Keys FireMachineGunKey = Keys.Space;
		/// <summary>
		/// Read by SpecialWeapon (press edge), SpecialWeaponIsStillPressed and
		/// SpecialWeaponEndTrigger (release edge), so one key drives the whole hold-and-release
		/// cycle.
		/// </summary>
		public static Keys SpecialWeaponKey = Keys.LeftShift;
		/// <summary>
		/// Each switch key is read both as a press edge and by WeaponSwitcherIsUp.
		/// </summary>
		public static Keys WeaponSwitchRightKey = Keys.X;
		public static Keys WeaponSwitchLeftKey = Keys.Z;
		/// <summary>
		/// The merge keys are level checks, so they report true on every frame they are held.
		/// </summary>
		public static Keys DuoMergeRequestKey = Keys.A;
		public static Keys QuadMergeRequestKey = Keys.S;
		/// <summary>
		/// The right rotation key wins when both rotation keys are held, because Rotation checks it
		/// first.
		/// </summary>
		public static Keys RotateRightKey = Keys.W;
		public static Keys RotateLeftKey = Keys.Q;
		public static Keys HideKey = Keys.LeftControl;

		/// <summary>
        /// This returns the direction that the player's aircraft will be moving in
        /// </summary>
		/// <param name="playerIndex"> used to check which index to check from the controls</param>
        public static Vector2 Movement(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            // Stays zero when neither the stick nor the keys give input, or when opposite keys
            // cancel; for example, Up and Down together give Y = 0.
            Vector2 movement = Vector2.Zero;
            if (playerIndex == PlayerIndex.One)
            {
                // Keyboard and Xbox controller controls (Used by only by Player 1)
                if (Math.Abs(currentGamepadState.ThumbSticks.Left.X) > 0 || Math.Abs(currentGamepadState.ThumbSticks.Left.Y) > 0)
                {
                    movement = new Vector2(currentGamepadState.ThumbSticks.Left.X, currentGamepadState.ThumbSticks.Left.Y);
                }
                else
                {
                    // Y grows upward, matching the sign of the thumbstick's Y axis.
                    if (currentKeyboardState.IsKeyDown(Keys.Up))
                        movement.Y += 1;
                    if (currentKeyboardState.IsKeyDown(Keys.Down))
                        movement.Y += -1;
                    if (currentKeyboardState.IsKeyDown(Keys.Left))
                        movement.X += -1;
                    if (currentKeyboardState.IsKeyDown(Keys.Right))
                        movement.X += 1;
                    //If moving diagonally, then make magnitude somewhat equal
                    if (Math.Abs(movement.X) == 1 && Math.Abs(movement.Y) == 1)
                    {
                        // sin 45° is about 0.7071, so (1, 1) becomes about (0.707, 0.707), with
                        // length 1 and the same speed as a single key. This is reached only when
                        // both axes are exactly ±1, which means keyboard diagonals.
                        movement.X *= (float)Math.Sin(45.0 * Math.PI / 180.0);
                        movement.Y *= (float)Math.Sin(45.0 * Math.PI / 180.0);
                    }
                }
            }
            else
            {
                // Other players get the raw stick values, and the keyboard is never read for them.
                movement = new Vector2(currentGamepadState.ThumbSticks.Left.X, currentGamepadState.ThumbSticks.Left.Y);
            }



            return movement;
        }


		/// <summary>
        /// Check whether to fire Machine Gun
		/// </summary>
        public static bool MachineGun(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            // Level check: true on every frame the trigger or key is held, so holding it keeps
            // firing for as long as callers poll it.
            if (playerIndex == PlayerIndex.One)
            {
                return ((currentGamepadState.IsButtonDown(Buttons.RightTrigger)) ||
                    currentKeyboardState.IsKeyDown(FireMachineGunKey));
            }
            else
            {
                return ((currentGamepadState.IsButtonDown(Buttons.RightTrigger)));
            }
        }


		/// <summary>
        /// Check whether to fire special weapon. Triggers on button down
		/// </summary>
        public static bool SpecialWeapon(PlayerIndex playerIndex, GamePadState currentGamepadState, GamePadState preGamepadState, KeyboardState currentKeyboardState, KeyboardState preKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {
                // Each device is edge-checked on its own, so a fresh trigger press or a fresh key
                // press is enough, even if the other device is already held.
                return ((currentGamepadState.IsButtonDown(Buttons.LeftTrigger)) &&
                    preGamepadState.IsButtonUp(Buttons.LeftTrigger)) ||
                    (currentKeyboardState.IsKeyDown(SpecialWeaponKey) &&
                    preKeyboardState.IsKeyUp(SpecialWeaponKey));
            }
            else
            {
                return ((currentGamepadState.IsButtonDown(Buttons.LeftTrigger)) &&
                    preGamepadState.IsButtonUp(Buttons.LeftTrigger));
            }
        }


		/// <summary>
        /// Check whether the special weapon is still being pressed
		/// </summary>
        public static bool SpecialWeaponIsStillPressed(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {
                // True while either the trigger or the key is down, unlike SpecialWeapon, which is
                // true only on the frame of the press.
                return ((currentGamepadState.IsButtonDown(Buttons.LeftTrigger)) ||
                    currentKeyboardState.IsKeyDown(SpecialWeaponKey));
            }
            else
            {
                return ((currentGamepadState.IsButtonDown(Buttons.LeftTrigger)));
            }
        }


		/// <summary>
        /// Checks whether the special weapon key has been released or not
		/// </summary>
        public static bool SpecialWeaponEndTrigger(PlayerIndex playerIndex, GamePadState currentGamepadState, GamePadState preGamepadState, KeyboardState currentKeyboardState, KeyboardState preKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {
                // Release edge: true on the frame the trigger or key goes from down to up. Because
                // the devices are checked separately, releasing the key while still holding the
                // trigger still returns true.
                return ((currentGamepadState.IsButtonUp(Buttons.LeftTrigger)) &&
                    preGamepadState.IsButtonDown(Buttons.LeftTrigger)) ||
                    (currentKeyboardState.IsKeyUp(SpecialWeaponKey) &&
                    preKeyboardState.IsKeyDown(SpecialWeaponKey));
            }
            else
            {
                return ((currentGamepadState.IsButtonUp(Buttons.LeftTrigger)) &&
                    preGamepadState.IsButtonDown(Buttons.LeftTrigger));
            }
        }


		/// <summary>
        /// Checks whether to switch to weapon on right
		/// </summary>
        public static bool WeaponSwitchRight(PlayerIndex playerIndex, GamePadState currentGamepadState, GamePadState preGamepadState, KeyboardState currentKeyboardState, KeyboardState preKeyboardState)
        {
            // Press edge on the right bumper or the X key, so holding it switches only once.
            if (playerIndex == PlayerIndex.One)
            {
                return ((currentGamepadState.IsButtonDown(Buttons.RightShoulder)) &&
                    preGamepadState.IsButtonUp(Buttons.RightShoulder)) ||
                    (currentKeyboardState.IsKeyDown(WeaponSwitchRightKey) &&
                    preKeyboardState.IsKeyUp(WeaponSwitchRightKey));
            }
            else
            {
                return ((currentGamepadState.IsButtonDown(Buttons.RightShoulder)) &&
                    preGamepadState.IsButtonUp(Buttons.RightShoulder));
            }
        }


		/// <summary>
        /// Check whether to switch to weapon on left
		/// </summary>
        public static bool WeaponSwitchLeft(PlayerIndex playerIndex, GamePadState currentGamepadState, GamePadState preGamepadState, KeyboardState currentKeyboardState, KeyboardState preKeyboardState)
        {
            // Left counterpart, using the left bumper or the Z key, also one switch per press.
            if (playerIndex == PlayerIndex.One)
            {
                return ((currentGamepadState.IsButtonDown(Buttons.LeftShoulder)) &&
                    preGamepadState.IsButtonUp(Buttons.LeftShoulder)) ||
                    (currentKeyboardState.IsKeyDown(WeaponSwitchLeftKey) &&
                    preKeyboardState.IsKeyUp(WeaponSwitchLeftKey));
            }
            else
            {
                return ((currentGamepadState.IsButtonDown(Buttons.LeftShoulder)) &&
                    preGamepadState.IsButtonUp(Buttons.LeftShoulder));
            }
        }


		/// <summary>
        /// Check whether the weapon switch is in the up position
		/// </summary>
        public static bool WeaponSwitcherIsUp(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {
                // True only when all four inputs, both bumpers and both switch keys, are up; any
                // one of them held makes it false.
                return (currentGamepadState.IsButtonUp(Buttons.LeftShoulder) &&
                 currentGamepadState.IsButtonUp(Buttons.RightShoulder) && currentKeyboardState.IsKeyUp(WeaponSwitchLeftKey)
                 && currentKeyboardState.IsKeyUp(WeaponSwitchRightKey));
            }
            else
            {
                return (currentGamepadState.IsButtonUp(Buttons.LeftShoulder) &&
                 currentGamepadState.IsButtonUp(Buttons.RightShoulder));
            }
        }


		/// <summary>
        /// Checks whether to merge duo 
		/// </summary>
        public static bool DuoMergeRequest(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {
                // X button, or the A key for player one; held input keeps this true on every
                // frame.
                return currentGamepadState.IsButtonDown(Buttons.X) ||
                    currentKeyboardState.IsKeyDown(DuoMergeRequestKey);
            }
            else
            {
                return currentGamepadState.IsButtonDown(Buttons.X);
            }
        }


		/// <summary>
        /// Checks whether to merge with peoples
		/// </summary>
        public static bool QuadMergeRequest(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {
                // Y button, or the S key for player one; this is also a level check.
                return currentGamepadState.IsButtonDown(Buttons.Y) ||
                    currentKeyboardState.IsKeyDown(QuadMergeRequestKey);
            }
            else
            {
                return currentGamepadState.IsButtonDown(Buttons.Y);
            }
        }


		/// <summary>
        /// Check if the player wants to rotate the aircraft
		/// </summary>
        public static bool IsRotating(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            // As in the other checks, only player one reads the keyboard (Q and W).
            if (playerIndex == PlayerIndex.One && currentKeyboardState.IsKeyDown(NanoControls.RotateRightKey))
            {
                // Keyboard rotation counts only for player one; other players are checked only on
                // the right stick.
                return true;
            }
            else if (playerIndex == PlayerIndex.One && currentKeyboardState.IsKeyDown(NanoControls.RotateLeftKey))
            {
                return true;
            }
            else if (currentGamepadState.ThumbSticks.Right.X != 0)
            {
                // Any nonzero right-stick X counts as rotating, however small.
                return true;
            }
            // Reached when no rotation key is held and the right stick's X is zero.
            return false;
        }


		/// <summary>
        /// Can be either -1 or 1, used to adjust the angular velocity
		/// </summary>
        public static float Rotation(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {	// Keyboard and Xbox controller controls (Used by only by Player 1)
                if (currentKeyboardState.IsKeyDown(RotateRightKey))
                {
                    // Keys give full strength ±1 and win over the stick. With no key held, the
                    // stick's X passes through as an analog value, so the result can lie between
                    // -1 and 1.
                    return 1;
                }
                else if (currentKeyboardState.IsKeyDown(RotateLeftKey))
                {
                    return -1;
                }
                return currentGamepadState.ThumbSticks.Right.X;
            }
            else
            {
                // Other players always use the right stick's X.
                return currentGamepadState.ThumbSticks.Right.X;
            }
        }


		/// <summary>
        /// Check if hide button is pressed on the player's aircraft
		/// </summary>
        public static bool Hide(PlayerIndex playerIndex, GamePadState currentGamepadState, GamePadState preGamepadState, KeyboardState currentKeyboardState, KeyboardState preKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {
                // Press edge on the A button or the left Control key, so a held button triggers
                // hiding only once.
                return ((currentGamepadState.IsButtonDown(Buttons.A)) &&
                    preGamepadState.IsButtonUp(Buttons.A)) ||
                   (currentKeyboardState.IsKeyDown(HideKey) &&
                   preKeyboardState.IsKeyUp(HideKey));
            }
            else
            {
                return ((currentGamepadState.IsButtonDown(Buttons.A)) &&
                    preGamepadState.IsButtonUp(Buttons.A));
            }
        }

        /// <summary>
        /// Level counterpart of Hide: true on every frame the A button, or the hide key for player
        /// one, is down.
        /// </summary>
        public static bool HideIsStillPressed(PlayerIndex playerIndex, GamePadState currentGamepadState, KeyboardState currentKeyboardState)
        {
            if (playerIndex == PlayerIndex.One)
            {	// Keyboard and Xbox controller controls (Used by only by Player 1)
                return (currentGamepadState.IsButtonDown(Buttons.A) ||
                    currentKeyboardState.IsKeyDown(HideKey));
            }
            else
            {
                return currentGamepadState.IsButtonDown(Buttons.A);
            }
        }

	}
}
