/*
 * Implements a homing missile shot. It coasts straight for its first 41 updates, then on each
 * update picks a target on the side opposite its owner, aims at it and speeds up. An Enemy's
 * missiles chase player aircraft, and a PlayerAircraft's missiles chase enemies. EnemyFire and
 * Fire launch fanned volleys and RocketLAuncherFire launches a single enemy missile, each queued
 * in the sprite manager's enemy or player shot list.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using NanoSquad.AutomatedSprites;
using NanoSquad.GameElements;
using Microsoft.Xna.Framework.Input;

namespace NanoSquad.ControlledSprites
{
    public class AutoFollowMissile : Shots
    {
        private Sprite target;
        /// <summary>
        /// Counts straight-flight updates; homing starts once it passes 40, and the target is
        /// re-picked on every homing update.
        /// </summary>
        private int stallCounter;
        private int smokeCounter;
        public AutoFollowMissile(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            scale = 1.0f;
            rotationSpeed = 0.05f;
            // Starting value for the homing speed, counter divided by 100, so homing begins at 4
            // units per update.
            counter = 400;
            
            ShotVelocity = 4;
            AttackMultiplier = 30;
            // The attack passed in is multiplied by 30, so an attack of 2 becomes 60.
            AttackPower = (int)(attackPower * AttackMultiplier);
            NanoCost = 4000;
            circleRange = 40;
            smokeCounter = 0;
            // Collision triangle in local space: a nose 15 units ahead and two tail corners 15
            // behind and 8 to each side. A zero-filled triangle is added to its own list alongside
            // it.
            Vector2[] relativeTriangle = new Vector2[3] { new Vector2(15 , 0), new Vector2(-15, 8), new Vector2(-15, -8) };
            Vector2[] triangle = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            listOfRelativeTriangles.Add(relativeTriangle);
            listOfTriangles.Add(triangle);
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            base.Update(gameTime, spriteManager, soundManager);
            // Drops a smoke puff on the first update and every tenth update after that, placed and
            // turned like the missile.
            if (smokeCounter % 10 == 0)
            {
                SmallSmoke smoke = new SmallSmoke(spriteManager.spriteTexture.T_SmallSmoke);
                smoke.position = position;
                smoke.rotation = rotation;
                spriteManager.ToBeAddedSprites.Add(smoke);
            }
            smokeCounter++;
            // stallCounter values 0 through 40 coast on the launch velocity, which gives 41
            // straight updates.
            if (stallCounter <= 40)
            {
                position += velocity;
                stallCounter++;
            }
            else
            {
                if (Owner is Enemy)
                {
                    target = ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);
                }
                else if(Owner is PlayerAircraft)
                {
                    target = GetTheNearestEnemy(spriteManager.EnemySprites);
                }
                if (target != null && target.alive)
                {
                    float distance = Vector2.Distance(position, target.position);
                    AutoTargetSprite(target, distance);
                    // Heading comes from the current rotation and speed from counter, which grows
                    // by 10 each homing update. After 10 such updates the speed has risen from 4
                    // to 5.
                    velocity = new Vector2((float)Math.Cos(rotation), (float)Math.Sin(rotation)) * counter / 100f;
                    position += velocity;
                    counter += 10;
                }
                else
                {
                    if (Owner is Enemy)
                    {
                        target = ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);
                    }
                    else if (Owner is PlayerAircraft)
                    {
                        target = ((PlayerAircraft)Owner).GetTheNearestEnemy(spriteManager.EnemySprites);
                    }
                    // With no target at all, the missile keeps its last velocity.
                    if (target == null)
                    {
                        position += velocity;
                    }
                }
            }
        }
        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Eight missiles fan out, four to each side, at multiples of 18 degrees (pi/2 over 5)
            // from the owner's heading. The angles run from 18 to 72 degrees, so no missile flies
            // straight ahead.
            for(int i = 1; i<=8; i++)
            {
                AutoFollowMissile missile = new AutoFollowMissile(((Enemy)Owner).Attack, spriteManager.spriteTexture.T_rocket);
                if (i <= 4)
                {
                    missile.rotation = Owner.rotation - (float)(Math.PI / 2) * i / 5;
                }
                else
                {
                    missile.rotation = Owner.rotation + (float)(Math.PI / 2) * (i - 4) / 5;
                }
                missile.velocity = new Vector2((float)System.Math.Cos(missile.rotation), (float)System.Math.Sin(missile.rotation)) * this.ShotVelocity;
                missile.position = Owner.position;
                missile.Owner = Owner;
                // Enemy missiles turn at half the constructor's default rate of 0.05.
                missile.rotationSpeed = 0.025f;
                spriteManager.EnemyShots.Add(missile);
            }
            soundManager.PlaySound("usr_sg_hmis");
        }
        public void RocketLAuncherFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
                // Attack times 3, then times 30 in the constructor, so this missile carries 90
                // times the owner's attack. It also copies this missile's scale.
                AutoFollowMissile missile = new AutoFollowMissile(((Enemy)Owner).Attack*3, spriteManager.spriteTexture.T_rocket);
                missile.rotation = Owner.rotation;
                
                missile.velocity = new Vector2((float)System.Math.Cos(missile.rotation), (float)System.Math.Sin(missile.rotation)) * this.ShotVelocity;
                missile.position = Owner.position;
                missile.Owner = Owner;
                missile.scale = scale;
                missile.rotationSpeed = 0.025f;
                spriteManager.EnemyShots.Add(missile);

                soundManager.PlaySound("usr_sg_hmis");
        }
        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Reads the special-weapon input from the player's current and previous pad and
            // keyboard states.
            bool specialFire=NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState,((PlayerAircraft)Owner).keyboardState,((PlayerAircraft)Owner).previousKeyboardState);
            if (specialFire)
            {
                ((PlayerAircraft)Owner).isFiring = true;
                // isFiring is already set on input even when NanoPoints fall short of the 4000
                // cost and nothing is launched. The cost is deducted once per volley.
                if (((PlayerAircraft)Owner).NanoPoints >= NanoCost)
                {
                    // Volley size is 4 by default, 6 at ScoreLevel 2 and 8 at ScoreLevel 4 or
                    // higher; ScoreLevel 3 also gets 4.
                    int fireNumber = 4;
                    if (((PlayerAircraft)Owner).ScoreLevel == 2)
                    {
                        fireNumber = 6;
                    }
                    else if (((PlayerAircraft)Owner).ScoreLevel >= 4)
                    {
                        fireNumber = 8;
                    }


                    for (int i = 1; i <= fireNumber; i++)
                    {
                        AutoFollowMissile missile = new AutoFollowMissile(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_rocket);
                        // Half the volley goes to each side in 18-degree steps; with 6 missiles
                        // the angles are 18, 36 and 54 degrees either way.
                        if (i <= fireNumber/2)
                        {
                            missile.rotation = Owner.rotation - (float)(Math.PI / 2) * i / 5;
                        }
                        else
                        {
                            missile.rotation = Owner.rotation + (float)(Math.PI / 2) * (i - fireNumber/2) / 5;
                        }
                        missile.velocity = new Vector2((float)System.Math.Cos(missile.rotation), (float)System.Math.Sin(missile.rotation)) * this.ShotVelocity;
                        missile.position = Owner.position;
                        missile.Owner = Owner;
                        spriteManager.PlayerShots.Add(missile);
                    }
                    (Owner as PlayerAircraft).SetNP((Owner as PlayerAircraft).NanoPoints - NanoCost);
                    (Owner as PlayerAircraft).PlaySoundChat(soundManager, 0);
                    soundManager.PlaySound("usr_sg_hmis");
                }
            }
        }
    }
}
