/*
 * Provides a heavy missile shot whose behaviour depends on its owner. A player-owned missile is
 * steered each frame by the owner's rotation input, with the gamepad right stick Y acting as a
 * throttle clamped between 1 and 10. An enemy-owned missile points straight at the nearest live
 * player aircraft every frame. Fire spawns a new instance from this template when the
 * special-weapon input triggers and the owner has enough NanoPoints. Explode deals area damage to
 * the opposing side and queues the missile for removal. Every fifth update leaves a smoke sprite
 * behind.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.AutomatedSprites;
using NanoSquad.GameElements;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using System;

namespace NanoSquad.ControlledSprites
{
    public class GuidedMissile : Shots
    {
        /// <summary>
        /// Counts updates; each multiple of 5 spawns one smoke sprite.
        /// </summary>
        private int smokeCounter;
        public GuidedMissile(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            scale = 1f;
            // With a multiplier of 50, an attack of 2 gives AttackPower 100 after the int cast.
            AttackMultiplier = 50;
            AttackPower = (int)(attackPower * AttackMultiplier);
            ShotVelocity = 10;
            NanoCost = 3000;
            circleRange = 25;
            smokeCounter = 0;

            // Collision triangle in local coordinates: tip 15 ahead, base 15 behind and 24 wide.
            // The zeroed world array is added at the same list position as its relative triangle.
            Vector2[] relativePoints = new Vector2[3] { new Vector2(15, 0), new Vector2(-15, 12), new Vector2(-15, -12) };
            Vector2[] worldPoints = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };


            listOfRelativeTriangles.Add(relativePoints);
            listOfTriangles.Add(worldPoints);

        }

        public override void LoadContent()
        {

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // smokeCounter starts at 0, so the very first update emits smoke.
            if (smokeCounter % 5 == 0)
            {
                SmallSmoke s = new SmallSmoke(spriteManager.spriteTexture.T_SmallSmoke);
                s.position = position;
                s.rotation = this.rotation;
                spriteManager.ToBeAddedSprites.Add(s);
            }
            smokeCounter++;
            if (Owner is PlayerAircraft)
            {

                // Rotation input turns the missile by 0.1 times its value per frame. The throttle
                // reads only the gamepad right stick and changes speed by up to 0.1 per frame.
                rotation += NanoControls.Rotation(Owner.playerIndex, Owner.gamePadState, Owner.keyboardState) * .1f;
                this.ShotVelocity += ((PlayerAircraft)Owner).gamePadState.ThumbSticks.Right.Y * .1f;
                // Example: a speed of 9.95 plus 0.1 gives 10.05, which is clamped back to 10.
                if (ShotVelocity > 10)
                {
                    this.ShotVelocity = 10;
                }
                else if (ShotVelocity < 1)
                {
                    this.ShotVelocity = 1;
                }
                velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * ShotVelocity;
                position += velocity;
            }
            else if (Owner is Enemy)
            {
                // The target is looked up again every frame. If there is none, or it is dead, this
                // method does not move the missile.
                PlayerAircraft target = ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);
                if (target != null && target.alive)
                {

                    float distanceFromTarget = Vector2.Distance(position, target.position);
                    // The heading snaps straight to the targetRotation produced by
                    // AutoTargetSprite; no turn-rate limit is applied here.
                    AutoTargetSprite(target, distanceFromTarget);

                    velocity = new Vector2((float)Math.Cos(targetRotation), (float)Math.Sin(targetRotation)) * ShotVelocity;
                    rotation = targetRotation;
                    position += velocity;
                }
            }

            // The base update runs after this frame's movement has been applied.
            base.Update(gameTime, spriteManager, soundManager);
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Fire casts Owner to PlayerAircraft throughout, so it is only meant for player-owned
            // templates.
            bool specialWeapon = NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);
            if (specialWeapon)
            {
                ((PlayerAircraft)Owner).isFiring = true;

                // The cost is 3000 NanoPoints, deducted only after the missile has been added.
                if (((PlayerAircraft)Owner).NanoPoints >= this.NanoCost)
                {
                    // The new missile's constructor multiplies Owner.Attack by 50. ScoreLevel 2
                    // then doubles that and level 4 or more quadruples it, while levels 0, 1 and 3
                    // get no bonus. Example: Attack 2 at level 4 gives 100 × 4 = 400.
                    GuidedMissile missile = new GuidedMissile(((PlayerAircraft)Owner).Attack, this.texture);

                    missile.rotation = Owner.rotation;

                    // The launch velocity uses this template's ShotVelocity of 10; Update
                    // recomputes velocity from then on.
                    missile.velocity = new Vector2((float)Math.Cos(missile.rotation), (float)Math.Sin(missile.rotation)) * ShotVelocity;

                    missile.position = Owner.position;
                    missile.Owner = Owner;
                    if (((PlayerAircraft)Owner).ScoreLevel == 2)
                    {
                        missile.AttackPower *= 2;
                    }
                    else if (((PlayerAircraft)Owner).ScoreLevel >= 4)
                    {
                        missile.AttackPower *= 4;
                    }
                    spriteManager.PlayerShots.Add(missile);
                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - this.NanoCost);
                    ((PlayerAircraft)Owner).PlaySoundChat(soundManager, 0);
                    soundManager.PlaySound("usr_sg_hmis");
                }
            }
        }

        /// <summary>
        /// Applies area damage around the missile's position to the side opposing its owner, then
        /// queues the missile for removal. An owner that is neither a PlayerAircraft nor an Enemy
        /// makes this do nothing.
        /// </summary>
        public void Explode(SpriteManager.SpriteManager spriteManager)
        {

            if (Owner is PlayerAircraft)
            {
                // The range is 120, rising to 160 at ScoreLevel 2 and 200 at level 4 or more.
                // Distance is compared with twice the range, so the effective radius is 240, 320
                // or 400.
                int ExplosionRange = 120;
                if (((PlayerAircraft)Owner).ScoreLevel == 2)
                {
                    ExplosionRange = 160;
                }
                else if (((PlayerAircraft)Owner).ScoreLevel >= 4)
                {
                    ExplosionRange = 200;
                }

                foreach (Enemy enemy in spriteManager.EnemySprites)
                {
                    if (enemy is Shadow)
                    {
                        // A Shadow with Sheild set takes no damage.
                        if (!((Shadow)enemy).Sheild && Vector2.Distance(position, enemy.position) <= ExplosionRange * 2)
                        {
                            enemy.HealthPoints -= AttackPower;
                        }
                    }
                    else
                    {
                        if (Vector2.Distance(position, enemy.position) <= ExplosionRange * 2)
                        {
                            enemy.HealthPoints -= AttackPower;
                        }

                    }
                    // The death check runs for every enemy, including ones out of range. Beast
                    // enemies are never killed from here.
                    if (enemy.HealthPoints <= 0 && !(enemy is Beast))
                    {
                        spriteManager.KillEnemy(enemy, this);
                    }
                }
                spriteManager.ToBeRemovedSprites.Add(this);
                alive = false;
                spriteManager.bigExplosion.AddParticles(position);
                // The explosion sound plays only when the counter is zero. Setting it to
                // explosionLimit skips further explosion sounds until it is back at zero.
                if (spriteManager.killingExplosionCounter == 0)
                {
                    spriteManager.soundManager.PlaySound("exp_small");
                    spriteManager.killingExplosionCounter = spriteManager.explosionLimit;
                }
            }
            if (Owner is Enemy)
            {
                // Enemy missiles use a fixed range of 200, i.e. a 400 radius. A Defender with
                // isShield set is exempt, and no player is killed from here, only damaged.
                int ExplosionRange = 200;

                foreach (PlayerAircraft player in spriteManager.PlayerSprites)
                {
                    if (player is Defender)
                    {
                        if (!((Defender)player).isShield && Vector2.Distance(position, player.position) <= ExplosionRange * 2)
                        {
                            player.HealthPoints -= AttackPower;
                        }
                    }
                    else
                    {
                        if (Vector2.Distance(position, player.position) <= ExplosionRange * 2)
                        {
                            player.HealthPoints -= AttackPower;
                        }

                    }
                }
                spriteManager.ToBeRemovedSprites.Add(this);
                alive = false;
                spriteManager.bigExplosion.AddParticles(position);
                if (spriteManager.killingExplosionCounter == 0)
                {
                    spriteManager.soundManager.PlaySound("exp_small");
                    spriteManager.killingExplosionCounter = spriteManager.explosionLimit;
                }

            }


        }
    }
}
