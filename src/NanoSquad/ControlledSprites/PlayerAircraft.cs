/*
 * Supplies the shared base for all player ships: stats, level, EXP and score progression, HUD
 * syncing, screen clamping, spawn fade, engine flame and merge glow drawing, and a twin machine
 * gun. Subclasses implement PlayerWeapons and override LoadShotsOnce, calling the base version so
 * that shotsLoaded is set and the flame and glow textures exist before Draw uses them. Update
 * posts timed tutorial hints, plays the level-up voice line, keeps the ship on screen and switches
 * off controller vibration that SetHP started. SetToGameData writes level, score and EXP into
 * static GameData, from which subclass constructors such as the Defender's restore them in the
 * next stage.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using NanoSquad.AutomatedSprites;
using NanoSquad.GameScreens;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using NanoSquad.Stages;
namespace NanoSquad.ControlledSprites
{
    public abstract class PlayerAircraft : Sprite
    {
        /// <summary>
        /// Starts at 1; LevelUp and SetLevel raise it and mirror it to the HUD.
        /// </summary>
        public int Level;
        public int HealthPoints;
        public int MaxHealthPoints;
        public int NanoPoints;
        public int MaxNanoPoints;
        public int Attack;
        public float Speed;
        public int EXP;
        public int MaxEXP;
        public int Defense;
        public int equippedWeapon;
        public int countVibration;
        public HUD hud;
        /// <summary>
        /// Frames since the machine-gun button went down; a shot leaves whenever it is a multiple
        /// of the firing rate.
        /// </summary>
        public int machinegunCounter;

        /// <summary>
        /// Score multiplier stepped by IncreaseScoreLevel through 1, 2, 4, 8 and 10, and reset to 1
        /// by decreaseScore. It also raises machine-gun fire rate and, for some ships, shot size.
        /// </summary>
        public int ScoreLevel;
        
        public bool isFiring;
        public bool shotsLoaded;
        public bool duoMergeRequested;
        public bool quadMergeRequested;
        /// <summary>
        /// While true, the ship is neither drawn nor moved on its own.
        /// </summary>
        public bool merged;
                
        public List<Shots> shots;
        /// <summary>
        /// Ships this one is merged with.
        /// </summary>
        public List<PlayerAircraft> mergedWith;
        
        public int ScoreMultiplier;
        public float ComboCounter;

        private Texture2D glowTexture;
        public Color glowColor;
        public float glowOpacity;
        public bool glowIncrease;

        private Texture2D flameTexture;
        /// <summary>
        /// Alpha of the engine flame, pulsing in steps of 10 within the byte range.
        /// </summary>
        private byte flameOpacity;
        private bool flameIncrease;

        public int machinegunFiringRate;
        public int machinegunStandardFiringRate;

        /// <summary>
        /// Frames since the last hint or level-up; hints appear when it reaches 600, so the first
        /// comes 400 frames after creation.
        /// </summary>
        public int levelUpCounter = 200;
        /// <summary>
        /// Frames since the last voice line; subclasses compare it with ChatRepeatLimit.
        /// </summary>
        public int ChatCounter;
        public int ChatRepeatLimit;
        public bool LeveledUp;
        /// <summary>
        /// At level 1, alternates between the two hints shown each time.
        /// </summary>
        public bool levelupSwitcher = true;
        public int NumberOfKills;
        public int NumberOfDeaths;

        public bool JustSpawned; //Just spawned / respawned into the level.
        public int SpawnCounter; //Counter to keep track of spawning time.

        /// <summary>
        /// Voice lines a weapon can ask for by name; the value is the line PlaySoundChat plays.
        /// </summary>
        public enum SoundEffects { OmranSmart = 1 }

        public abstract void PlayerWeapons(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager);

        public PlayerAircraft(Texture2D texture)
            : base(texture)
        {
            NumberOfDeaths = NumberOfKills = 0;
            JustSpawned = false;

            Level = 1;

            HealthPoints = 0;
            NanoPoints = 0;
            Attack = 0;
            EXP = 0;
            Defense = 0;

            // -1 means no weapon is equipped until LoadShotsOnce picks index 0.
            equippedWeapon = -1;

            shots = new List<Shots>();
            mergedWith = new List<PlayerAircraft>();

            merged = false;

            countVibration = 0;

            // EXP needed for the next level, scaled by difficulty, e.g. 10000 × 2 = 20000; it
            // doubles on every level-up.
            MaxEXP = 10000*GameData.Difficulity;
            machinegunCounter = counter = 0;
            shotsLoaded = isFiring = duoMergeRequested = quadMergeRequested = false;
            ScoreMultiplier = ScoreLevel = 1;
            ComboCounter = 0;

            glowOpacity = 1; //Opacity of Glow Texture
            glowColor = new Color(255, 255, 255)*glowOpacity;
            glowIncrease = false;

            flameOpacity = 255;
            flameIncrease = false;

            // A shot every 15 frames at multiplier 1; fireMachineGun lowers this for higher
            // multipliers.
            machinegunFiringRate = machinegunStandardFiringRate = 15; //for level one score Speed

            ChatCounter = 0; //Chat When each Sprite RespawnS

            ChatRepeatLimit = 600;
            LeveledUp = false;
        }


        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            ChatCounter++;
            levelUpCounter++;


            // Every 600 frames a tutorial hint for the ship type and level is queued as a floating
            // text sprite. At levels above 5 the text stays empty.
            if (levelUpCounter == 600)
            {
                string whichlevelchat = "";
                if (Level == 1)
                {
                    if (levelupSwitcher)
                    {
                        if (this is Defender || this is Attacker)
                        {
                            whichlevelchat = "Use Left Analog to Move";
                        }
                        else if (this is Hunter)
                        {
                            whichlevelchat = "Press A to Hide";
                        }
                        else if (this is Speed)
                        {
                            whichlevelchat = "Use Right Analog to Rotate";
                        }
                        levelupSwitcher = !levelupSwitcher;
                    }
                    else
                    {
                        levelupSwitcher = !levelupSwitcher;
                        if (this is Defender || this is Attacker)
                        {
                            whichlevelchat = "Press and Hold X to Merge";
                        }
                        else
                        {
                            whichlevelchat = "Use LT To Fire Special Weapons";
                        }
                    }
                }

                if (Level == 3 || Level == 5)
                {
                    if (this is Speed || this is Attacker)
                    {
                        whichlevelchat = "Press and Hold X to Merge";
                    }
                    else
                    {
                        whichlevelchat = "Change Weapon Using RB or LT Button";
                    }
                }
                if (Level == 2 || Level == 4)
                {
                    if (this is Speed || this is Attacker)
                    {
                        whichlevelchat = "Press and Hold X to Merge";
                    }
                    else
                    {
                        whichlevelchat = "Change Aircraft Using D-Pad";
                    }
                }

                // Resetting here spaces the hints 600 frames apart.
                levelUpCounter = 0;
                Score2 hint = new Score2(whichlevelchat, texture, spriteManager.font);
                if (this is Defender)
                {
                    hint.position = new Vector2(600, 600);
                }
                else if (this is Attacker)
                {
                    hint.position = new Vector2(700, 500);
                }
                else if (this is Defender)
                {
                    hint.position = new Vector2(800, 700);
                }
                else
                {
                    hint.position = new Vector2(500, 400);
                }
                spriteManager.ToBeAddedSprites.Add(hint);

            }


            // After a spawn the ship is drawn at 60 percent opacity for 120 frames.
            if (JustSpawned)
            {
                opacity = 0.6f;
                SpawnCounter++;
                if (SpawnCounter > 120)
                {
                    JustSpawned = false;
                    opacity = 1f;            }
            }


            // Merged ships skip this so they do not overwrite the HUD's XP bar. The value is an
            // integer percent, e.g. 2500 × 100 / 10000 = 25.
            if (!(this is QuadAircraft) && !(this is DuoMergeAircraft))
            {
                hud.setTargetXP(EXP*100/MaxEXP);
            }

            // LevelUp sets this flag and it is cleared here, so the level-up voice line plays
            // once, from Update.
            if (LeveledUp)
            {
                PlaySoundChat(soundManager, -1);
                LeveledUp = false;
            }

            // The bounding rectangle is rebuilt from the latest position, offset by center so that
            // position is the sprite's middle.
            rectangle = new Rectangle((int) (position.X - center.X), (int) (position.Y - center.Y), texture.Width, texture.Height);

            // Starting at 255 and falling, the flame alpha bounces between 145 and 255.
            if (flameIncrease)
            {
                flameOpacity += 10;
                if (flameOpacity >= 250)  { flameIncrease = false; }
            }
            else if (!flameIncrease)
            {
                flameOpacity -= 10;
                if (flameOpacity <= 150) { flameIncrease = true; }
            }

            // Keeps the whole sprite on screen; X is limited to [center.X + 40, 1240 − center.X],
            // e.g. [89, 1191] for center.X 49, and Y to [center.Y, HEIGHT_RES − center.Y].
            if (position.X > 1240 - center.X)
            {
                position.X = 1240 - center.X;
            }
            else if (position.X < center.X + 40)
            {
                position.X = center.X + 40;
            }
            if (position.Y > SystemSetting.HEIGHT_RES - center.Y)
            {
                position.Y = SystemSetting.HEIGHT_RES - center.Y;
            }
            else if (position.Y < center.Y )
            {
                position.Y = center.Y;
            }

            // Called every frame so vibration started by SetHP stops after about 20 frames.
            VibrateOffAfterTime();

            base.Update(gameTime, spriteManager, soundManager);
        }

        public void VibrateOffAfterTime()
        {
            // Once past 20, vibration is switched off again on every call until SetHP resets the
            // count.
            if (countVibration > 20)
            {
                GamePad.SetVibration(this.playerIndex, 0f, 0f);
            }
            else
            {
                countVibration++;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The ship and its flame are hidden while merged, but the merge glow below is still
            // drawn.
            if (!merged)
            {
                base.Draw(spriteBatch, gameTime);
                // The flame origin is pushed toward the tail, by a distance that depends on the
                // ship type; the quad ship gets two flames, 13 pixels either side of its axis.
                if (shotsLoaded && this is DuoMergeAircraft)
                {
                    spriteBatch.Draw(flameTexture, position + Shake.shakeAmount, null,
                                 new Color(255, 255, 255, (int)flameOpacity), rotation,
                                 new Vector2(flameTexture.Width/2 +75, flameTexture.Height/2), scale*vectorScale,
                                 spriteEffect, 0);
                }
                else if (shotsLoaded && !(this is QuadAircraft))
                {
                    spriteBatch.Draw(flameTexture, position + Shake.shakeAmount, null,
                                 new Color(255, 255, 255, (int)flameOpacity), rotation,
                                 new Vector2(flameTexture.Width / 2 + 65, flameTexture.Height / 2), scale * vectorScale,
                                 spriteEffect, 0);
                }
                else if (shotsLoaded && this is QuadAircraft)
                {
                    spriteBatch.Draw(flameTexture, position + Shake.shakeAmount, null,
                                 new Color(255, 255, 255, (int)flameOpacity), rotation,
                                 new Vector2(flameTexture.Width / 2 + 80, flameTexture.Height / 2 + 13), scale * vectorScale,
                                 spriteEffect, 0);
                    spriteBatch.Draw(flameTexture, position + Shake.shakeAmount, null,
                                 new Color(255, 255, 255, (int)flameOpacity), rotation,
                                 new Vector2(flameTexture.Width / 2 + 80, flameTexture.Height / 2 - 13), scale * vectorScale,
                                 spriteEffect, 0);
                }
            }
            if (duoMergeRequested || quadMergeRequested)
            {
                // The origin is the sprite center plus 10 in each axis.
                spriteBatch.Draw(glowTexture, position, null, glowColor, rotation, center + Vector2.One * 10,
                                 scale * vectorScale, spriteEffect, 0);
            }
        }

        /// <summary>
        /// Does nothing here; subclasses play voice lines, where -1 means the level-up line.
        /// </summary>
        public virtual void PlaySoundChat(SoundManager.SoundManager soundManager, int which)
        {
        }

        public virtual void DrawHud(SpriteBatch spriteBatch, GameTime gameTime)
        {
            hud.Draw(spriteBatch, gameTime);
        }

        /// <summary>
        /// Subclasses add their weapons and then call this, which sets shotsLoaded and loads the
        /// flame and glow textures that Draw needs.
        /// </summary>
        public virtual void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            shotsLoaded = true;

            glowTexture = spriteManager.spriteTexture.T_AircraftGlow;

            flameTexture = spriteManager.spriteTexture.T_AircraftFlame;
        }

        public void addNewShot(Shots shot)
        {
        }

        public void equipWeapon(int weapon)
        {
        }

        /// <summary>
        /// The first enemy seeds the search and a closer one replaces it; an empty list returns
        /// null.
        /// </summary>
        public Enemy GetTheNearestEnemy(List<Sprite> list)
        {
            Enemy nearestEnemy=null;
            int count =0;
            foreach (Enemy enemy in list)
            {
                if (count==0)
                {
                    count++;
                    nearestEnemy = enemy;
                }
                var dis = Vector2.Distance(position, enemy.position);
                var nearestEnemyDis = Vector2.Distance(position, nearestEnemy.position);
                if(dis<nearestEnemyDis)
                {
                    nearestEnemy = enemy;
                }
            }
            return nearestEnemy;
        }

        public void fireMachineGun(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager, float ShotVelocity)
        {
            // Multiplying this by the shot velocity moves a shot half the scaled texture width
            // ahead, e.g. width 98, scale 1, speed 20: 2.45 × 20 = 49 pixels.
            float spawnLocationFromCenter = 0.5f*texture.Width*scale/ShotVelocity;

            if (NanoControls.MachineGun(playerIndex, gamePadState, keyboardState))
            {
                // Multiplier 1 fires every 15 frames, 2 every 11 and 4 or more every 7; attackers
                // keep their current rate.
                if (ScoreLevel == 1 && !(this is Attacker))
                {
                    machinegunFiringRate = machinegunStandardFiringRate;
                }
                else if (ScoreLevel == 2 && !(this is Attacker))
                {
                    machinegunFiringRate = machinegunStandardFiringRate - 4;
                }
                else if (ScoreLevel >= 4 && !(this is Attacker))
                {
                    machinegunFiringRate = machinegunStandardFiringRate - 8;
                }


                // The counter is 0 on the first held frame, so the first shot leaves immediately;
                // releasing the button resets it.
                if (machinegunCounter%machinegunFiringRate == 0)
                {
                    // Damage grows as health drops, by integer division capped at 3: full health
                    // gives 1, half gives 2, a third or less gives 3; shots deal Attack × 3 ×
                    // that.
                    var power = MaxHealthPoints/HealthPoints;
                    if (power > 3)
                        power = 3;
                    // The two barrels sit 7.5 pixels either side of the heading, along the
                    // perpendicular (−sin, cos), and both fly along the heading.
                    var shot = new Cannonball(Attack*3*power, spriteManager.spriteTexture.T_smallLaser)
                        {
                            alive = true,
                            position = position + new Vector2((float)(-7.5 * Math.Sin(rotation)), (float)(7.5 * Math.Cos(rotation))),
                            rotation = rotation,
                            velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * ShotVelocity
                        };
                    shot.position += shot.velocity*spawnLocationFromCenter;
                    shot.Owner = this;

                    var shot2 = new Cannonball(Attack*3*power, spriteManager.spriteTexture.T_smallLaser)
                    {
                        alive = true,
                        position = position + new Vector2((float)(7.5 * Math.Sin(rotation)), (float)(-7.5 * Math.Cos(rotation))),
                        rotation = rotation,
                        velocity = new Vector2((float) Math.Cos(rotation), (float) Math.Sin(rotation))*ShotVelocity
                    };
                    shot2.position += shot2.velocity*spawnLocationFromCenter;
                    shot2.Owner = this;

                    //Upgrade Shots some 

                    if (ScoreLevel == 2 && this is Defender)
                    {
                        shot.scale = 2f;
                        shot.AttackPower *= 2;
                        shot2.scale = 2f;
                        shot2.AttackPower *= 2;
                    }
                    else if (ScoreLevel >= 4 && this is Defender)
                    {
                        shot.scale = 4f;
                        shot.AttackPower *= 4;
                        shot2.scale = 4f;
                        shot2.AttackPower *= 4;
                    }


                    // Shots are queued rather than added directly, so the sprite manager adds them
                    // outside its current update pass.
                    spriteManager.ToBeAddedSprites.Add(shot);
                    spriteManager.ToBeAddedSprites.Add(shot2);

                    soundManager.PlaySound("engun_orangeshell");

                    // Attackers get extra side barrels at 22.5 and, from ScoreLevel 4, 37.5
                    // pixels. Both barrels of each pair carry Attack damage.
                    if (ScoreLevel >= 2 && this is Attacker)
                    {
                        shot = new Cannonball(Attack, spriteManager.spriteTexture.T_smallLaser)
                        {
                            alive = true,
                            position = position + new Vector2((float)(-22.5 * Math.Sin(rotation)), (float)(22.5 * Math.Cos(rotation))),
                            rotation = rotation,
                            velocity = new Vector2((float) Math.Cos(rotation), (float) Math.Sin(rotation))*ShotVelocity
                        };
                        shot.Owner = this;

                        shot2 = new Cannonball(Attack, spriteManager.spriteTexture.T_smallLaser)
                        {
                            alive = true,
                            position = position + new Vector2((float)(22.5 * Math.Sin(rotation)), (float)(-22.5 * Math.Cos(rotation))),
                            rotation = rotation,
                            velocity = new Vector2((float) Math.Cos(rotation), (float) Math.Sin(rotation))*ShotVelocity
                        };
                        shot2.Owner = this;

                        spriteManager.ToBeAddedSprites.Add(shot);
                        spriteManager.ToBeAddedSprites.Add(shot2);
                    }

                    if (ScoreLevel >= 4 && this is Attacker)
                    {
                        shot = new Cannonball(Attack, spriteManager.spriteTexture.T_smallLaser)
                        {
                            alive = true,
                            position = position + new Vector2((float)(-37.5 * Math.Sin(rotation)), (float)(37.5 * Math.Cos(rotation))),
                            rotation = rotation,
                            velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * ShotVelocity
                        };
                        shot.Owner = this;

                        shot2 = new Cannonball(Attack, spriteManager.spriteTexture.T_smallLaser)
                        {
                            alive = true,
                            position = position + new Vector2((float)(37.5 * Math.Sin(rotation)), (float)(-37.5 * Math.Cos(rotation))),
                            rotation = rotation,
                            velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * ShotVelocity
                        };
                        shot2.Owner = this;

                        spriteManager.ToBeAddedSprites.Add(shot);
                        spriteManager.ToBeAddedSprites.Add(shot2);
                    }
                    machinegunCounter++;
                }
                else
                {
                    machinegunCounter++;
                }
            }
            else
            {
                machinegunCounter = 0;
            }
        }

        public virtual void Rotate()
        {
            if (NanoControls.IsRotating(playerIndex, gamePadState, keyboardState))
            {
                // Rotating needs at least 2 nano points except on the quad ship; the Speed ship
                // spends 2 per frame.
                if (NanoPoints >= 2 || this is QuadAircraft)
                {
                    rotation += NanoControls.Rotation(playerIndex, gamePadState, keyboardState)*0.05f;

                    if (this is Speed)
                        SetNP(NanoPoints-2);

                    // Rotating counts as firing, which delays the Defender's nano regeneration.
                    isFiring = true;
                }
                    
            }

            // Clicking the right stick faces the ship back to angle 0.
            if (gamePadState.IsButtonDown(Buttons.RightStick))
            {
                rotation = 0;
            }
        }

        public virtual void IncreaseEXP(int exp, SpriteManager.SpriteManager spriteManager)
        {
            // Overflow carries over but only one level is gained per call: with MaxEXP 10000, 9000
            // + 3000 leaves 2000 and levels up once.
            EXP += exp;
            if (EXP >= MaxEXP)
            {
                EXP -= MaxEXP;
                LevelUp(spriteManager);
            }

            // LevelUp may have doubled MaxEXP, so the bar uses the new maximum, e.g. 2000 × 100 /
            // 20000 = 10.
            hud.setTargetXP(EXP*100/MaxEXP);
        }

        public virtual void IncreaseScore(int score)
        {
            // The score is clamped to the range 0 through 9999999.
            hud.Score += score;
            if (hud.Score < 0)
            {
                hud.Score = 0;
            }
            if (hud.Score > 9999999)
            {
                hud.Score = 9999999;
            }
        }

        public virtual void IncreaseScoreLevel()
        {
            // Doubling gives 1, 2, 4, 8, then caps at 10.
            ScoreLevel *= 2;
            if (ScoreLevel > 10)
            {
                ScoreLevel = 10;
            }

            hud.setScoreLevel(ScoreLevel);
        }

        public virtual void decreaseScore()
        {
            // Resets the multiplier and combo only when the HUD shows a multiplier above 1,
            // flagging the HUD to redraw it.
            if (hud.ScoreLevel != 1)
            {
                ScoreLevel = 1;
                hud.ScoreLevel = ScoreLevel;
                hud.ScoreLevelChanged = true;
                ComboCounter = 0;
            }
        }

        public virtual void IncreaseAttributesWhenLevelUp()
        {
            MaxEXP *= 2;
        }

        public virtual void SetLevel(int TargetLevel)
        {
            // Applies TargetLevel − 1 level boosts without the level-up popup or voice line; a
            // target of 1 or less changes nothing.
            for (int i = 1; i < TargetLevel; i++)
            {
                IncreaseAttributesWhenLevelUp();
                Level++;
                hud.Level = Level;
            }
        }

        public virtual void LevelUp(SpriteManager.SpriteManager spriteManager)
        {
            // Starts the voice line via LeveledUp and restarts the hint timer so no hint appears
            // soon after.
            Level++;
            LeveledUp=true;
            levelUpCounter = 0;

            string levelUpGraphics = "Level Up!";
            // Levels 3 and 5 are where new weapons are added, so the popup says so.
            if (Level == 3 || Level == 5)
            {
                levelUpGraphics += " New Weapon!";
                
            }

            var score = new Score(levelUpGraphics, texture, spriteManager.font);
            score.position = position + new Vector2(0, -20);
            spriteManager.ToBeAddedSprites.Add(score);

            hud.Level = Level;
        }

        public virtual void SetHP(int HP)
        {
            // Vibrates only when health goes down, restarting the countdown that
            // VibrateOffAfterTime uses.
            if (HP < HealthPoints)
            {
                GamePad.SetVibration(playerIndex, .25f, .25f);
                countVibration = 0;
            }

            HealthPoints = HP;
            // Health is clamped to 0 through MaxHealthPoints, and the HUD receives an integer
            // percent.
            if (HealthPoints > MaxHealthPoints) { HealthPoints = MaxHealthPoints; }
            else if (HealthPoints <= 0) { HealthPoints = 0; }

            hud.setTargetHP(HealthPoints*100/MaxHealthPoints);
        }

        public virtual void SetNP(int NP)
        {
            NanoPoints = NP;
            // Nano points are clamped to 0 through MaxNanoPoints, and the HUD receives an integer
            // percent.
            if (NanoPoints > MaxNanoPoints) { NanoPoints = MaxNanoPoints; }
            else if (NanoPoints <= 0) { NanoPoints = 0; }

            hud.setTargetNP(NanoPoints*100/MaxNanoPoints);
        }

        public virtual void Respawn()
        {

        }

        /// <summary>
        /// Saves level, score and EXP into this ship type's slots in GameData, which the
        /// constructors read back in the next stage.
        /// </summary>
        public void SetToGameData()
        {
            if (this is Attacker)
            {
                GameData.AttackerLevel = Level;
                GameData.AttackerScore = hud.Score;
                GameData.AttackerEXP = EXP;
                return;
            }
            if (this is Defender)
            {
                GameData.DefenderLevel = Level;
                GameData.DefenderScore = hud.Score;
                GameData.DefenderEXP = EXP;
                return;
            }
            if (this is Speed)
            {
                GameData.SpeedLevel = Level;
                GameData.SpeedScore = hud.Score;
                GameData.SpeedEXP = EXP;
                return;
            }
            if (this is Hunter)
            {
                GameData.HunterLevel = Level;
                GameData.HunterScore = hud.Score;
                GameData.HunterEXP = EXP;
                return;
            }
        }

    }
}
