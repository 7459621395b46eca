using System;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;

namespace NanoSquad.ControlledSprites
{
    /// <summary>
    /// Hunter's hide, priced like the bubble shield: a press with at least 5 x NanoCost (100)
    /// points hides the owner for 100, and holding keeps it hidden for NanoCost (20) a frame.
    /// While hidden the owner fades out as the Shadow boss does and counts as dashed, so enemy
    /// shots and Fentelor grabs pass it by. Release, or fewer than 100 points, brings it back.
    /// </summary>
    public class Hide : Shots
    {
        /// <summary>
        /// Shadow's fade step, 5 of 255 per frame: about 51 frames from full to none.
        /// </summary>
        private const float FadeStep = 5f / 255f;
        private bool hidden;

        public Hide(int attack, Texture2D texture)
            : base(attack, texture)
        {
            NanoCost = 20;
        }

        /// <summary>
        /// Runs every frame. Hiding counts as firing, so nano points do not refill meanwhile.
        /// </summary>
        public void FireA(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            PlayerAircraft player = (PlayerAircraft)Owner;

            bool hidePressed = NanoControls.Hide(player.playerIndex, player.gamePadState, player.previousGamePadState,
                                                 player.keyboardState, player.previousKeyboardState);
            bool hideStillPressed = NanoControls.HideIsStillPressed(player.playerIndex, player.gamePadState, player.keyboardState);

            if (player.NanoPoints >= NanoCost * 5 && (hidePressed || (hidden && hideStillPressed)))
            {
                player.SetNP(player.NanoPoints - (hidden ? NanoCost : NanoCost * 5));
                player.isFiring = true;
                hidden = true;
            }
            else
            {
                hidden = false;
            }

            player.isDashed = hidden;

            // Fading back in leaves a just-spawned aircraft to the spawn blink.
            if (hidden)
                player.opacity = Math.Max(player.opacity - FadeStep, 0f);
            else if (player.opacity < 1f && !player.JustSpawned)
                player.opacity = Math.Min(player.opacity + FadeStep, 1f);
        }
    }
}
