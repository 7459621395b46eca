/*
 * A player aircraft with fixed starting stats that gains attack, speed, health and nano points on
 * each level up. On top of the carpet bomb, it unlocks a dash attack at level 3 and a MOAB at
 * level 5. Each Update reads the player's gamepad and keyboard and moves the craft unless it is
 * merged. It shows a pulsing glow while a fusion button is held, fires and switches weapons, and
 * regenerates nano points on a timer that firing restarts. Voice lines are picked at random and
 * limited by a repeat counter.
 */
namespace NanoSquad.ControlledSprites
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using NanoSquad;
    using NanoSquad.AutomatedSprites;
    using NanoSquad.GameScreens;
    using NanoSquad.SoundManager;
    using NanoSquad.SpriteManager;
    using System;

    public class Speed : PlayerAircraft
    {
        public Speed(PlayerIndex playerIndex, Texture2D loadedTexture, HUD hud)
            : base(loadedTexture)
        {
            this.playerIndex = playerIndex;
            this.hud = hud;

            // Starting stats before any levels are applied: 12000 health, 5000 nano points and 500
            // attack, with speed 1000 set after Respawn.
            this.MaxHealthPoints = this.HealthPoints = 12000;
            this.MaxNanoPoints = this.NanoPoints = 5000;

            this.rotateable = true;

            this.Attack = 500;
            this.position.Y = 400;

            this.Respawn();
            this.Speed = 1000;

            // The tutorial always starts at level 5, which unlocks all three weapons; otherwise
            // level, experience and score come from the saved GameData.
            if (GameData.stage == Stages.NanoSquadStages.Tutorial)
                this.SetLevel(5);
            else
            {
                this.SetLevel(GameData.SpeedLevel);
                this.EXP = GameData.SpeedEXP;
                this.IncreaseScore(GameData.SpeedScore);
            }

            Vector2[] relativeTriangle, triangle;
            // A collision triangle 98 units long and 50 wide at the back, pointing along local X.
            relativeTriangle = new Vector2[3] { new Vector2(49, 0), new Vector2(-49, 25), new Vector2(-49, -25) };
            triangle = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            this.listOfRelativeTriangles.Add(relativeTriangle);
            this.listOfTriangles.Add(triangle);
        }

        #region Methods

        public override void Respawn()
        {
            this.position.X = 100;
            this.position.Y = 400;
        }

        public override void Update(GameTime gameTime, SpriteManager spriteManager, SoundManager soundManager)
        {
            if (!shotsLoaded)
                LoadShotsOnce(spriteManager);

            // Cleared at the start of each update, and read by the counter logic after the weapons
            // have run.
            this.isFiring = false;

            gamePadState = GamePad.GetState(playerIndex);
            // The keyboard is read without a player index, while the gamepad is read for this
            // player only.
            keyboardState = Keyboard.GetState();

            //Movement Update
            Vector2 direction = NanoControls.Movement(playerIndex, gamePadState, keyboardState);
            // While merged, the combined craft sets this position, so the craft's own movement is
            // skipped.
            if (!merged)
            {
                this.position += new Vector2(direction.X, -1 * direction.Y) * this.Speed / 100;
            }

            base.Update(gameTime, spriteManager, soundManager);

            #region Fusion
            // Quad is handled after duo, so holding both sets both flags and leaves a black glow.
            bool mergeRequested = NanoControls.DuoMergeRequest(playerIndex, gamePadState, keyboardState);
            bool quadRequested = NanoControls.QuadMergeRequest(playerIndex, gamePadState, keyboardState);
            if (mergeRequested || quadRequested)
            {
                if (mergeRequested == true)
                {
                    duoMergeRequested = true;
                    // The colour uses the opacity from before this update's step.
                    glowColor = Color.White * glowOpacity;
                }
                if (quadRequested == true)
                {
                    quadMergeRequested = true;
                    glowColor = Color.Black * glowOpacity;
                }
                // Opacity rises by 0.04 up to about 0.8, then falls to about 0.04, looping for as
                // long as the button is held.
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
                // Releasing both buttons clears the requests and resets the glow, so the next hold
                // starts rising from zero.
                duoMergeRequested = quadMergeRequested = false;
                scale = 1.0f;
                glowOpacity = 0.0f;
                glowIncrease = true;
            }
            #endregion
            //Weapon Update
            this.PlayerWeapons(spriteManager, soundManager);

            //NanoPoints Update
            if (NanoPoints < MaxNanoPoints && counter % 60 == 0 && !merged)
                this.SetNP(NanoPoints + (int)(MaxNanoPoints * 0.05));


            hud.Update(gameTime, spriteManager, soundManager);

            if (this.rotateable == true)
            {
                this.Rotate();
            }

            //counter will be set to 1 if the aircraft fired otherwise _
            //it keeps increasing
            if (!this.isFiring)
                counter += 1;
            else
                counter = 1;

            // counter runs from 0 to 119: each non-firing update adds 1, and firing sets it to 1.
            // Nano points regenerate 5% of max (250 of 5000) when counter is 0 or 60 and the craft
            // is unmerged, so each shot restarts a wait of about 60 updates.
            if (counter == 120)
                counter = 0;

            //Update GamePadButtons
            previousGamePadState = gamePadState;
            // Stored last, so that next update's weapon-switch checks compare against this
            // update's input.
            previousKeyboardState = keyboardState;
        }

        public override void PlayerWeapons(SpriteManager spriteManager, SoundManager soundManager)
        {
            // The equipped weapon's Fire is called every update before any switch, so a switch
            // takes effect from the next update.
            shots[equippedWeapon].Fire(spriteManager, soundManager);

            bool switchRequestRight = NanoControls.WeaponSwitchRight(playerIndex, gamePadState, previousGamePadState, keyboardState, previousKeyboardState);
            bool switchRequestLeft = NanoControls.WeaponSwitchLeft(playerIndex, gamePadState, previousGamePadState, keyboardState, previousKeyboardState);

            if (switchRequestRight)
            {
                // Switching right wraps forward: with three weapons, index 2 becomes 0.
                equippedWeapon = ++equippedWeapon % shots.Count;
                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }
            else if (switchRequestLeft)
            {

                // Switching left wraps back: index 0 becomes -1, then 2 with three weapons.
                equippedWeapon--;
                if (equippedWeapon < 0)
                    equippedWeapon += shots.Count;

                hud.EquipedWeapon = shots[equippedWeapon].HudAvatar;
            }
            this.fireMachineGun(spriteManager, soundManager, 20);
        }

        /// <summary>
        /// Creates the weapons for the current level from the aircraft's attack power and textures.
        /// </summary>

        public override void LoadShotsOnce(SpriteManager spriteManager)
        {
            // The carpet bomb is always index 0 and is equipped at load; the dash and MOAB are
            // added only if the level at load time is at least 3 or 5.
            CarpetBomb cb = new CarpetBomb(this.Attack, spriteManager.spriteTexture.T_MOAB);
            cb.Owner = this;
            cb.HudAvatar = spriteManager.spriteTexture.T_CarpetAvatar;
            this.shots.Add(cb);
            if (Level >= 3)
            {
                DashAttack da = new DashAttack(this.Attack, spriteManager.spriteTexture.T_Dash);
                da.Owner = this;
                da.HudAvatar = spriteManager.spriteTexture.T_DashAvatar;
                this.shots.Add(da);
            }
            if(Level >=5)
            {
                MOAB moab = new MOAB(this.Attack, spriteManager.spriteTexture.T_MOAB);
                moab.Owner = this;
                moab.HudAvatar = spriteManager.spriteTexture.T_MOABAvatar;
                this.shots.Add(moab);
            }

            equippedWeapon = 0;
            hud.EquipedWeapon = this.shots[equippedWeapon].HudAvatar;
            base.LoadShotsOnce(spriteManager);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The craft is not drawn once its health reaches 0.
            if (this.HealthPoints > 0)
            {
                base.Draw(spriteBatch, gameTime);
            }
        }
        #endregion

        public override void IncreaseAttributesWhenLevelUp()
        {
            // Each level adds 50 attack, 100 speed, 5000 max health and 2000 max nano points,
            // refilling both pools only while the craft is alive.
            this.Attack += 50;
            this.Speed += 100;
            this.MaxHealthPoints += 5000;
            if (this.alive)
                SetHP(this.MaxHealthPoints);
            this.MaxNanoPoints += 2000;
            if(this.alive)
                SetNP(this.MaxNanoPoints);
            base.IncreaseAttributesWhenLevelUp();
        }
        public override void LevelUp(SpriteManager spriteManager)
        {
            // At level 10 or above, neither the base level-up nor the attribute gains run.
            if(this.Level<10)
            {
            base.LevelUp(spriteManager);
            IncreaseAttributesWhenLevelUp();
            }
            
            // Reads Level after the base call and adds the dash or the MOAB when Level is 3 or 5,
            // the same weapons LoadShotsOnce adds for a craft loaded at those levels.
            switch(Level)
            {
                case 3:
                    DashAttack da = new DashAttack(this.Attack, spriteManager.spriteTexture.T_Dash);
                    da.Owner = this;
                    da.HudAvatar = spriteManager.spriteTexture.T_DashAvatar;
                    this.shots.Add(da);
                    break;
                case 5:
                    MOAB moab = new MOAB(this.Attack, spriteManager.spriteTexture.T_MOAB);
                    moab.Owner = this;
                    moab.HudAvatar = spriteManager.spriteTexture.T_MOABAvatar;
                    this.shots.Add(moab);
                    break;
            }
        }
        public override void PlaySoundChat(SoundManager soundManager, int which)
        {
            // Outside Xbox builds, -1 plays the win line at once; any other request plays a line
            // only when ChatCounter has reached ChatRepeatLimit.
            if (!GameData.forXbox) {
                if (which == -1) {
                    soundManager.PlaySound("Speed-Win");
                    return;
                }
                if (this.ChatCounter >= ChatRepeatLimit) {
                    // Next(1, 3) returns 1 or 2. A nonzero which overrides that choice, and a
                    // value other than 1 or 2 plays nothing but still resets the counter.
                    int number = new Random().Next(1, 3);

                    if (which != 0)
                        number = which;
                    if (number == 1)
                        soundManager.PlaySound("Speed-01");
                    else if (number == 2)
                        soundManager.PlaySound("Speed-02");
                    this.ChatCounter = 0;
                }
            }
            else {
                // On Xbox only the -1 case plays a cue; other requests are ignored.
                if (which == -1) {
                    soundManager.PlaySound("pause");
                    return;
                }
            }
        }
    }
}
