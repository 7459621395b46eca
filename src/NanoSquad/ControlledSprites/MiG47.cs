/*
 * Gamepad-controlled player aircraft. Each update reads the left stick to move, the X button to
 * request a duo merge and the shoulder buttons to cycle through the weapons added by
 * LoadShotsOnce. It also fires the machine gun and regenerates nano points. The HUD passed in is
 * updated and drawn with the aircraft and shows the equipped weapon's avatar. Shoulder presses are
 * found by comparing against the previous pad state, which Update saves at its end.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using NanoSquad.SpriteManager;
using NanoSquad.GameScreens;

namespace NanoSquad.ControlledSprites
{
    public class MiG47 : PlayerAircraft
    {

        /// <summary>
        /// Starts with 2000 health, 1000 nano points, attack 1000 and scale 0.75 at Y 520, and
        /// rotateable ends up false. listOfRelativeTriangles gets one triangle with its tip at (50,
        /// 0) and base corners at (-50, 40) and (-50, -40). listOfTriangles gets a matching
        /// three-point entry that starts at zero.
        /// </summary>
        public MiG47(PlayerIndex playerIndex, Texture2D loadedTexture, HUD hud)
            : base(loadedTexture)
        {
            this.playerIndex = playerIndex;
            this.hud = hud;

            MaxHealthPoints = HealthPoints = 2000;
            MaxNanoPoints = NanoPoints = 1000;
            rotateable = true;
            scale = 0.75f;
            Attack = 1000;
            rotateable = false;
            position.Y = 520;
            Vector2 v1 = new Vector2(50, 0);
            Vector2 v2 = new Vector2(-50, 40);
            Vector2 v3 = new Vector2(-50, -40);
            Vector2[] tria = {v1, v2, v3};
            Vector2[] tria1 = { Vector2.Zero, Vector2.Zero, Vector2.Zero };

            listOfRelativeTriangles.Add(tria);
            listOfTriangles.Add(tria1);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, NanoSquad.SoundManager.SoundManager soundManager)
        {
            if (!shotsLoaded)
            {
                LoadShotsOnce(spriteManager);
            }
            isFiring = false;
            gamePadState = GamePad.GetState(playerIndex);
            // Moves up to 5 pixels per axis per update. The stick's Y is negated because pushing
            // the stick up gives a positive value while screen Y grows downward.
            position += new Vector2(gamePadState.ThumbSticks.Left.X, -1 * gamePadState.ThumbSticks.Left.Y) * 5f;
            base.Update(gameTime, spriteManager, soundManager);
            // Checked every update after base.Update: holding X requests a merge and enlarges the
            // aircraft to scale 1, and releasing it returns to 0.75.
            if (gamePadState.IsButtonDown(Buttons.X))
            {
                duoMergeRequested = true;
                scale = 1f;
            }
            else
            {
                duoMergeRequested = false;
                scale = 0.75f;
            }
            PlayerWeapons(spriteManager, soundManager);
            // The check uses the counter left from the previous update. After firing sets it to 1,
            // it climbs one per idle update, so 100 nano points are added at 60 and again at 0
            // after the wrap from 120, about once every 60 idle updates.
            if(NanoPoints < MaxNanoPoints)
                if(counter%60 == 0)
                    SetNP(NanoPoints + 100);
            hud.Update(gameTime, spriteManager, soundManager);
            if (rotateable)
            {
                Rotate();
            }
            if (isFiring)
            {
                counter = 1;
            }
            else
            {
                counter = counter + 1;
            }


            // Wrapping from 120 to 0 keeps the modulo-60 check matching every 60 updates.
            if (counter == 120)
            {
                counter = 0;
            }
            // Saved last so the next update can tell a fresh shoulder press from a held button.
            previousGamePadState = gamePadState;
        }

        /// <summary>
        /// Calls Fire on the equipped weapon first, so a switch made here takes effect from the
        /// next update. Weapons only change on the first update a shoulder button is down, then the
        /// machine gun is fired at speed 20.
        /// </summary>
        public override void PlayerWeapons(SpriteManager.SpriteManager spriteManager, NanoSquad.SoundManager.SoundManager soundManager)
        {
            shots[equippedWeapon].Fire(spriteManager, soundManager);

            if (gamePadState.IsButtonDown(Buttons.RightShoulder) && previousGamePadState.IsButtonUp(Buttons.RightShoulder))
            {
                // The right shoulder steps forward with modulo wrap: with three weapons, index 2 +
                // 1 becomes 0.
                equippedWeapon++;
                equippedWeapon = equippedWeapon % shots.Count;
                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }
            else if (gamePadState.IsButtonDown(Buttons.LeftShoulder) && previousGamePadState.IsButtonUp(Buttons.LeftShoulder))
            {
                equippedWeapon--;
                if (equippedWeapon < 0)
                {
                    // Adding shots.Count wraps below zero: with three weapons, 0 - 1 becomes 2.
                    equippedWeapon = equippedWeapon + shots.Count;
                }
                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }
            fireMachineGun(spriteManager, soundManager, 20f);
        }

        /// <summary>
        /// Adds the auto-follow missile, guided missile and bubble shield in that order. Each is
        /// owned by this aircraft and built with Attack as it stands now. It then equips index 0,
        /// shows its avatar on the HUD and calls the base version.
        /// </summary>
        public override void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            AutoFollowMissile autoFollowMissile = new AutoFollowMissile(Attack, spriteManager.spriteTexture.T_rocket);
            autoFollowMissile.Owner = this;
            autoFollowMissile.HudAvatar = spriteManager.spriteTexture.T_HUDRocket;
            shots.Add(autoFollowMissile);

            GuidedMissile guidedMissile = new GuidedMissile(Attack, spriteManager.spriteTexture.T_guidedMissile);
            guidedMissile.Owner = this;
            guidedMissile.HudAvatar = spriteManager.spriteTexture.T_guidedMissileAvatar;
            shots.Add(guidedMissile);

            BubbleShieldGenerator BubbleShield = new BubbleShieldGenerator(Attack, spriteManager.spriteTexture.T_bubbleShield);
            BubbleShield.Owner = this;
            BubbleShield.HudAvatar = spriteManager.spriteTexture.T_HUDBubbleShield;
            shots.Add(BubbleShield);

            equippedWeapon = 0;
            hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            base.LoadShotsOnce(spriteManager);
        }

        public override Sprite Clone()
        {
            throw new NotImplementedException();
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);
            // The HUD is drawn in the same batch right after the aircraft.
            hud.Draw(spriteBatch, gameTime);
        }
    }
}
