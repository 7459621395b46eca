/*
 * Runs a boss made of thirteen separate weapon sprites that ride on a moving hull. The constructor
 * creates the weapons and staggers them. GenerateEnemyUnits puts the hull among the background
 * elements and queues each weapon as its own sprite. Each Update pins every weapon to a fixed
 * offset from the hull, moves the hull in a bounce, and sets the hull's health to the sum of the
 * weapons' health. The hull removes itself with an explosion once every weapon is dead, and
 * nothing is drawn until the first Update has fetched the flame texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using System.Collections.Generic;

namespace NanoSquad.AutomatedSprites
{
    public class FinalBoss2 : Enemy
    {
        /// <summary>
        /// Set by the first Update once the flame texture has been fetched; Draw renders nothing
        /// while it is false.
        /// </summary>
        bool loaded;
        
        bool smokeOnce;
        /// <summary>
        /// Direction flags for the bounce in Update. Both start false, so the hull first moves
        /// down, and from X = 0 it turns right on its first frame without moving sideways.
        /// </summary>
        bool up, right;
        /// <summary>
        /// Thirteen weapons in a fixed order: 0–2 carpets, 3–6 rocket launchers, 7–8 canons, 9–12
        /// machine guns. Clone, Update, GenerateEnemyUnits and the offset tables all rely on these
        /// indices.
        /// </summary>
        public List<Enemy> bossWeapons;
        public Texture2D flameTexture;
        /// <summary>
        /// Alpha of the four engine flames. It is a byte, but the pulse in Update keeps it between
        /// 145 and 255, so it never wraps.
        /// </summary>
        byte flameOpacity;
        bool flameIncrease;
        
        public FinalBoss2(Texture2D texture, Texture2D machineGun, Texture2D rocketLauncher, Texture2D canon, Texture2D carpet)
            : base(texture)
        {
            bossWeapons = new List<Enemy>();
            position.X = 0;
            position.Y = 360;
            velocity.X = 1;
            velocity.Y = 1;
            scale = 1;
            alive = true;
            Attack = 700;
            smokeOnce = loaded = false;
            counter = 1;
            Score = 10000;
            flameOpacity = 255;
            flameIncrease = false;

            #region Carpet

            bossWeapons.Add(new FinalBossCarpet(carpet));
            bossWeapons.Add(new FinalBossCarpet(carpet));
            bossWeapons.Add(new FinalBossCarpet(carpet));
            #endregion
            #region Rocket launcher

            bossWeapons.Add(new FinalBossRocketLauncher(rocketLauncher));
            bossWeapons.Add(new FinalBossRocketLauncher(rocketLauncher));
            bossWeapons.Add(new FinalBossRocketLauncher(rocketLauncher));
            bossWeapons.Add(new FinalBossRocketLauncher(rocketLauncher));
            #endregion
            #region Canon
            bossWeapons.Add(new FinalBossCanon(canon));
            bossWeapons.Add(new FinalBossCanon(canon));
            #endregion

            #region Machinegun

            bossWeapons.Add(new FinalBossMachineGun(machineGun));
            bossWeapons.Add(new FinalBossMachineGun(machineGun));
            bossWeapons.Add(new FinalBossMachineGun(machineGun));
            bossWeapons.Add(new FinalBossMachineGun(machineGun));
            
            #endregion



            // The three carpets and four rocket launchers get start counters 120 apart (0, 120,
            // 240, 360). The canons and machine guns keep whatever counter their own constructors
            // set.
            bossWeapons[0].counter = 0;
            bossWeapons[1].counter = 120;
            bossWeapons[2].counter = 2*120;
            bossWeapons[3].counter = 0;
            bossWeapons[4].counter = 120;
            bossWeapons[5].counter = 2*120;
            bossWeapons[6].counter = 3*120;

            // Offsets from the hull position. They must match the identical block in Update, which
            // reapplies them every frame.
            bossWeapons[0].position = new Vector2(position.X + -40, position.Y + -11);
            bossWeapons[1].position = new Vector2(position.X + -124, position.Y + -335);
            bossWeapons[2].position = new Vector2(position.X + -124, position.Y + 335);
            bossWeapons[3].position = new Vector2(position.X + -136, position.Y + -288);
            bossWeapons[4].position = new Vector2(position.X + -208, position.Y + -395);
            bossWeapons[5].position = new Vector2(position.X + -136, position.Y + 288);
            bossWeapons[6].position = new Vector2(position.X + -208, position.Y + 395);
            bossWeapons[7].position = new Vector2(position.X + -62, position.Y + -93);
            bossWeapons[8].position = new Vector2(position.X + -62, position.Y + 93);
            bossWeapons[9].position = new Vector2(position.X + -20, position.Y + -60);
            bossWeapons[10].position = new Vector2(position.X + -154, position.Y + -382);
            bossWeapons[11].position = new Vector2(position.X + -20, position.Y + 60);
            bossWeapons[12].position = new Vector2(position.X + -154, position.Y + 382);
            foreach (var bossWeapon in bossWeapons)
            {
                // Each weapon's starting health is multiplied by 15 and also made its maximum, so
                // every weapon, and the hull total below, starts full.
                bossWeapon.MaxHealthPoints = bossWeapon.HealthPoints = bossWeapon.HealthPoints * 15;
                bossWeapon.rotation = 0;
            }
            // Hull health is the sum of the thirteen scaled weapon healths, so emptying every
            // weapon empties the boss total.
            MaxHealthPoints = HealthPoints = bossWeapons[0].HealthPoints + bossWeapons[1].HealthPoints +
                                            bossWeapons[2].HealthPoints + bossWeapons[3].HealthPoints +
                                            bossWeapons[4].HealthPoints + bossWeapons[5].HealthPoints +
                                            bossWeapons[6].HealthPoints + bossWeapons[7].HealthPoints +
                                            bossWeapons[8].HealthPoints+ bossWeapons[9].HealthPoints +
                                            bossWeapons[10].HealthPoints + bossWeapons[11].HealthPoints +
                                            bossWeapons[12].HealthPoints;

        }
        public override Sprite Clone()
        {
            // Rebuilds the boss from the textures held by one weapon of each kind: index 9 for the
            // machine gun, 3 for the rocket launcher, 7 for the canon and 0 for the carpet.
            return new FinalBoss2(texture, bossWeapons[9].texture, bossWeapons[3].texture, bossWeapons[7].texture, bossWeapons[0].texture);
        }
        /// <summary>
        /// Fetches the flame texture from the sprite manager. Update calls this once, because the
        /// constructor has no sprite manager to read from.
        /// </summary>
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            flameTexture = spriteManager.spriteTexture.T_AircraftFlame;
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }
            // Speeds up the scrolling backgrounds by 0.05 per frame while they are below 20.
            // Starting from 19.98, one more step gives 20.03, so the cap can be passed by less
            // than one step.
            foreach (var sprite in spriteManager.BackgroundElements)
            {
                if (sprite is Background)
                {
                    if (sprite.velocity.X < 20)
                        sprite.velocity.X += 0.05f;
                }
            }
            // The weapons are separate sprites, so they are put back on the hull here, before the
            // hull moves this frame. As a result they trail the hull by one frame.
            bossWeapons[0].position = new Vector2(position.X + -40, position.Y + -11);
            bossWeapons[1].position = new Vector2(position.X + -124, position.Y + -335);
            bossWeapons[2].position = new Vector2(position.X + -124, position.Y + 335);
            bossWeapons[3].position = new Vector2(position.X + -136, position.Y + -288);
            bossWeapons[4].position = new Vector2(position.X + -208, position.Y + -395);
            bossWeapons[5].position = new Vector2(position.X + -136, position.Y + 288);
            bossWeapons[6].position = new Vector2(position.X + -208, position.Y + 395);
            bossWeapons[7].position = new Vector2(position.X + -62, position.Y + -93);
            bossWeapons[8].position = new Vector2(position.X + -62, position.Y + 93);
            bossWeapons[9].position = new Vector2(position.X + -20, position.Y + -60);
            bossWeapons[10].position = new Vector2(position.X + -154, position.Y + -382);
            bossWeapons[11].position = new Vector2(position.X + -20, position.Y + 60);
            bossWeapons[12].position = new Vector2(position.X + -154, position.Y + 382);
            // Vertical bounce. The two blocks are not exclusive, so on the frame the flag flips
            // the second block already moves the hull the other way. Starting at Y = 360, the hull
            // descends one pixel per frame to 566, rises to 154, and repeats.
            if (up)
            {
                if (position.Y >= 155)
                    position.Y -= velocity.Y;
                else
                    up = false;
            }

            if (!up)
            {
                if (position.Y <= 565)
                    position.Y += velocity.Y;
                else
                    up = true;
            }
            // Horizontal sway works the same way. From X = 0 the hull walks right one pixel per
            // frame to 251, then swings between 199 and 251.
            if (right)
            {
                if (position.X <= 250)
                    position.X += velocity.X;
                else
                    right = false;
            }

            if (!right)
            {
                if (position.X >= 200)
                    position.X -= velocity.X;
                else
                    right = true;
            }
            // Health is rebuilt from the weapons every frame, so any value written directly to the
            // hull's HealthPoints is overwritten here.
            HealthPoints = bossWeapons[0].HealthPoints + bossWeapons[1].HealthPoints +
                                            bossWeapons[2].HealthPoints + bossWeapons[3].HealthPoints +
                                            bossWeapons[4].HealthPoints + bossWeapons[5].HealthPoints +
                                            bossWeapons[6].HealthPoints + bossWeapons[7].HealthPoints +
                                            bossWeapons[8].HealthPoints + bossWeapons[9].HealthPoints +
                                            bossWeapons[10].HealthPoints + bossWeapons[11].HealthPoints +
                                            bossWeapons[12].HealthPoints;
            // The boss leaves only when all thirteen weapons report not alive. It is then queued
            // for removal, with a big explosion and smoke at the hull position.
            if (!bossWeapons[0].alive && !bossWeapons[1].alive && !bossWeapons[2].alive
                && !bossWeapons[3].alive && !bossWeapons[4].alive && !bossWeapons[5].alive &&
                !bossWeapons[6].alive &&!bossWeapons[7].alive &&!bossWeapons[8].alive &&
                !bossWeapons[9].alive && !bossWeapons[10].alive && !bossWeapons[11].alive &&
                !bossWeapons[12].alive)
            {
                spriteManager.ToBeRemovedSprites.Add(this);
                spriteManager.bigExplosion.AddParticles(position);
                spriteManager.smoke.AddParticles(position);
            }
            // Flame pulse: from 255 the alpha falls by 10 to 145, where 145 <= 150 turns it
            // around. It then rises to 255, where 255 >= 250 turns it down again.
            if (flameIncrease)
            {
                flameOpacity += 10;
                if (flameOpacity >= 250)
                    flameIncrease = false;
            }
            else if (!flameIncrease)
            {
                flameOpacity -= 10;
                if (flameOpacity <= 150)
                    flameIncrease = true;
            }
            counter++;
            base.Update(gameTime, spriteManager, soundManager);
        }

        /// <summary>
        /// Only type 1 creates anything. The hull goes into BackgroundElements, while each of its
        /// thirteen weapons is queued in ToBeAddedSprites as a sprite of its own.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            if (type == 1)
            {
                var finalBoss = new FinalBoss2(spriteManager.spriteTexture.T_FinalBoss,
                                    spriteManager.spriteTexture.T_FinalBossMachineGun,
                                    spriteManager.spriteTexture.T_FinalBossRocketLauncher,
                                    spriteManager.spriteTexture.T_FinalBossCanon, spriteManager.spriteTexture.T_FinalBossCarpet);
                spriteManager.BackgroundElements.Add(finalBoss);
                #region carpets and rocketLaunchers

                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[0]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[1]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[2]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[3]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[4]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[5]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[6]);

                #endregion
                #region canons and machineguns
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[7]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[8]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[9]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[10]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[11]);
                spriteManager.ToBeAddedSprites.Add(finalBoss.bossWeapons[12]);
                #endregion

                // The boss HUD tracks this hull, whose health Update keeps equal to the weapon
                // sum.
                spriteManager.bossHUD.boss = finalBoss;
                spriteManager.bossHUD.bossAvatar = spriteManager.spriteTexture.T_BossHUDSollatro;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Nothing, not even the hull, is drawn before the first Update has loaded the flame
            // texture.
            if (loaded)
            {
                base.Draw(spriteBatch, gameTime);
                // Four engine flames share the hull's position, rotation, scale and shake offset,
                // and differ only in their origin. A larger origin pushes a flame up and left of
                // the hull position, and the negated Y origins in the last two place those flames
                // below it.
                spriteBatch.Draw(flameTexture, position + Shake.shakeAmount, null, new Color(255, 255, 255, (int)flameOpacity),
                            rotation, new Vector2(flameTexture.Width / 2 + 180, flameTexture.Height / 2 + 170),
                            scale * vectorScale, spriteEffect, 0f);
                spriteBatch.Draw(flameTexture, position + Shake.shakeAmount, null, new Color(255, 255, 255, (int)flameOpacity),
                                rotation, new Vector2(flameTexture.Width / 2 + 210, flameTexture.Height / 2 + 240),
                                scale * vectorScale, spriteEffect, 0f);
                spriteBatch.Draw(flameTexture, position + Shake.shakeAmount, null, new Color(255, 255, 255, (int)flameOpacity),
                                rotation, new Vector2(flameTexture.Width / 2 + 180, -1 * (flameTexture.Height / 2 + 110)),
                                scale * vectorScale, spriteEffect, 0f);
                spriteBatch.Draw(flameTexture, position + Shake.shakeAmount, null, new Color(255, 255, 255, (int)flameOpacity),
                                rotation, new Vector2(flameTexture.Width / 2 + 210, -1 * (flameTexture.Height / 2 + 180)),
                                scale * vectorScale, spriteEffect, 0f);
            }
        }
    }
}
