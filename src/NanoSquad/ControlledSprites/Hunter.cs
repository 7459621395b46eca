/*
 * A player-flown aircraft whose level, EXP and score are restored from GameData when it is
 * created, except in the tutorial. Each Update builds the weapons on its first call and reads the
 * gamepad and keyboard. It then moves the aircraft unless merged, handles merge requests with a
 * pulsing glow, fires and switches weapons, regenerates nano points while idle, and updates the
 * HUD. The previous input states are saved last so the next frame can detect new presses.
 * LoadShotsOnce adds weapons by level threshold, and LevelUp adds the same weapons when the level
 * reaches 3 or 5.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Storage;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.GameScreens;

#endregion


namespace NanoSquad.ControlledSprites
{
    /// <summary>
    /// Hunter is a playable aircraft.
    /// The base class is PlayerAircraft, which is operated by the player. 
    /// Hunter is not controlled by the AI.
    /// Constructor  : Instantiation of Hunter
    /// Update       : Updates the position of Hunter and other variables in Hunter
    /// PlayerWeapon : Used to handle the Shot classes of Hunter, in this case Hide and Claws
    /// LoadShotOnce : To generate the Shot classes to be used by Hunter
    /// LevelUp      : To call the IncreaseAttributesWhenLevelUp function and also to activate some weapons
    /// PlaySoundChat : To play SoundFX when an event occurs, or at least the first time an event occurs
    /// </summary>
    public class Hunter : PlayerAircraft
    {
        /// <summary>
        /// Fired every frame alongside the equipped weapon but never placed in shots, so it cannot
        /// be switched to.
        /// </summary>
        private Hide hide;

        public Hunter(PlayerIndex playerIndex, Texture2D loadedTexture, HUD hud) : base(loadedTexture)
        {
            this.playerIndex = playerIndex;
            this.hud = hud;

            MaxHealthPoints = HealthPoints = 16000;
            MaxNanoPoints = NanoPoints = 6000;

            rotateable = true;

            Attack = 700;
            Speed = 600f;

            position.Y = 500;

            Respawn();

            rotateable = false;

            // The tutorial level of 5 is at or above both thresholds LoadShotsOnce tests: 3 for
            // the rocket and 5 for the guided missile.
            if (GameData.stage == Stages.NanoSquadStages.Tutorial)
                SetLevel(5);
            else
            {
                SetLevel(GameData.HunterLevel);
                EXP = GameData.HunterEXP;
                IncreaseScore(GameData.HunterScore);
            }
            // Hit triangle with its tip 49 ahead, its base 49 behind, and a width of 50.
            Vector2[] relativeTriangle = { new Vector2(49, 0), new Vector2(-49, 25), new Vector2(-49, -25) };
            Vector2[] triangle = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            listOfRelativeTriangles.Add(relativeTriangle);
            listOfTriangles.Add(triangle);
        }

        public override void Respawn()
        {
            position.X = 100;
            position.Y = 500;
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Weapon creation waits for the first Update because it needs the sprite manager's
            // textures.
            if (!shotsLoaded)
                LoadShotsOnce(spriteManager);

            // Cleared every frame so that only a weapon firing in this frame can set it; the idle
            // counter below reads it.
            isFiring = false;

            gamePadState = GamePad.GetState(playerIndex);
            keyboardState = Keyboard.GetState();

            Vector2 movementAmount = NanoControls.Movement(playerIndex, gamePadState, keyboardState);
          
            // Screen Y grows downward, so the movement's Y is negated before being scaled by
            // Speed/100. At a Speed of 600, a movement of (1, 1) moves the aircraft 6 right and 6
            // up per frame.
            if(!merged)
                position += new Vector2(movementAmount.X, -1 * movementAmount.Y) * Speed / 100;
            
            base.Update(gameTime, spriteManager, soundManager);

            bool DuoRequest = NanoControls.DuoMergeRequest(playerIndex, gamePadState, keyboardState);
            bool QuadRequest = NanoControls.QuadMergeRequest(playerIndex, gamePadState, keyboardState);

            // If both requests are true, both flags are set, and because the quad branch runs
            // second, the glow is black.
            if (DuoRequest || QuadRequest)
            {
                if (DuoRequest == true)
                {
                    duoMergeRequested = true;
                    glowColor = Color.White * glowOpacity;
                }
                if (QuadRequest == true)
                {
                    quadMergeRequested = true;
                    glowColor = Color.Black * glowOpacity;
                }

                // Opacity climbs by 0.04 until it reaches 0.8, then falls until it reaches 0.04,
                // which makes the glow pulse. glowColor was computed before this change, so it
                // trails the opacity by one frame.
                if (glowIncrease == true)
                {
                    glowOpacity += 0.04f;
                    if (glowOpacity >= 0.8f)
                        glowIncrease = false;
                }
                else if (glowIncrease == false)
                {
                    glowOpacity -= 0.04f;
                    if (glowOpacity <= 0.04f)
                        glowIncrease = true;
                }

            }
            else
            {
                // With no request held, the flags clear and scale, opacity and pulse direction
                // reset, so the next request starts its glow from zero.
                duoMergeRequested = false;
                quadMergeRequested = false;

                scale = 1.0f;
                glowOpacity = 0.0f;
                glowIncrease = true;
            }

            PlayerWeapons(spriteManager, soundManager);

            // Adds 5% of MaxNanoPoints, which is 300 at the starting 6000, when counter is 0 or
            // 60. Because a firing frame resets counter to 1, this happens on the 60th unmerged
            // frame without firing, then every 60 frames.
            if (NanoPoints < MaxNanoPoints && counter % 60 == 0 && !merged)
                SetNP(NanoPoints + (int)(MaxNanoPoints * 0.05));

            hud.Update(gameTime, spriteManager, soundManager);

            if (rotateable)  
                Rotate(); 
            
            // counter counts idle frames from 1 and wraps to 0 on reaching 120, and any firing
            // frame sets it back to 1.
            if (isFiring == false)
                counter++;
            
            else
                counter = 1;

            if (counter == 120)
                counter = 0;

            // Saved last so that next frame's weapon-switch checks can compare the two states and
            // react once per press.
            previousGamePadState = gamePadState;
            previousKeyboardState = keyboardState;
        }

        public override void PlayerWeapons(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Both are called every frame with no input check here, so any gating on buttons or
            // nano points has to happen inside them.
            shots[equippedWeapon].Fire(spriteManager, soundManager);
            hide.FireA(spriteManager, soundManager);

            bool weaponSwitchRight = NanoControls.WeaponSwitchRight(playerIndex, gamePadState, previousGamePadState, keyboardState, previousKeyboardState);
            bool weaponSwitchLeft = NanoControls.WeaponSwitchLeft(playerIndex, gamePadState, previousGamePadState, keyboardState, previousKeyboardState);

            // Switching wraps in both directions. With three shots, right from index 2 gives 0,
            // and left from 0 gives -1 + 3 = 2; if both are reported, right wins.
            if (weaponSwitchRight)
            {
                equippedWeapon++;
                equippedWeapon %= shots.Count;
                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;   
            }
            else if(weaponSwitchLeft)
            {
                equippedWeapon--;

                if (equippedWeapon < 0)
                    equippedWeapon += shots.Count;

                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }


            fireMachineGun(spriteManager, soundManager, 20f);
        }

        public override void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            // Claws are always added first, so index 0, the weapon equipped at load, is the claws.
            Claws claw = new Claws(Attack, spriteManager.spriteTexture.T_Claws);
            claw.Owner = this;
            claw.HudAvatar = spriteManager.spriteTexture.T_ClawsAvatar;
            shots.Add(claw);

            if (Level >= 3)
            {
                AutoFollowMissile rocket = new AutoFollowMissile(Attack, spriteManager.spriteTexture.T_rocket);
                rocket.Owner = this;
                rocket.HudAvatar = spriteManager.spriteTexture.T_HUDRocket;
                shots.Add(rocket);
            }


            if (Level >= 5)
            {
                GuidedMissile guidedMissile = new GuidedMissile(Attack, spriteManager.spriteTexture.T_guidedMissile);
                guidedMissile.Owner = this;
                guidedMissile.HudAvatar = spriteManager.spriteTexture.T_guidedMissileAvatar;
                shots.Add(guidedMissile);
            }

            // Hide is kept apart from shots and fired separately in PlayerWeapons.
            hide = new Hide(Attack, spriteManager.spriteTexture.T_NullImage);
            hide.Owner = this;


            equippedWeapon = 0;
            hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;

            base.LoadShotsOnce(spriteManager);

        }
        public override Sprite Clone()
        {
            return null;
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Nothing is drawn once health reaches zero.
            if (HealthPoints > 0)
                base.Draw(spriteBatch, gameTime);
        }

        public override void IncreaseAttributesWhenLevelUp()
        {
            // Each level adds 70 Attack, 60 Speed, 5000 max HP and 2000 max NP. HP and NP are
            // refilled to the new maximums only while the aircraft is alive.
            Attack += 70;
            Speed += 60f;
            MaxHealthPoints += 5000;
            if(alive)
            SetHP(MaxHealthPoints);

            MaxNanoPoints += 2000;
            if(alive)
            SetNP(MaxNanoPoints);

            base.IncreaseAttributesWhenLevelUp();
        }

        public override void LevelUp(SpriteManager.SpriteManager spriteManager)
        {
            // At Level 10 or above, neither the base level-up nor the stat increase runs.
            if (Level < 10)
            {
                base.LevelUp(spriteManager);
                IncreaseAttributesWhenLevelUp();
            }

            // These checks run after the base call, so a weapon is added on the call that leaves
            // Level at exactly 3 or 5, and it is built with the Attack that was just raised.
            if (Level == 3)
            {
                AutoFollowMissile rocket = new AutoFollowMissile(Attack, spriteManager.spriteTexture.T_rocket);
                rocket.Owner = this;
                rocket.HudAvatar = spriteManager.spriteTexture.T_HUDRocket;
                shots.Add(rocket);
            }

            if (Level == 5)
            {
                GuidedMissile guidedMissile = new GuidedMissile(Attack, spriteManager.spriteTexture.T_guidedMissile);
                guidedMissile.Owner = this;
                guidedMissile.HudAvatar = spriteManager.spriteTexture.T_guidedMissileAvatar;
                shots.Add(guidedMissile);
            }



        }

        public override void PlaySoundChat(SoundManager.SoundManager soundManager, int which)
        {
            // When GameData.forXbox is set, only which = -1 plays anything, and it plays "pause"
            // instead of the win line.
            if (!GameData.forXbox)
            {
                if (which == -1)
                {
                    soundManager.PlaySound("Hunter-Win");
                }
                else
                {
                    // Lines other than the win line wait until ChatCounter reaches
                    // ChatRepeatLimit, and ChatCounter goes back to 0 after each such attempt.
                    if (ChatCounter >= ChatRepeatLimit)
                    {
                        Random random = new Random();
                        // Next(1, 4) picks 1, 2 or 3, and a nonzero which overrides it. A which
                        // outside 1 to 3, such as 4, plays nothing but still resets ChatCounter.
                        int chatNumber = random.Next(1, 4);

                        if (which != 0)
                            chatNumber = which;

                        if (chatNumber == 1)
                        {
                            soundManager.PlaySound("Hunter-01");
                        }
                        else if (chatNumber == 2)
                        {
                            soundManager.PlaySound("Hunter-02");
                        }
                        else if (chatNumber == 3)
                        {
                            soundManager.PlaySound("Hunter-03");
                        }
                        ChatCounter = 0;
                    }
                }

            }
            else
                if (which == -1)
                {
                    soundManager.PlaySound("pause");
                }
        }


    }
}
