/*
 * Defines the Defender, a player ship that starts with strong health and nano stats and carries
 * shield generators instead of extra guns, plus the shared twin machine gun. The constructor
 * either jumps to level 5 for the tutorial or restores level, EXP and score from GameData. Each
 * frame Update loads the weapons once, reads input, moves the ship, runs the shared base update,
 * pulses a merge glow while a merge button is held, fires weapons and regenerates nano points. The
 * shields unlocked at levels 3 and 5 are added either when weapons first load or when the level is
 * later reached.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.AutomatedSprites;
using NanoSquad.GameScreens;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using NanoSquad.Stages;
namespace NanoSquad.ControlledSprites
{
    public class Defender : PlayerAircraft
    {
        public Defender(PlayerIndex playerIndex, Texture2D loadedTexture, HUD hud)
            : base(loadedTexture)
        {

            // The HUD must be stored before SetLevel below, since SetLevel and the level-up
            // attribute code push values to it.
            this.playerIndex = playerIndex;
            this.hud = hud;

            // Maximum and current values start equal, so the ship begins at full health and nano
            // points.
            MaxHealthPoints = HealthPoints = 24000;
            MaxNanoPoints = NanoPoints = 4000;
            rotateable = true;
            Attack = 1000;
            Speed = 400;
            position.Y = 300;
            // Respawn only places the ship at (100, 300); rotateable is cleared right after, so
            // Update skips the Rotate call for this ship.
            Respawn();

            rotateable = false;

            if (GameData.stage == NanoSquadStages.Tutorial)
            {
                // The tutorial starts at level 5, so LoadShotsOnce later adds all three shields.
                // SetLevel(5) applies four attribute boosts, e.g. Attack 1000 to 1160 and
                // MaxHealthPoints 24000 to 44000.
                SetLevel(5);
            }
            else
            {
                // Restores the values that SetToGameData saved for the Defender, so progress
                // carries across stages.
                SetLevel(GameData.DefenderLevel);
                EXP = GameData.DefenderEXP;
                IncreaseScore(GameData.DefenderScore);
            }

            
            // Collision triangle relative to the ship: nose at 49 pixels ahead, base 49 pixels
            // behind and 50 pixels wide.
            listOfRelativeTriangles.Add(new[]
                                            {
                                                new Vector2(49, 0),
                                                new Vector2(-49, 25),
                                                new Vector2(-49, -25)
                                            });
            // One world-space slot per relative triangle, zeroed until filled.
            listOfTriangles.Add(new[] {Vector2.Zero, Vector2.Zero, Vector2.Zero});
        }

        public override void Respawn()
        {
            position.X = 100;
            position.Y = 300;
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            

            // Weapons need textures from the sprite manager, which only arrives through Update, so
            // they load on the first frame.
            if (!shotsLoaded)
            {
                LoadShotsOnce(spriteManager);
            }

            // Cleared each frame; anything that counts as firing during this frame sets it again,
            // which controls the nano regen counter below.
            isFiring = false;

            gamePadState = GamePad.GetState(playerIndex);
            keyboardState = Keyboard.GetState();
            Vector2 movement = NanoControls.Movement(playerIndex, gamePadState, keyboardState);

            if (!merged)
            {
                // Stick Y is negated because screen Y grows downward; Speed 400 gives up to 4
                // pixels per frame. A merged ship does not move on its own.
                position += new Vector2(movement.X, -1*movement.Y)*Speed/100;
            }

            // Runs after movement so the base update clamps the new position to the screen.
            base.Update(gameTime, spriteManager, soundManager);

            bool DuoMergeRequest = NanoControls.DuoMergeRequest(playerIndex, gamePadState, keyboardState);
            bool QuadMergeRequest = NanoControls.QuadMergeRequest(playerIndex, gamePadState, keyboardState);
            if (DuoMergeRequest || QuadMergeRequest)
            {
                // If both merge buttons are held, the quad branch runs second and its black glow
                // wins.
                if (DuoMergeRequest)
                {
                    duoMergeRequested = true;
                    // The color uses the previous frame's opacity, which is then stepped below.
                    glowColor = new Color(255, 255, 255)*glowOpacity;
                }
                if (QuadMergeRequest)
                {
                    quadMergeRequested = true;
                    glowColor = new Color(0, 0, 0)*glowOpacity;
                }

                // Opacity pulses by 0.04 per frame, rising to 0.8 and falling to about 0.04, while
                // a merge button is held.
                if (glowIncrease)
                {
                    glowOpacity += 0.04f;
                    if (glowOpacity >= 0.8f) { glowIncrease = false; }
                }
                else if (!glowIncrease)
                {
                    glowOpacity -= 0.04f;
                    if (glowOpacity <= 0.04f) { glowIncrease = true; }
                }
            }
            else
            {
                // Releasing the buttons clears both requests and resets the glow, so the next
                // press starts rising from 0.
                duoMergeRequested = false;
                quadMergeRequested = false;
                scale = 1;
                glowOpacity = 0;
                glowIncrease = true;
            }




            PlayerWeapons(spriteManager, soundManager);

            // Regains 5 percent of the maximum (200 of 4000) whenever the counter hits a multiple
            // of 60, i.e. at 60 and at 0 after the wrap, but not while merged.
            if (NanoPoints < MaxNanoPoints && counter%60 == 0 && !merged)
                SetNP(NanoPoints + (int)(MaxNanoPoints * 0.05));

            hud.Update(gameTime, spriteManager, soundManager);


            if (rotateable)
            {
                Rotate();
            }


            // Firing pins the counter at 1, so regen waits about 59 frames after the last firing
            // frame; otherwise it counts up to 120 and wraps to 0.
            if (!isFiring)
            {
                counter++;
            }
            else
            {
                counter = 1;
            }

            if (counter == 120)
            {
                counter = 0;
            }
            // Kept for edge detection, so weapon switching reacts to a press rather than to a held
            // button.
            previousGamePadState = gamePadState;
            previousKeyboardState = keyboardState;
        }

        public override void PlayerWeapons(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // The equipped shield gets Fire every frame; whether it actually fires is up to that
            // generator.
            shots[equippedWeapon].Fire(spriteManager, soundManager);

            bool WeaponSwitchRight = NanoControls.WeaponSwitchRight(playerIndex, gamePadState, previousGamePadState, keyboardState, previousKeyboardState);
            bool WeaponSwitchLeft = NanoControls.WeaponSwitchLeft(playerIndex, gamePadState, previousGamePadState, keyboardState, previousKeyboardState);

            if (WeaponSwitchRight)
            {
                // Wraps around the list: with 3 weapons, right from index 2 gives 0 and left from
                // 0 gives -1 + 3 = 2.
                equippedWeapon++;
                equippedWeapon %= shots.Count;
                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }
            else if (WeaponSwitchLeft)
            {
                equippedWeapon--;
                if (equippedWeapon < 0) { equippedWeapon += shots.Count; }
                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }

            // The twin machine gun is available regardless of the equipped shield, with shot speed
            // 20.
            fireMachineGun(spriteManager, soundManager, 20);
        }

        public override void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            // The metal shield is always index 0; bubble and repel shields follow only if the
            // level is already high enough.
            var tempMetal = new MetalShieldGenerator(Attack, spriteManager.spriteTexture.T_metalShield)
            {
                Owner = this,
                HudAvatar = spriteManager.spriteTexture.T_metalShieldAvatar
            };
            shots.Add(tempMetal);
            if (Level >= 3)
            {
                var tempBubble = new BubbleShieldGenerator(Attack, spriteManager.spriteTexture.T_bubbleShield)
                {
                    Owner = this,
                    HudAvatar = spriteManager.spriteTexture.T_HUDBubbleShield
                };
                shots.Add(tempBubble);
            }
            if (Level >= 5)
            {
                var tempRepel = new RepelShieldGenerator(Attack, spriteManager.spriteTexture.T_repelShield)
                {
                    Owner = this,
                    HudAvatar = spriteManager.spriteTexture.T_repelShieldAvatar
                };
                shots.Add(tempRepel);
            }


            equippedWeapon = 0;
            hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;

            // The base call sets shotsLoaded, so Update does not load weapons again, and it loads
            // the glow and flame textures.
            base.LoadShotsOnce(spriteManager);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            if (HealthPoints > 0)
            {
                base.Draw(spriteBatch, gameTime);
            }
        }

        public override void IncreaseAttributesWhenLevelUp()
        {
            Attack += 40;
            Speed += 40;
            MaxHealthPoints += 5000;
            // Health and nano are refilled to the new maximum only for a live ship.
            if (alive) { SetHP(MaxHealthPoints); }
            MaxNanoPoints += 2000;
            if (alive) { SetNP(MaxNanoPoints); }

            // The base doubles MaxEXP, so each level needs twice the EXP of the previous one.
            base.IncreaseAttributesWhenLevelUp();
        }

        public override void LevelUp(SpriteManager.SpriteManager spriteManager)
        {
            // Levels stop at 10; the shield checks below add a shield only on the step that
            // reaches exactly 3 or 5.
            if (Level < 10)
            {
                base.LevelUp(spriteManager);
                IncreaseAttributesWhenLevelUp();
            }
            if (Level == 3)
            {
                var temp = new BubbleShieldGenerator(Attack, spriteManager.spriteTexture.T_bubbleShield)
                {
                    Owner = this,
                    HudAvatar = spriteManager.spriteTexture.T_HUDBubbleShield
                };
                shots.Add(temp);
            }
            if (Level == 5)
            {
                var temp = new RepelShieldGenerator(Attack, spriteManager.spriteTexture.T_repelShield)
                {
                    Owner = this,
                    HudAvatar = spriteManager.spriteTexture.T_repelShieldAvatar
                };
                shots.Add(temp);
            }
        }

        public override void PlaySoundChat(SoundManager.SoundManager soundManager, int which)
        {
            if (!GameData.forXbox)
            {
                // -1 is the level-up call from the base Update and plays at once, ignoring the
                // repeat limit.
                if (which == -1)
                {
                    soundManager.PlaySound("Defender-Win");
                    return;
                }

                // Other lines wait until ChatCounter reaches ChatRepeatLimit (600 frames) and then
                // reset it.
                if (ChatCounter >= ChatRepeatLimit)
                {
                    var rnd = new Random();
                    // Random.Next excludes the upper bound, so this picks 1, 2 or 3; a nonzero
                    // which replaces the random pick.
                    int whichChat = rnd.Next(1, 4);

                    if (which != 0)
                        whichChat = which;

                    switch (whichChat)
                    {
                        case 1:
                            soundManager.PlaySound("Defender-01");
                            break;
                        case 2:
                            soundManager.PlaySound("Defender-02");
                            break;
                        case 3:
                            soundManager.PlaySound("Defender-03");
                            break;
                        default:
                            break;
                    }
                    ChatCounter = 0;
                }
            }
            else
            {
                // On Xbox only the level-up call makes a sound.
                if (which == -1)
                {
                    soundManager.PlaySound("pause");
                }
            }
        }

    }
}
