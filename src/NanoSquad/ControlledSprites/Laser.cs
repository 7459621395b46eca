/*
 * Defines the laser shot, used both as a player special weapon and as an enemy weapon. Fire,
 * called on a laser whose Owner is a player aircraft, spends NanoCost nano points when the special
 * weapon control is active. It queues one centered laser and, for an Attacker at higher score
 * levels, pairs of side lasers. EnemyFire queues a single laser for an Enemy owner at no cost.
 * Each queued shot moves by its velocity in Update and is dropped once its QuadAircraft owner is
 * dead.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace NanoSquad.ControlledSprites
{
    public class Laser : Shots
    {
        /// <summary>
        /// attackPower is scaled by 40, so an owner Attack of 50 gives AttackPower 2000.
        /// ShotVelocity of 20 is also the speed that Fire and EnemyFire give new shots.
        /// </summary>
        public Laser(int attackPower, Texture2D loadedTexture) 
            : base(attackPower, loadedTexture)
        {
            scale = 1.0f;
            ShotVelocity = 20f;
            AttackMultiplier = 40f;
            AttackPower = (int)(attackPower * AttackMultiplier);
            NanoCost = 2000;

            // Two mirrored collision triangles, each 100 units long and 12 wide, one pointing
            // forward and one back. Each gets its own zeroed working triangle, added in the same
            // order.
            Vector2[] laserTip =
                    {
                        new Vector2( 50,  0),
                        new Vector2(-50, -6),
                        new Vector2(-50, 6)
                    };
            Vector2[] laserBack =
                    {
                        new Vector2(-50,  0),
                        new Vector2( 50, -6),
                        new Vector2( 50, 6)
                    };

            Vector2[] MathTriangles =
                        {
                            Vector2.Zero,
                            Vector2.Zero,
                            Vector2.Zero
                        };
            Vector2[] CurTriangles =
                        {
                            Vector2.Zero,
                            Vector2.Zero,
                            Vector2.Zero
                        };

            listOfRelativeTriangles.Add(laserTip);
            listOfRelativeTriangles.Add(laserBack);

            listOfTriangles.Add(MathTriangles);
            listOfTriangles.Add(CurTriangles);
        }

        public override void LoadContent()
        {
            //not needed
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            base.Update(gameTime, spriteManager, soundManager);
            // Moves after the base update, by the full velocity on each call.
            position += velocity;

            // Only lasers owned by a QuadAircraft are queued for removal when the owner dies;
            // lasers with other owners keep flying.
            if (!Owner.alive && Owner is QuadAircraft)
            {
                spriteManager.ToBeRemovedSprites.Add(this);
            }
        }

        /// <summary>
        /// Requires Owner to be a PlayerAircraft, since every branch casts it. skip_distance is
        /// counted in velocity steps: with a 100-pixel-wide owner at scale 1 it is 0.5 * 100 / 20 =
        /// 2.5, so the shot is pushed 50 pixels ahead to start beyond the owner's half-width.
        /// </summary>
        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            //bullet velocity should be greater than 0!
            float skip_distance = 0.5f * Owner.texture.Width * Owner.scale / ShotVelocity;


            bool NanoSpecialKey =
                NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex
                                    , ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState,
                                      ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);
            // Needs both the special control and enough nano points. With 1999 points against a
            // cost of 2000 nothing is fired, but the left trigger branch below can still set
            // isFiring.
            if (NanoSpecialKey && ((PlayerAircraft)Owner).NanoPoints >= NanoCost)
            {
                ((PlayerAircraft)Owner).isFiring = true;

                if (((PlayerAircraft)Owner).NanoPoints >= NanoCost)
                {
                    float nans_scale = ((PlayerAircraft)Owner).MaxHealthPoints / ((PlayerAircraft)Owner).HealthPoints;
                    if (nans_scale > 3.0f)
                    {
                        nans_scale = 3.0f;
                    }
                    Laser shot = new Laser(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_laser);
                    shot.alive = true;

                    // The start point is one unit off the owner's position and is then pushed
                    // forward by skip_distance. Velocity follows rotation, so at rotation 0 the
                    // shot flies along +x at 20 units per Update.
                    shot.position = Owner.position
                        + new Vector2((float)Math.Sin(Owner.rotation),
                                                           (float)Math.Cos(Owner.rotation));

                    shot.rotation = Owner.rotation;
                    shot.scale = 1.0f;
                    shot.velocity = new Vector2((float)Math.Cos(Owner.rotation),
                                                     (float)Math.Sin(Owner.rotation)) * ShotVelocity;
                    shot.position += shot.velocity * skip_distance;
                    shot.Owner = Owner;

                    spriteManager.ToBeAddedSprites.Add(shot);

                    soundManager.PlaySound("usr_sg_laser");

                    ((PlayerAircraft)Owner).PlaySoundChat(soundManager, 0); //0 = Laser

                    // An Attacker at score level 2 or more adds two side lasers 22.5 units either
                    // side, along the perpendicular of the flight direction. At rotation 0 the
                    // offsets are (0, 22.5) and (0, -22.5). These side shots get no forward push.
                    if (((PlayerAircraft)Owner).ScoreLevel >= 2 && Owner is Attacker)
                    {
                        shot = new Laser(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_laser);
                        shot.alive = true;

                        shot.position = Owner.position
                                    + new Vector2(-1 * (22.5f * (float)Math.Sin(Owner.rotation)),
                                                                   22.5f * (float)Math.Cos(Owner.rotation));

                        shot.rotation = Owner.rotation;
                        shot.velocity = new Vector2((float)Math.Cos(Owner.rotation),
                                                         (float)Math.Sin(Owner.rotation)) * ShotVelocity;
                        shot.Owner = Owner;

                        Laser shot2 = new Laser(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_laser);
                        shot2.alive = true;

                        shot2.position = Owner.position
                                    + new Vector2(22.5f * (float)Math.Sin(Owner.rotation),
                                                 -22.5f * (float)Math.Cos(Owner.rotation));

                        shot2.rotation = Owner.rotation;
                        shot2.velocity = new Vector2((float)Math.Cos(Owner.rotation),
                                                         (float)Math.Sin(Owner.rotation)) * ShotVelocity;
                        shot2.Owner = Owner;
                        spriteManager.ToBeAddedSprites.Add(shot);
                        spriteManager.ToBeAddedSprites.Add(shot2);
                    }

                    // Level 4 or more adds another pair at 37.5 units, so a level-4 Attacker
                    // queues five lasers for a single NanoCost deduction.
                    if (((PlayerAircraft)Owner).ScoreLevel >= 4 && Owner is Attacker)
                    {
                        shot = new Laser(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_laser);
                        shot.alive = true;

                        shot.position = Owner.position
                                    + new Vector2(-1 * (37.5f * (float)Math.Sin(Owner.rotation)),
                                                                   37.5f * (float)Math.Cos(Owner.rotation));

                        shot.rotation = Owner.rotation;
                        shot.velocity = new Vector2((float)Math.Cos(Owner.rotation),
                                                         (float)Math.Sin(Owner.rotation)) * ShotVelocity;
                        shot.Owner = Owner;

                        Laser shot2 = new Laser(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_laser);
                        shot2.alive = true;

                        shot2.position = Owner.position
                                    + new Vector2(37.5f * (float)Math.Sin(Owner.rotation),
                                                 -37.5f * (float)Math.Cos(Owner.rotation));

                        shot2.rotation = Owner.rotation;
                        shot2.velocity = new Vector2((float)Math.Cos(Owner.rotation),
                                                         (float)Math.Sin(Owner.rotation)) * ShotVelocity;
                        shot2.Owner = Owner;
                        spriteManager.ToBeAddedSprites.Add(shot);
                        spriteManager.ToBeAddedSprites.Add(shot2);
                    }

                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);
                }
            }
            else if (((PlayerAircraft)Owner).gamePadState.IsButtonDown(Buttons.LeftTrigger))
            {
                ((PlayerAircraft)Owner).isFiring = true;
            }

            
        }

        /// <summary>
        /// Enemy version: Owner must be an Enemy, whose Attack goes through the 40x multiplier.
        /// There is no nano check or cost, and the shot uses the same start offset, forward push
        /// and speed as the single player shot.
        /// </summary>
        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            float skip_distance = 0.5f * Owner.texture.Width * Owner.scale / ShotVelocity;

            Laser shot = new Laser((((AutomatedSprites.Enemy)Owner).Attack), spriteManager.spriteTexture.laser());
            shot.alive = true;

            shot.position = Owner.position
                + new Vector2((float)Math.Sin(Owner.rotation),
                                                   (float)Math.Cos(Owner.rotation));

            shot.rotation = Owner.rotation;
            shot.scale = 1.0f;
            shot.velocity = new Vector2((float)Math.Cos(Owner.rotation),
                                             (float)Math.Sin(Owner.rotation)) * ShotVelocity;
            shot.position += shot.velocity * skip_distance;
            shot.Owner = Owner;

            spriteManager.ToBeAddedSprites.Add(shot);

            soundManager.PlaySound("usr_sg_laser");
        }
    }
}
