/*
 * Implements a charged shot for player aircraft. Pressing the special weapon spawns a tiny shot at
 * the nose, holding grows it, and releasing it at full size launches it with power and hit radius
 * scaled by its size. Fire runs one cycle or two side-cannon cycles per call depending on
 * ScoreLevel, each with its own shot field and stage flags. A held shot is re-anchored every call
 * by removing it from PlayerShots and queueing it again. Update moves and spins shots, and
 * EnemyFire launches a full-size shot at once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.AutomatedSprites;

namespace NanoSquad.ControlledSprites
{
    public class ChargingRifle : Shots
    {
        /// <summary>
        /// Shot being charged by the single cannon. It is set to a new ChargingRifle on press and
        /// cleared to null once launched.
        /// </summary>
        public ChargingRifle rifle;
        /// <summary>
        /// rifle2 and rifle3 hold the two side cannons' charging shots, used when ScoreLevel is 2
        /// or higher.
        /// </summary>
        public ChargingRifle rifle2;
        public ChargingRifle rifle3;

        /// <summary>
        /// Stage flags per cannon, where the first digit is the cannon (1 to 3). The x1 flag is set
        /// on press, x2 while held, and x3 on a full release. Flags x1 and x2 are cleared when a
        /// charge is dropped.
        /// </summary>
        public bool stage11;
        public bool stage12;
        public bool stage13;

        public bool stage21;
        public bool stage22;
        public bool stage23;

        public bool stage31;
        public bool stage32;
        public bool stage33;

        public ChargingRifle(int attackPower, Texture2D loadedTexture): base(attackPower, loadedTexture)
        {
            scale = 1f;
            ShotVelocity = 20f;
            AttackMultiplier = 100;
            // Stored power is the caller's attack times 100; for example, attack 50 gives 5000
            // before any size scaling.
            AttackPower = (int)(attackPower * AttackMultiplier);
            NanoCost = 1000;

            // Hit radius starts at half the texture height and is multiplied by the shot's scale
            // at launch.
            circleRange = texture.Height / 2;
        }
        public override void LoadContent()
        {
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Enemy-owned shots have their blue and green colour components zeroed.
            if (Owner is Enemy)
            {
                blue = 0;
                green = 0;
            }
            base.Update(gameTime, spriteManager, soundManager);
            // Velocity is added after base.Update, once per update.
            position += velocity;

            // When the owner is dead or inactive, the held rifle is queued for removal and every
            // stage flag is cleared, so no charge carries on.
            if (!Owner.alive || !Owner.isActive)
            {
                spriteManager.ToBeRemovedSprites.Add(rifle);
                stage11 = stage21 = stage31 = false;
                stage12 = stage22 = stage32 = false;
                stage13 = stage23 = stage33 = false;
               
            }
            
            rotation += 0.1f;
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
           

            // Every Owner cast here assumes a PlayerAircraft; any other owner throws
            // InvalidCastException.
            bool buttonPressed = NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);
            bool buttonUp = NanoControls.WeaponSwitcherIsUp(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).keyboardState);

            // buttonPressed and releaseKey compare the current input with the previous input,
            // while holding and buttonUp read only the current state. Each cannon below steps
            // through its stages using these four values.
            bool holding = NanoControls.SpecialWeaponIsStillPressed(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).keyboardState);

           
            bool releaseKey = NanoControls.SpecialWeaponEndTrigger(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);

            #region scorelevel<2
            // Runs for every ScoreLevel other than 2, while the side-cannon blocks below run for 2
            // and above. Only Attacker owners charge.
            if (((PlayerAircraft)Owner).ScoreLevel != 2)
            {
                if (Owner is Attacker)
                {
                    // Charging needs buttonUp and at least NanoCost (1000) nano points. Otherwise
                    // the else branch drops the charge and clears stages 1 and 2.
                    if (buttonUp && ((PlayerAircraft)Owner).NanoPoints >= NanoCost)            //firing for scorelevel<2
                    {
                        // offset is measured in update steps: velocity, whose length is
                        // ShotVelocity, times offset gives half the owner's scaled width. Example:
                        // width 100 at scale 1 gives offset 2.5 and a 50 px push ahead.
                        float offset = 0.5f * Owner.texture.Width * Owner.scale / ShotVelocity;

                        if (buttonPressed)
                        {
                            ((PlayerAircraft)Owner).isFiring = true;
                            // Press: a new shot starts at scale 0.05 and is queued for adding.
                            rifle = new ChargingRifle(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_cannonball);
                            rifle.alive = true;


                            // The weapon's own position plus a unit vector (sin, cos) of the
                            // owner's rotation; the offset step below then moves it forward.
                            rifle.position = position + new Vector2((float)Math.Sin(Owner.rotation), (float)Math.Cos(Owner.rotation));


                            rifle.rotation = rotation;
                            rifle.scale = 0.05f;
                            rifle.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;


                            rifle.position += rifle.velocity * offset;
                            rifle.Owner = Owner;


                            spriteManager.ToBeAddedSprites.Add(rifle);

                            stage11 = true;

                            soundManager.PlaySound("energy_charge_gun");




                        }
                        else if (rifle != null && holding != false && stage11 == true)
                        {
                            ((PlayerAircraft)Owner).isFiring = true;
                            // Hold: the shot is pulled out of PlayerShots, re-anchored to the
                            // aircraft and queued again, so it follows the ship instead of flying
                            // off.
                            spriteManager.PlayerShots.Remove(rifle);


                            rifle.alive = true;

                            rifle.position = Owner.position + new Vector2((float)Math.Sin(Owner.rotation), (float)Math.Cos(Owner.rotation));


                            rifle.rotation += 0.1f;
                            // Grows by 0.01 per call up to about 2, so going from 0.05 to launch
                            // size 1 takes about 95 held calls.
                            if (rifle.scale < 2f)
                            {
                                rifle.scale += 0.01f;
                            }
                            rifle.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;


                            rifle.position += rifle.velocity * offset;
                            rifle.Owner = Owner;


                            spriteManager.ToBeAddedSprites.Add(rifle);
                            // counter stops increasing once it reaches 6.
                            if (counter <= 5)
                            {
                                counter += 1;
                            }

                            stage12 = true;



                        }
                        else if (rifle != null)
                        {

                            // A release only counts after at least one held call has set stage12.
                            if (releaseKey && stage12 == true)
                            {


                                // Launch: the shot is re-queued aligned with the ship, and its
                                // AttackPower and circleRange are multiplied by scale. Example:
                                // 5000 power at scale 1.5 becomes 7500.
                                if (rifle.scale >= 1f)
                                {
                                    spriteManager.PlayerShots.Remove(rifle);
                                    rifle.alive = true;

                                    rifle.position = Owner.position + new Vector2((float)Math.Sin(Owner.rotation), (float)Math.Cos(Owner.rotation));

                                    rifle.rotation = Owner.rotation;
                                    rifle.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;


                                    rifle.position += rifle.velocity * offset;
                                    rifle.Owner = Owner;

                                    rifle.AttackPower = (int)(rifle.AttackPower * rifle.scale);
                                    rifle.circleRange = (int)(rifle.circleRange * rifle.scale);


                                    spriteManager.ToBeAddedSprites.Add(rifle);
                                    stage13 = true;
                                    // Nano points are charged and sounds played only below level
                                    // 2; at higher levels this cannon launches at no cost.
                                    if (((PlayerAircraft)Owner).ScoreLevel < 2)
                                    {
                                        ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);
                                        ((PlayerAircraft)Owner).PlaySoundChat(soundManager, 0);
                                        soundManager.PlaySound("exp_user");
                                    }
                                    // Clearing rifle ends this cycle, so the next press creates a
                                    // fresh shot.
                                    rifle = null;



                                }
                                else
                                {
                                    // Released before reaching scale 1: the charge is dropped and
                                    // the stages reset.
                                    stage11 = false;
                                    stage12 = false;
                                    spriteManager.PlayerShots.Remove(rifle);
                                }



                            }



                        }


                    }
                    else
                    {
                        stage11 = false;
                        stage12 = false;
                        spriteManager.PlayerShots.Remove(rifle);
                    }

                }
            }
            #endregion
            #region scorelevel>=2 front canon
            // First side cannon, for ScoreLevel 2 and above. It runs the same press, hold and
            // release cycle using rifle2 and stages 21 to 23.
            if (((PlayerAircraft)Owner).ScoreLevel >= 2)
            {
                if (Owner is Attacker)
                {
                    if (buttonUp && ((PlayerAircraft)Owner).NanoPoints >= NanoCost)            //firing for scorelevel>2
                    {
                        float offset = 0.5f * Owner.texture.Width * Owner.scale / ShotVelocity;

                        if (buttonPressed)
                        {
                            ((PlayerAircraft)Owner).isFiring = true;
                            rifle2 = new ChargingRifle(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_cannonball);
                            rifle2.alive = true;


                            // The side offset is perpendicular to the facing; at rotation 0 it is
                            // (0, 37.5). The −offset/2 step below then moves the shot a quarter of
                            // the owner's scaled width behind, for example 25 px for width 100.
                            rifle2.position = position + new Vector2(-(37.5f) * (float)Math.Sin(Owner.rotation), (37.5f) * (float)Math.Cos(Owner.rotation));


                            rifle2.rotation = rotation;
                            rifle2.scale = 0.05f;
                            rifle2.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;


                            rifle2.position += rifle2.velocity * -offset / 2;
                            rifle2.Owner = Owner;


                            spriteManager.ToBeAddedSprites.Add(rifle2);

                            stage21 = true;





                        }
                        else if (rifle2 != null && holding != false && stage21 == true)
                        {
                            ((PlayerAircraft)Owner).isFiring = true;
                            spriteManager.PlayerShots.Remove(rifle2);
                            rifle2.alive = true;

                            rifle2.position = Owner.position + new Vector2(-(37.5f) * (float)Math.Sin(Owner.rotation), (37.5f) * (float)Math.Cos(Owner.rotation));


                            // A held side shot spins 0.1 rad per call and grows exactly like the
                            // single cannon's shot.
                            rifle2.rotation += 0.1f;
                            if (rifle2.scale < 2f)
                            {
                                rifle2.scale += 0.01f;
                            }
                            rifle2.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;
                            rifle2.position += rifle2.velocity * -offset / 2;
                            rifle2.Owner = Owner;


                            spriteManager.ToBeAddedSprites.Add(rifle2);

                            if (counter <= 5)
                            {
                                counter += 1;
                            }

                            stage22 = true;



                        }
                        else if (rifle2 != null)
                        {

                            if (releaseKey && stage22 == true)
                            {


                                // Launching rifle2 costs no nano points and plays no sound; for
                                // this pair, the cost is taken when rifle3 is released.
                                if (rifle2.scale >= 1f)
                                {
                                    spriteManager.PlayerShots.Remove(rifle2);
                                    rifle2.alive = true;

                                    rifle2.position = Owner.position + new Vector2(-(37.5f) * (float)Math.Sin(Owner.rotation), (37.5f) * (float)Math.Cos(Owner.rotation));

                                    rifle2.rotation = Owner.rotation;
                                    rifle2.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;


                                    rifle2.position += rifle2.velocity * -offset / 2;
                                    rifle2.Owner = Owner;

                                    rifle2.AttackPower = (int)(rifle2.AttackPower * rifle2.scale);
                                    rifle2.circleRange = (int)(rifle2.circleRange * rifle2.scale);


                                    spriteManager.ToBeAddedSprites.Add(rifle2);
                                    stage23 = true;

                                    rifle2 = null;

                                }
                                else
                                {
                                    stage21 = false;
                                    stage22 = false;
                                    spriteManager.PlayerShots.Remove(rifle2);
                                }



                            }



                        }




                    }
                    else
                    {
                        stage21 = false;
                        stage22 = false;
                        spriteManager.PlayerShots.Remove(rifle2);
                    }
                }
            }
            #endregion
            
            #region scorelevel>=2 lower canon
            // Second side cannon, mirrored from the first: at rotation 0 its offset is (0, −37.5).
            if (((PlayerAircraft)Owner).ScoreLevel >= 2)
            {
                

                if (Owner is Attacker)
                {
                    if (buttonUp && ((PlayerAircraft)Owner).NanoPoints >= NanoCost)            //firing for scorelevel>2
                    {
                        float offset = 0.5f * Owner.texture.Width * Owner.scale / ShotVelocity;

                        if (buttonPressed)
                        {
                            ((PlayerAircraft)Owner).isFiring = true;
                            rifle3 = new ChargingRifle(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_cannonball);
                            rifle3.alive = true;


                            rifle3.position = position + new Vector2((37.5f) * (float)Math.Sin(Owner.rotation), -(37.5f) * (float)Math.Cos(Owner.rotation));


                            rifle3.rotation = rotation;
                            rifle3.scale = 0.05f;
                            rifle3.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;


                            rifle3.position += rifle3.velocity * -offset / 2;
                            rifle3.Owner = Owner;


                            spriteManager.ToBeAddedSprites.Add(rifle3);

                            stage31 = true;

                            
                            


                        }
                        else if (rifle3 != null && holding != false && stage31 == true)
                        {
                            ((PlayerAircraft)Owner).isFiring = true;
                            spriteManager.PlayerShots.Remove(rifle3);
                            rifle3.alive = true;

                            rifle3.position = Owner.position + new Vector2((37.5f) * (float)Math.Sin(Owner.rotation), -(37.5f) * (float)Math.Cos(Owner.rotation));


                            rifle3.rotation += 0.1f;
                            if (rifle3.scale < 2f)
                            {
                                rifle3.scale += 0.01f;
                            }
                            rifle3.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;
                            rifle3.position += rifle3.velocity * -offset / 2;
                            rifle3.Owner = Owner;


                            spriteManager.ToBeAddedSprites.Add(rifle3);

                            if (counter <= 5)
                            {
                                counter += 1;
                            }

                            stage32 = true;



                        }
                        else if (rifle3 != null)
                        {

                            if (releaseKey && stage32 == true)
                            {


                                if (rifle3.scale >= 1f)
                                {
                                    spriteManager.PlayerShots.Remove(rifle3);
                                    rifle3.alive = true;

                                    rifle3.position = Owner.position + new Vector2((37.5f) * (float)Math.Sin(Owner.rotation), -(37.5f) * (float)Math.Cos(Owner.rotation));

                                    rifle3.rotation = Owner.rotation;
                                    rifle3.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;


                                    rifle3.position += rifle3.velocity * -offset / 2;
                                    rifle3.Owner = Owner;

                                    rifle3.AttackPower = (int)(rifle3.AttackPower * rifle3.scale);
                                    rifle3.circleRange = (int)(rifle3.circleRange * rifle3.scale);

                                    
                                    spriteManager.ToBeAddedSprites.Add(rifle3);
                                    // This release deducts NanoCost once for both side cannons and
                                    // plays the chat and explosion sounds.
                                    stage33 = true;
                                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);
                                    ((PlayerAircraft)Owner).PlaySoundChat(soundManager, 0);
                                    soundManager.PlaySound("exp_user");
                                    rifle3 = null;

                                }
                                else
                                {
                                    stage31 = false;
                                    stage32 = false;
                                    spriteManager.PlayerShots.Remove(rifle3);
                                }



                            }



                        }

                        


                    }
                    else
                    {
                        // This drop also runs whenever buttonUp is false or nano points are below
                        // NanoCost.
                        stage31 = false;
                        stage32 = false;
                        spriteManager.PlayerShots.Remove(rifle3);
                    }

                }
            }
            #endregion
        
            

        }
        /// <summary>
        /// Enemy shots skip charging and launch at once at scale 2, which doubles power and radius.
        /// Example: Attack 400 gives 40000 base power, which becomes 80000.
        /// </summary>
        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            float offset = 0.5f * Owner.texture.Width * Owner.scale / ShotVelocity;

            rifle = new ChargingRifle(((Enemy)Owner).Attack, spriteManager.spriteTexture.T_cannonball);
            rifle.alive = true;
            rifle.rotation = rotation;
            rifle.Owner = Owner;
            rifle.velocity = new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation)) * ShotVelocity;
            // Starts half the owner's texture height ahead along its facing; for example, height
            // 80 at rotation 0 places it 40 px to the right.
            rifle.position = Owner.position + new Vector2((float)Math.Cos(Owner.rotation) * Owner.texture.Height/2, (float)Math.Sin(Owner.rotation) * Owner.texture.Height / 2);
            rifle.rotation = Owner.rotation;
            rifle.scale = 2;
            rifle.AttackPower = (int)(rifle.AttackPower * rifle.scale);
            rifle.circleRange = (int)(rifle.circleRange * rifle.scale);
            spriteManager.ToBeAddedSprites.Add(rifle);
                      

        }



    }
}
