/*
 * Drives a player-controlled aircraft. Each Update reads pad and keyboard input, moves the ship,
 * pulses a glow while a merge is requested, fires and switches weapons, regenerates nano points
 * and updates the HUD. LoadShotsOnce builds the weapon list from the current level on an Update
 * that finds shots not yet loaded. LevelUp extends that list at levels 3 and 5, so laser, saber,
 * charging rifle is also the switching order. Levelling raises attack, speed and the health and
 * nano maxima. PlaySoundChat picks voice lines under a repeat limit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.GameScreens;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using NanoSquad.Stages;

namespace NanoSquad.ControlledSprites
{
    public class Attacker : PlayerAircraft
    {
        #region Constructors

        /// <summary>
        /// Tutorial runs force level 5, which makes LoadShotsOnce add all three weapons. Other
        /// stages carry level, experience and score over from GameData.
        /// </summary>
        public Attacker(PlayerIndex playerIndex, Texture2D loadedTexture, HUD hud)
            : base(loadedTexture)
        {
            this.playerIndex = playerIndex;
            this.hud = hud;
            MaxHealthPoints = HealthPoints = 6000;
            MaxNanoPoints = NanoPoints = 8000;
            Attack = 1000;
            position.Y = 200;
            Speed = 600;
            // Respawn places the ship at (100, 200), overriding the Y set just above.
            Respawn();

            machinegunFiringRate = 7;

            if (GameData.stage == NanoSquadStages.Tutorial)
                SetLevel(5);
            else {
                SetLevel(GameData.AttackerLevel);
                EXP = GameData.AttackerEXP;
                IncreaseScore(GameData.AttackerScore); }
            // Collision triangle in ship-relative coordinates: the tip is 49 pixels ahead, and the
            // base is 49 behind and 50 wide. The zero array added beside it holds one slot per
            // vertex.
            Vector2[] rv = { new Vector2(49, 0), new Vector2(-49, 25), new Vector2(-49, -25) };
            Vector2[] v = { Vector2.Zero,Vector2.Zero,Vector2.Zero};

            listOfRelativeTriangles.Add(rv);
            listOfTriangles.Add(v);

        }

        #endregion

        #region Methods

        #region Update
        public override void Respawn()
        {
            position.X = 100;
            position.Y = 200;
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager,
                                    SoundManager.SoundManager soundManager) {
            #region LoadingType1
            if (!shotsLoaded) LoadShotsOnce(spriteManager);

            #endregion
            isFiring = false;
            gamePadState = GamePad.GetState(playerIndex);
            keyboardState = Keyboard.GetState();
            // Stick Y is positive upward while screen Y grows downward, hence the negation. At
            // full deflection a Speed of 600 moves 6 pixels per frame. A merged ship does not move
            // itself.
            Vector2 directionalForce = NanoControls.Movement(playerIndex, gamePadState, keyboardState);
            if (!merged)
                position += new Vector2(directionalForce.X, -1 * directionalForce.Y) * Speed / 100;
            base.Update(gameTime, spriteManager, soundManager);

            bool duoMergeRequest = NanoControls.DuoMergeRequest(playerIndex, gamePadState, keyboardState);
            bool quadMergeRequest = NanoControls.QuadMergeRequest(playerIndex, gamePadState, keyboardState);
            // While a merge button is held the ship glows: white for duo, black for quad. Quad
            // wins if both are held, because it is set second. The opacity pulses by 0.04 per
            // frame between about 0.04 and 0.8, and the colour is built from the previous frame's
            // opacity.
            if (duoMergeRequest || quadMergeRequest)
            {
                if (duoMergeRequest)
                {
                    duoMergeRequested = true;
                    glowColor = new Color(255, 255, 255) * glowOpacity;
                }
                if (quadMergeRequest)
                {
                    quadMergeRequested = true;
                    glowColor = new Color(0, 0, 0) * glowOpacity;
                }
                if (glowIncrease)
                {
                    glowOpacity += 0.04f;
                    if (glowOpacity >= 0.8f)
                        glowIncrease = false;
                }
                else if (!glowIncrease)
                {
                    glowOpacity -= 0.04f;
                    if (glowOpacity <= 0.04f)
                        glowIncrease = true;
                }
            }
            else
            {
                // With no merge button held, both requests are cleared. Scale, glow opacity and
                // pulse direction are reset, so the next request starts from no glow.
                duoMergeRequested = false;
                quadMergeRequested = false;
                scale = 1f;
                glowOpacity = 0f;
                glowIncrease = true;
            }
            
            PlayerWeapons(spriteManager, soundManager);

            #region
            // Restores 5% of the maximum, which is 400 of the starting 8000, whenever counter is a
            // multiple of 60 while unmerged and below the maximum. Firing resets counter to 1
            // below, so refills resume only after about 60 frames without firing.
            if (NanoPoints < MaxNanoPoints && counter % 60 == 0 && !merged)
                SetNP(NanoPoints + (int)(MaxNanoPoints * 0.05));
            #endregion
            hud.Update(gameTime, spriteManager, soundManager);
            if (rotateable)
                Rotate();
            // Counter wraps from 120 back to 0, so an idle ship sees counter values 60 and 0 and
            // refills every 60 frames.
            if (!isFiring)
                counter++;
            else
                counter = 1;
            if (counter == 120)
                counter = 0;
            // The weapon-switch checks compare current and previous input states, so the previous
            // states are saved only after PlayerWeapons has read them.
            previousGamePadState = gamePadState;
            previousKeyboardState = keyboardState;
        }
        #endregion

        #region PlayerWeapons

        public override void PlayerWeapons(SpriteManager.SpriteManager spriteManager,
                                           SoundManager.SoundManager soundManager) {
            shots[equippedWeapon].Fire(spriteManager, soundManager);
            bool weaponSwitchRequested = NanoControls.WeaponSwitchRight(playerIndex, gamePadState,
                                                                        previousGamePadState, keyboardState,
                                                                        previousKeyboardState);
            bool weaponSwitchLeftRequested = NanoControls.WeaponSwitchLeft(playerIndex, gamePadState,
                                                                           previousGamePadState, keyboardState,
                                                                           previousKeyboardState);
            // A right switch takes priority over a left one. With three weapons, switching right
            // from index 2 wraps to 0 by the modulo, and switching left from 0 goes to -1 and is
            // lifted to 2. The HUD icon follows every switch.
            if (weaponSwitchRequested)
            {
                equippedWeapon++;
                equippedWeapon %= shots.Count;
                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }
            else if (weaponSwitchLeftRequested)
            {
                equippedWeapon--;
                if (equippedWeapon < 0)
                    equippedWeapon += shots.Count;
                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }
            #region default weapon

            // The machine gun is handled every frame, alongside whichever weapon is equipped.
            fireMachineGun(spriteManager, soundManager, 20);
            #endregion
        }

        #endregion

        #region LoadShotsOnce

        /// <summary>
        /// Weapons are added in unlock order, which is also the switching order. The level checks
        /// here cover a ship that already starts at level 3 or higher; LevelUp adds the same
        /// weapons for levels reached later.
        /// </summary>
        public override void LoadShotsOnce(SpriteManager.SpriteManager spriteManager) {
            #region lvl 1 weapon level0Weapons
            var laser = new Laser(Attack, spriteManager.spriteTexture.T_laser);
            laser.Owner = this;
            laser.HudAvatar = spriteManager.spriteTexture.T_HUDLaser;
            shots.Add(laser);
            #endregion

            #region lvl 3 weapons

            if (Level >= 3)
            {
                var saber = new Saber(Attack, spriteManager.spriteTexture.T_laser);
                saber.Owner = this;
                saber.HudAvatar = spriteManager.spriteTexture.T_SaberAvatar;
                shots.Add(saber);
            }

            #endregion
            #region lvl 5 weapons
            if (Level >= 5)
            {
                var chargingRifle = new ChargingRifle(Attack, spriteManager.spriteTexture.T_cannonball);
                chargingRifle.Owner = this;
                chargingRifle.HudAvatar = spriteManager.spriteTexture.T_HUDChargingRifle;
                shots.Add(chargingRifle);

            }
            #endregion

            // Starts on the laser at index 0 and shows its icon on the HUD.
            equippedWeapon = 0;
          
            hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            base.LoadShotsOnce(spriteManager);
        }

        #endregion

        #region Draw

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            if (HealthPoints > 0)
                base.Draw(spriteBatch, gameTime);
        }

        #endregion

        #region Attacker Specific methods

        /// <summary>
        /// Each level adds 100 attack, 60 speed, 5000 maximum health and 2000 maximum nano points.
        /// Health and nano points are refilled to the new maxima only if the ship is alive.
        /// </summary>
        public override void IncreaseAttributesWhenLevelUp()
        {
            Attack += 100;
            Speed += 60;
            MaxHealthPoints += 5000;
            if (alive)
                SetHP(MaxHealthPoints);
            MaxNanoPoints += 2000;
            if (alive)
                SetNP(MaxNanoPoints);
            base.IncreaseAttributesWhenLevelUp();
        }

        public override void LevelUp(SpriteManager.SpriteManager spriteManager)
        {
            // Level 10 is the cap: at 10, neither base levelling nor the stat increase runs.
            if (Level < 10)
            {
                base.LevelUp(spriteManager);
                IncreaseAttributesWhenLevelUp();
            }

            // These checks run after the level change, so the saber is added on the call that
            // leaves Level at 3 and the rifle on the one that leaves it at 5. Each new weapon is
            // built with the Attack value of that moment.
            if (Level == 3)
            {
                var saber = new Saber(Attack, spriteManager.spriteTexture.T_laser);
                saber.Owner = this;
                saber.HudAvatar = spriteManager.spriteTexture.T_SaberAvatar;
                shots.Add(saber);
            }
            if (Level == 5)
            {
                var chargingRifle = new ChargingRifle(Attack, spriteManager.spriteTexture.T_cannonball);
                chargingRifle.Owner = this;
                chargingRifle.HudAvatar = spriteManager.spriteTexture.T_HUDChargingRifle;
                shots.Add(chargingRifle);


                
            }
            
        }

        public override void PlaySoundChat(SoundManager.SoundManager soundManager, int which) {
            if (!GameData.forXbox)
            {
                if (which == -1)
                    soundManager.PlaySound("Attacker-Win");
                else
                {
                    if (ChatCounter >= ChatRepeatLimit)
                    {
                        var rand = new System.Random().Next(1, 4);
                        if (which != 0)
                            rand = which;
                        switch (rand)
                        {
                            case 1:
                                soundManager.PlaySound("Attacker-01");
                                break;
                            case 2:
                                soundManager.PlaySound("Attacker-02");
                                break;
                            case 3:
                                soundManager.PlaySound("Attacker-03");
                                break;
                        }
                        ChatCounter = 0;
                    }
                }
            }
            else
            {
                if (which == -1)
                    soundManager.PlaySound("pause");
            }
        }

        #endregion

        #endregion
    }
}
