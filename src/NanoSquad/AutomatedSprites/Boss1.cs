/*
 * Implements the first boss: a ship guarded by a bubble shield and a separate shield core, firing
 * homing missiles and cannonballs while keeping a set distance from the nearest player. Its first
 * Update builds the weapons, fires the shield once and queues the core. Later updates tie the
 * shield's and core's lifetimes together, keep the core behind the ship, and steer toward, hold,
 * or back away from the target. A counter that restarts at 600 times the volleys, and
 * GenerateEnemyUnits spawns the boss and registers it with the boss HUD.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using System.Xml.Serialization;
using NanoSquad.ControlledSprites;
using NanoSquad.GameElements;

namespace NanoSquad.AutomatedSprites
{
    public class Boss1 : Enemy
    {
        #region Fields

        private AutoFollowMissile missile;
        private BubbleShieldGenerator bubble;
        private ShieldCore core;
        private bool loaded;
        private bool phase;
        private bool smokeOnce;

        #endregion

        #region Constructors

        public Boss1(Texture2D texture) : base(texture)
        {
            position.X = 600;
            position.Y = 500;
            rotation = MathHelper.Pi;
            
            velocity.X = 3f;
            velocity.Y = 2f;
            scale = 1;
            alive = true;
            // MaxHealthPoints and HealthPoints start equal at 1,720,000.
            MaxHealthPoints = HealthPoints = 1720000;
            Attack = 400;

            smokeOnce = loaded = false;

            rotationSpeed = .05f;
            // Starting at 1 means counter equals the update number, so the first missile fires on
            // the 120th update.
            counter = 1;

            Score = 10000;

            Vector2[] coordinatesRelativeToPosition = 
            {
                new Vector2(95, 0),
                new Vector2(-95, 55),
                new Vector2(-95, -55)
            };
            Vector2[] worldCoords =
            {
                Vector2.Zero,
                Vector2.Zero,
                Vector2.Zero
            };
            listOfRelativeTriangles.Add(coordinatesRelativeToPosition);
            listOfTriangles.Add(worldCoords);
        }

        #endregion

        public override Sprite Clone()
        {
            // Returns a fresh boss built from the same texture; position, health and weapons come
            // from the constructor and are not copied.
            return new Boss1(texture);
        }

        /// <summary>
        /// Must run before any code that reads missile, bubble or core. Update calls it exactly
        /// once, guarded by loaded.
        /// </summary>
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
            missile = new AutoFollowMissile(Attack, spriteManager.spriteTexture.T_rocket);
            missile.Owner = this;

            bubble = new BubbleShieldGenerator(Attack, spriteManager.spriteTexture.T_bubbleShield);
            bubble.Owner = this;

            core = new ShieldCore(spriteManager.spriteTexture.T_core);
            spriteManager.ToBeAddedSprites.Add(core);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if(!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
                // The shield is fired only here; bubble.shield is then read on every later update.
                bubble.EnemyFire(spriteManager, soundManager);
            }


            // Shield and core share a fate. If the shield dies first, the core is queued for
            // removal. If the core dies first, the shield is queued and smoke is spawned. Either
            // way core becomes null, so neither branch runs again.
            if (bubble.shield.alive == false && core != null)
            {
                spriteManager.ToBeRemovedSprites.Add(core);
                isShield = false;
                core = null;
            }
            else if (core != null && core.alive == false)
            {

                spriteManager.ToBeRemovedSprites.Add(bubble.shield);
                spriteManager.smoke.AddParticles(position);
                core = null;
                isShield = false;
            }
            
            if (counter % 120 == 0)
            {
                missile.EnemyFire(spriteManager, soundManager);
            }
            if(core != null)
            {
                core.position = position;

                // Places the core behind the ship, offset by 0.65 of the bubble texture size
                // opposite the facing. Example: rotation π gives cos −1 and sin ≈ 0, so adjust is
                // (−0.65·width, 0) and the core sits 0.65·width to the right of a ship facing
                // left.
                Vector2 adjust = new Vector2(bubble.texture.Width * 0.65f * (float)Math.Cos(rotation), bubble.texture.Height * 0.65f * (float)Math.Sin(rotation));
                core.position -= adjust;
                core.rotation = rotation;               
            }

            // While the core object still exists at zero health, the shield is queued for removal
            // on each such update.
            if (core != null && core.HealthPoints <= 0)
            {
                spriteManager.ToBeRemovedSprites.Add(bubble.shield);
                isShield = false;
            }

            PlayerAircraft target = GetTheNearestAircraft(spriteManager.PlayerSprites);
            
            if (target != null)
            {
                float dist = Vector2.Distance(position, target.position);
                AutoTargetSprite(target, dist);
                
                // Distance bands: beyond 250 px the boss closes in at speed 2, from 200 to 250 px
                // it holds still, and under 200 px it backs off at speed 4.
                if(dist > 250)
                {
                    velocity = target.position - position;
                    velocity.Normalize();
                    velocity *= 2;
                }
                else if(dist >= 200)
                {
                    velocity = Vector2.Zero;
                }
                else if (dist < 200)
                {
                    velocity = target.position - position;
                    velocity.Normalize();
                    velocity *= -4;
                }
                

                // Cannonballs fire every 10 ticks, but only while a target exists.
                if (counter % 10 == 0)
                {
                    FireCannonBall(spriteManager, soundManager, false, 10);
                }
            }
            else
            {
                velocity = Vector2.Zero;
            }

            // At 600 the cycle restarts. The velocity set here applies to this update only,
            // because every later update sets velocity again from the target, or to zero when
            // there is none.
            if (counter >= 600)
            {
                counter = 0;
                phase = false;
                velocity.X = 3f;
                velocity.Y = 2f;
            }
            position += velocity;
            counter++;

            base.Update(gameTime, spriteManager, soundManager);
        }

        /// <summary>
        /// Only type 1 spawns anything. It creates a boss at (1400, 360), which overrides the
        /// constructor's (600, 500), queues it for adding and makes it the HUD's boss.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            if (type == 1)
            {
                Enemy enemy = new Boss1(spriteManager.spriteTexture.T_DuoAircraft);
                enemy.position = new Vector2(1400, 360);
                spriteManager.ToBeAddedSprites.Add(enemy);

                spriteManager.bossHUD.boss = enemy;
            }
        }
    }
}
