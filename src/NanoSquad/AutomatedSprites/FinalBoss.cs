/*
 * Builds and runs a multi-part final boss: a body sprite that carries thirteen weapon enemies at
 * fixed offsets and whose health is the sum of theirs. GenerateEnemyUnits puts the body in the
 * background element list, queues each weapon as its own sprite and points the boss HUD at the
 * body. Each Update speeds up background scrolling, re-pins the weapons to the body, moves the
 * body inside a bouncing box and recomputes its health. Once every weapon is dead, Update removes
 * the body with an explosion. Draw shows nothing until the first Update has loaded the flame
 * texture, then adds four pulsing exhaust flames.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.ControlledSprites;
using Microsoft.Xna.Framework.Input;
using NanoSquad.SoundManager;

namespace NanoSquad.AutomatedSprites
{
    public class FinalBoss : Enemy
    {
        public FinalBoss(Texture2D texture, Texture2D machineGun, Texture2D rocketLauncher, Texture2D canon, Texture2D carpet)
            : base(texture)
        {

            // List order matters. Indices 0–2 are carpets, 3–6 rocket launchers, 7–8 canons and
            // 9–12 machine guns, and Clone, the offset tables and the health sums all address
            // weapons by these indices.
            bossWeapons = new List<Enemy>();
            this.position.X = 1280;
            this.position.Y = 360;
            this.velocity.X = 1;
            this.velocity.Y = 1;
            this.scale = 1;
            alive = true;
            Attack = 700;

            smokeOnce = loaded = false;

            counter = 1;
            this.Score= 10000;

            // The flame starts fully opaque with flameIncrease false, so the first frames dim it.
            flameOpacity = 255;
            flameIncrease = false;
            bossWeapons.Add(new FinalBossCarpet(carpet));
            bossWeapons.Add(new FinalBossCarpet(carpet));
            bossWeapons.Add(new FinalBossCarpet(carpet));
            bossWeapons.Add(new FinalBossRocketLauncher(rocketLauncher));
            bossWeapons.Add(new FinalBossRocketLauncher(rocketLauncher));
            bossWeapons.Add(new FinalBossRocketLauncher(rocketLauncher));
            bossWeapons.Add(new FinalBossRocketLauncher(rocketLauncher));
            bossWeapons.Add(new FinalBossCanon(canon));
            bossWeapons.Add(new FinalBossCanon(canon));
            bossWeapons.Add(new FinalBossMachineGun(machineGun));
            bossWeapons.Add(new FinalBossMachineGun(machineGun));
            bossWeapons.Add(new FinalBossMachineGun(machineGun));
            bossWeapons.Add(new FinalBossMachineGun(machineGun));
            // Copies of the same weapon get counters 120 apart (0, 120, 240, 360), so they don't
            // start at the same point of their counters.
            bossWeapons[0].counter = 0 * 30;
            bossWeapons[1].counter = 4 * 30;
            bossWeapons[2].counter = 8 * 30;

            bossWeapons[3].counter = 0 * 30;
            bossWeapons[4].counter = 4 * 30;
            bossWeapons[5].counter = 8 * 30;
            bossWeapons[6].counter = 12 * 30;




            // Offsets are relative to the body's start position (1280, 360); for example, weapon 1
            // starts at (1156, 25). Update repeats this same table every frame, so a change here
            // must be made there too.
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

            // Each weapon's health becomes ten times its default and also becomes its maximum. The
            // body's maximum is the total: if each weapon started at 50, each holds 500 and the
            // body 6500.
            foreach (Enemy e in bossWeapons)
                e.MaxHealthPoints = e.HealthPoints = e.HealthPoints * 10;
            MaxHealthPoints = HealthPoints = bossWeapons[0].HealthPoints
                                                    + bossWeapons[1].HealthPoints
                                                    + bossWeapons[2].HealthPoints
                                                    + bossWeapons[3].HealthPoints
                                                    + bossWeapons[4].HealthPoints
                                                    + bossWeapons[5].HealthPoints
                                                    + bossWeapons[6].HealthPoints
                                                    + bossWeapons[7].HealthPoints
                                                    + bossWeapons[8].HealthPoints
                                                    + bossWeapons[9].HealthPoints
                                                    + bossWeapons[10].HealthPoints
                                                    + bossWeapons[11].HealthPoints
                                                    + bossWeapons[12].HealthPoints;

        }
        /// <summary>
        /// Clone a boss to be a base for any further boss.
        /// </summary>
        public override Sprite Clone()
        {
            // The weapon textures are recovered from one weapon of each kind, passed in the
            // constructor's order: machine gun, rocket launcher, canon, carpet.
            return new FinalBoss(texture, bossWeapons[9].texture, bossWeapons[3].texture, bossWeapons[7].texture, bossWeapons[0].texture);
        }

        /// <summary>
        /// loaded is set by the first Update once the flame texture has been fetched; Draw checks
        /// it before drawing anything.
        /// </summary>
        private bool loaded;
        private bool smokeOnce;

        /// <summary>
        /// Bounce direction flags. Both start false, so the body first moves down and to the left.
        /// </summary>
        private bool up;
        private bool right;
        public Texture2D flameTexture;
        /// <summary>
        /// With steps of 10 and turns at 150 and 250, this byte runs 255, 245 … 145, then 155 …
        /// 255, so it stays within 145–255 and never wraps.
        /// </summary>
        private byte flameOpacity;
        private bool flameIncrease;

        public List<Enemy> bossWeapons;
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {

            // The flame texture comes from the sprite manager rather than the constructor, so it
            // can only be fetched once Update has a sprite manager to read.
            flameTexture = spriteManager.spriteTexture.T_AircraftFlame;

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }
            // Every Background element moving slower than 20 horizontally gains 0.05 per frame;
            // starting from 0, one needs 400 frames to reach 20.
            foreach (Sprite e in spriteManager.BackgroundElements)
                if (e is Background && e.velocity.X < 20)
                    e.velocity.X += .05f;

            // Weapons are re-pinned before the body moves this frame, so they trail it by one
            // frame's step of one unit per axis.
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

            // The paired checks run one after the other, so a frame that flips a flag also steps
            // in the new direction. Y swings between about 154 and 566 and X between about 1049
            // and 1281, at one unit per axis per frame.
            if (up)
                if (position.Y >= 155)
                    position.Y -= velocity.Y;
                else
                    up = false;
            if (!up)
                if (position.Y <= 565)
                    position.Y += velocity.Y;
                else
                    up = true;
            if (right)
                if (position.X <= 1280)
                    position.X += velocity.X;
                else
                    right = false;
            if (!right)
                if (position.X >= 1050)
                    position.X -= velocity.X;
                else
                    right = true;

            // Health is rebuilt from the weapons every frame, so any direct change to the body's
            // HealthPoints is overwritten here.
            HealthPoints = bossWeapons[0].HealthPoints
                                                    + bossWeapons[1].HealthPoints
                                                    + bossWeapons[2].HealthPoints
                                                    + bossWeapons[3].HealthPoints
                                                    + bossWeapons[4].HealthPoints
                                                    + bossWeapons[5].HealthPoints
                                                    + bossWeapons[6].HealthPoints
                                                    + bossWeapons[7].HealthPoints
                                                    + bossWeapons[8].HealthPoints
                                                    + bossWeapons[9].HealthPoints
                                                    + bossWeapons[10].HealthPoints
                                                    + bossWeapons[11].HealthPoints
                                                    + bossWeapons[12].HealthPoints;
            // Death depends on every weapon's alive flag, not on the summed health.
            if (!bossWeapons[0].alive
                && !bossWeapons[1].alive
                && !bossWeapons[2].alive
                && !bossWeapons[3].alive
                && !bossWeapons[4].alive
                && !bossWeapons[5].alive
                && !bossWeapons[6].alive
                && !bossWeapons[7].alive
                && !bossWeapons[8].alive
                && !bossWeapons[9].alive
                && !bossWeapons[10].alive
                && !bossWeapons[11].alive
                && !bossWeapons[12].alive
                )
            {
                // The body goes on the pending-removal list, and the explosion and smoke appear at
                // its current position.
                spriteManager.ToBeRemovedSprites.Add(this);
                spriteManager.bigExplosion.AddParticles(position);
                spriteManager.smoke.AddParticles(position);
            }
            // Opacity pulses by 10 per frame between the turning points 150 and 250, which the
            // byte trace above bounds to 145–255.
            if (flameIncrease)
            {
                flameOpacity += 10;
                if (flameOpacity >= 250)
                {
                    flameIncrease = false;
                }
            }
            else
                if (!flameIncrease)
                {
                    flameOpacity -= 10;
                    if (flameOpacity <= 150)
                    {
                        flameIncrease = true;
                    }
                }

            counter++;
            base.Update(gameTime, spriteManager, soundManager);
        }
        /// <summary>
        /// Only type 1 produces a boss; any other type adds nothing.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            if (type == 1)
            {
                FinalBoss fb = new FinalBoss(spriteManager.spriteTexture.T_FinalBoss
                    , spriteManager.spriteTexture.T_FinalBossMachineGun
                    , spriteManager.spriteTexture.T_FinalBossRocketLauncher
                    , spriteManager.spriteTexture.T_FinalBossCanon
                    , spriteManager.spriteTexture.T_FinalBossCarpet);
                // The body goes straight into BackgroundElements. The weapons join through the
                // sprite manager's pending-add list as separate sprites, and the body only mirrors
                // their health.
                spriteManager.BackgroundElements.Add(fb);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[0]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[1]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[2]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[3]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[4]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[5]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[6]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[7]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[8]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[9]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[10]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[11]);
                spriteManager.ToBeAddedSprites.Add(fb.bossWeapons[12]);
                // The HUD is pointed at the body, whose HealthPoints and MaxHealthPoints hold the
                // weapons' totals.
                spriteManager.bossHUD.boss = fb;
                spriteManager.bossHUD.bossAvatar = spriteManager.spriteTexture.T_BossHUDSollatro;
            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // flameTexture stays null until the first Update loads it, so nothing is drawn before
            // then, not even the body.
            if (loaded)
            {
                base.Draw(spriteBatch, gameTime);


                // Each flame is drawn at the body position but with a shifted origin, which moves
                // the image away from that point. At unit scale with no rotation, this first flame
                // is centered 180 left and 170 above the body position. Sharing the body's
                // rotation, scale and shake keeps the flames attached as it moves.
                spriteBatch.Draw(flameTexture, this.position + Shake.shakeAmount, null,

                   new Color(255, 255, 255, (int)flameOpacity),


                    rotation, new Vector2((flameTexture.Width / 2) + 180,
                        (flameTexture.Height / 2) + 170), scale * vectorScale, spriteEffect, 0);

                spriteBatch.Draw(flameTexture, this.position + Shake.shakeAmount, null,

                   new Color(255, 255, 255, (int)flameOpacity),


                    rotation, new Vector2((flameTexture.Width / 2) + 210,
                        (flameTexture.Height / 2) + 240), scale * vectorScale, spriteEffect, 0);
                // A negative origin Y puts this pair below the body position. At unit scale, this
                // flame's center sits 180 left and flameTexture.Height + 110 below, so the lower
                // pair lies farther out than the upper pair.
                spriteBatch.Draw(flameTexture, this.position + Shake.shakeAmount, null,

                   new Color(255, 255, 255, (int)flameOpacity),


                    rotation, new Vector2((flameTexture.Width / 2) + 180,
                        (-1 * ((flameTexture.Height / 2) + 110))), scale * vectorScale, spriteEffect, 0);
                spriteBatch.Draw(flameTexture, this.position + Shake.shakeAmount, null,

                   new Color(255, 255, 255, (int)flameOpacity),


                    rotation, new Vector2((flameTexture.Width / 2) + 210,
                        (-1 * ((flameTexture.Height / 2) + 180))), scale * vectorScale, spriteEffect, 0);
            }
        }
    }


}
