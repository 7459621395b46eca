/*
 * Drives a boss enemy that hides and reappears on a 600-frame cycle, fires four weapons on
 * frame-count timers, keeps a set distance from the nearest player aircraft and draws two pulsing
 * exhaust flames. The weapons and the flame texture come from the sprite manager, so they are
 * built on the first Update through LoadShotsOnce and the loaded flag, and Draw checks the same
 * flag. GenerateEnemyUnits queues a new instance and points the boss HUD at it. The counter field
 * drives every timer, so changing where it resets shifts all of them.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

// Local references
using NanoSquad.ControlledSprites;   // for PlayerAircraft, gun
using NanoSquad.SpriteManager;       // for SpriteManager,Sprites
using NanoSquad.SoundManager;

namespace NanoSquad.AutomatedSprites
{
    public class Shadow : Enemy
    {
        /// <summary>
        /// These weapons are created in LoadShotsOnce with this boss as Owner and Attack as damage,
        /// and stay null until the first Update.
        /// </summary>
        private AutoFollowMissile missile;
        private RepelShieldGenerator repel;
        private CarpetBomb carpet;
        private Laser laser;
        private Hide hide;
        /// <summary>
        /// Set once LoadShotsOnce has run; Update uses it to build the weapons only once, and Draw
        /// uses it to skip the flames before flameTexture exists.
        /// </summary>
        private bool loaded;

        private bool phase;

        private bool smokeOnce;

        public Texture2D flameTexture;
        /// <summary>
        /// Alpha of both exhaust flames; Update steps it by 10 between 145 and 255, so it never
        /// wraps as a byte. For example, from 255 it falls to 245, 235 and on to 145, then rises to
        /// 155 and on to 255.
        /// </summary>
        private byte flameOpacity;
        private bool flameIncrease;
        /// <summary>
        /// True while the boss fades out; it is set at counter 240 and cleared at counter 600 or
        /// when the shield goes up.
        /// </summary>
        private bool hidden;

        /// <summary>
        /// Becomes true once health drops to 10% of maximum; after that the boss no longer starts
        /// hiding and the repel shield is not fired again.
        /// </summary>
        public bool Sheild;
        #region Constructor

        /// <summary>
        /// Constructor - Create boss entity 
        /// </summary>
        /// <param name="texture">texture for this sprite</param>
        public Shadow(Texture2D texture)
            : base(texture)
        {
            hidden = false;
            position.X = 1270f;
            position.Y = 500;

            rotation = MathHelper.Pi ;

            // horizontal speed
            velocity.X = 3;

            // vertical speed
            velocity.Y = 2;

            scale = 1f;
            alive = true;
            opacity = 255f;
            // Both values start at 5,000,000, so the shield threshold in Update is 500,000.
            MaxHealthPoints = HealthPoints = 5000000;
            Attack = 700;
            smokeOnce = loaded = false;
            rotationSpeed = 0.05f;
            // Starting at 1 rather than 0 keeps every modulo timer in Update from firing on the
            // very first frame.
            counter = 1;
            
            this.Score = 10000;

            flameOpacity = 255;
            flameIncrease = false;

            // Vector2 is for three corners of enemy boundary triangles
            Vector2[] relativeTri;
            Vector2[] absoluteTri;

            #region Collision Bounding

            // Hitbox triangle relative to the sprite, with the nose 75 px ahead and the rear
            // corners 65 px to either side; (75,000) is simply (75,0).
            relativeTri = new Vector2[]
            {
                new Vector2(75,000),
                new Vector2(-75, 65),
                new Vector2(-75,-65),
            };

            // All-zero corners, added at the same index as relativeTri so the two parallel lists
            // stay paired.
            absoluteTri = new Vector2[]
            {
                Vector2.Zero,
                Vector2.Zero,
                Vector2.Zero
            };
            // Add this triangles section to the same indexed list
            listOfRelativeTriangles.Add(relativeTri);
            listOfTriangles.Add(absoluteTri);
            #endregion

        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Clone this instance and return it
        /// </summary>
        /// <returns>EnemyFigher - return the new cloned boss sprite</returns>
        public override Sprite Clone()
        {
            return new Shadow(texture);
        }
        /// <summary>
        /// Builds the weapons and the flame texture from the sprite manager's textures and
        /// registers this boss with the HUD; Update calls it once through loaded, and calling it
        /// again would replace each weapon with a new one.
        /// </summary>
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            spriteManager.bossHUD.boss = this;
            flameTexture = spriteManager.spriteTexture.T_AircraftFlame;
            missile = new AutoFollowMissile(Attack, spriteManager.spriteTexture.T_rocket);
            missile.Owner = this;
            repel = new RepelShieldGenerator(Attack, spriteManager.spriteTexture.T_bubbleShield);
            repel.Owner = this;
            hide = new Hide(Attack, spriteManager.spriteTexture.Shadow());
            hide.Owner = this;
            laser = new Laser(Attack, spriteManager.spriteTexture.laser());
            laser.Owner = this;
            carpet = new CarpetBomb(Attack, spriteManager.spriteTexture.MOAB());
            carpet.Owner = this;
        }
        /// <summary>
        /// Update Boss
        /// </summary>
        /// <param name="gameTime">T - how much time has passed</param>
        /// <param name="spriteManager">ref- for the Sprites on the other layers </param>
        /// <param name="soundManager">ref- for the SFX on the other layers </param>
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager,
            NanoSquad.SoundManager.SoundManager soundManager)
        {
            // The hidden phase ends on multiples of 600; counter is reset to 0 at 600 and then
            // incremented, so each cycle hides from 240 to 600.
            if (hidden && counter % 600 == 0)
                hidden = false;

            // Opacity moves 5 per frame toward 255 or 0, so a full fade takes 51 frames.
            if (!hidden & opacity < 255f)
                opacity += 5f;
            if (hidden & opacity > 0f)
                opacity -= 5f;

            // Hiding starts at counter 240; at 480 the boss is already hidden, so nothing changes.
            // Once the shield is up, hiding stops.
            if (counter % 240 == 0 && !hidden && !Sheild)
            {
                hidden = true;
            }
            // Runs at most once because Sheild is set in the same block; with 5,000,000 maximum
            // health it triggers at 500,000 or less and forces the boss visible.
            if (HealthPoints <= 0.1 * MaxHealthPoints && !Sheild)
            {
                hidden = false;
                repel.EnemyFire(spriteManager, soundManager);
                Sheild = true;
            }
            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }

            // All weapon timers share counter: the laser fires every 60 frames, the carpet bomb
            // every 100 and the missile every 90, within the 600-frame cycle.
            if (counter % 60 == 0)
            {
                laser.EnemyFire(spriteManager, soundManager);
            }
            if (counter % 100 == 0)
            {
                carpet.EnemyFire(spriteManager, soundManager);
            }

            if (counter % 90 == 0)
            {
                missile.EnemyFire(spriteManager, soundManager);
            }
            
            else
            {
                // This block runs only on frames when the missile does not fire; on missile frames
                // velocity carries over from the previous frame, so the boss keeps moving.
                PlayerAircraft planeTarget;
                planeTarget = GetTheNearestAircraft(spriteManager.PlayerSprites);
                if (planeTarget != null)
                {
                    float distanceToTarget;

                    // calculate the distance to the target
                    distanceToTarget = Vector2.Distance(position, planeTarget.position);
                    AutoTargetSprite(planeTarget, distanceToTarget);
                    // Keeps its range: beyond 250 px it closes in at 2 px per frame, between 200
                    // and 250 px it stops, and under 200 px it backs away at 4 px per frame. For
                    // example, a target 300 px away moves the boss 2 px toward it.
                    if (distanceToTarget > 250)
                    {
                        velocity = planeTarget.position - position;
                        velocity.Normalize();
                        velocity *= 2;
                    }
                    else if (distanceToTarget >= 200)
                    {
                        velocity = Vector2.Zero;
                    }
                    else if (distanceToTarget < 200)
                    {
                        velocity = planeTarget.position - position;
                        velocity.Normalize();
                        velocity *= -4;
                    }
                }
                else
                {
                    // With no aircraft to track, the boss stands still.
                    velocity = Vector2.Zero;
                }
                // 600 is not a multiple of 90, so this check is reached when counter hits 600.
                // Counter then goes to 0, and to 1 at the bottom of Update, and the constructor
                // velocity (3,2) is used for this frame's move.
                if (counter >= 600)
                {
                    counter = 0;
                    phase = false;
                    velocity.X = 3f;
                    velocity.Y = 2f;
                }
            }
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
            // Movement is applied here, after every velocity choice above and before base.Update.
            position += velocity;
            counter++;
            base.Update(gameTime, spriteManager,
                soundManager);
        }
        /// <summary>
        /// Only type 1 creates a boss. It is queued in ToBeAddedSprites at (1400,360), which
        /// overrides the constructor position, and the HUD is pointed at it with the Shadow avatar.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            if (type == 1)
            {
                Enemy shadow;
                
                shadow = new Shadow(spriteManager.spriteTexture.T_Shadow);
                shadow.position = new Vector2(1400,360);

                spriteManager.ToBeAddedSprites.Add(shadow);
                spriteManager.bossHUD.boss = shadow;
                spriteManager.bossHUD.bossAvatar = spriteManager.spriteTexture.T_BossHUDShadow;
            }
        }
        #endregion
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);
            // The flames need flameTexture from LoadShotsOnce and are left out during the hidden
            // phase.
            if (loaded && !hidden)
            {

                // Both flames share position, rotation and alpha. Their origins sit 60 px beyond
                // the texture centre in x and 13 px above or below it, which draws two exhausts
                // mirrored about the body axis.
                spriteBatch.Draw(flameTexture,
                    position + Shake.shakeAmount, null,
                    new Color(255, 255, 255, (int)flameOpacity), rotation,
                    new Vector2((float)(flameTexture.Width / 2 + 60), (float)(flameTexture.Height / 2 + 13)),
                    scale * vectorScale, spriteEffect, 0);
                spriteBatch.Draw(flameTexture,
                    position + Shake.shakeAmount, null,
                    new Color(255, 255, 255, (int)flameOpacity), rotation,
                    new Vector2((float)(flameTexture.Width / 2 + 60), (float)(flameTexture.Height / 2 - 13)),
                    scale * vectorScale, spriteEffect, 0);
            }
        }

    }//end class

}//end namespace
