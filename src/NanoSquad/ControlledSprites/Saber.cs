/*
 * Provides a beam weapon attached to its owner: each update snaps its position and rotation to the
 * owner, and it is marked non-removeable. Fire drives a held weapon through storedSaber. A fresh
 * press spawns a saber; holding the button drains NanoCost on every call, rescales the saber by
 * score level and pulses its opacity. Releasing the button, letting go of the weapon switcher, or
 * dropping below five times the cost queues the saber for removal. Draw scales the texture by
 * vectorScale times scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad;
using NanoSquad.AutomatedSprites;
using NanoSquad.GameElements;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;

namespace NanoSquad.ControlledSprites
{
    public class Saber : Shots
    {
        /// <summary>
        /// The saber this template spawned; Fire later mutates and removes it, so each template
        /// drives one active saber at a time.
        /// </summary>
        private Saber storedSaber;
        private SpriteManager.SpriteManager sManager = null;
        private bool once = false;
        public bool isHitting = false;
        private bool glowIncrease = true;

        public Saber(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            // X is narrowed to 0.75 while Y stays 1; with scale 5 the drawn scale is 3.75 by 5.
            vectorScale = Vector2.One;
            vectorScale.X = 0.75f;
            scale = 5;
            rotationSpeed = 0.05f;

            counter = 400;
            ShotVelocity = 3;
            AttackMultiplier = 1;
            AttackPower = (int)(attackPower * AttackMultiplier);
            NanoCost = 30;
            // The pivot sits 10 pixels in from the left edge at half height, so the beam extends
            // forward from the owner.
            center = new Vector2(10, texture.Height / 2);

            Removeable = false;
            // Collision triangle from the pivot to 100 ahead, 12 wide at the far end.
            Vector2[] relativePoints = new Vector2[3] { new Vector2(0, 0), new Vector2(100, 6), new Vector2(100, -6) };
            Vector2[] worldPoints = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };


            listOfRelativeTriangles.Add(relativePoints);
            listOfTriangles.Add(worldPoints);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if (!once)
            {
                sManager = spriteManager;
                once = true;
            }
            if (Owner is PlayerAircraft)
            {
                // A player-owned saber is queued for removal once its owner is dead or inactive.
                if (!Owner.alive || !Owner.isActive)
                {
                    spriteManager.ToBeRemovedSprites.Add(this);
                }
            }
            base.Update(gameTime, spriteManager, soundManager);
            if (!isHitting && vectorScale.X < 0.75 && counter % 60 == 0)
            {
                this.isHitting = false;
            }
            counter++;
            // Set after the base update so the saber stays locked to the owner for drawing.
            position = Owner.position;
            rotation = Owner.rotation;
        }

        /// <summary>
        /// Empty, so enemy-owned sabers never fire.
        /// </summary>
        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            float offset = 0.5f * Owner.texture.Width * scale / ShotVelocity;

            bool specialWeapon = NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);

            bool weaponSwitcherUp = NanoControls.WeaponSwitcherIsUp(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).keyboardState);

            bool stillPressed = NanoControls.SpecialWeaponIsStillPressed(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).keyboardState);

            bool endTrigger = NanoControls.SpecialWeaponEndTrigger(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);


            // Requires the weapon switcher held and at least 5 × 30 = 150 NanoPoints. When either
            // condition fails, the else branch queues storedSaber for removal.
            if (weaponSwitcherUp && ((PlayerAircraft)Owner).NanoPoints >= NanoCost * 5)
            {
                if (specialWeapon)
                {
                    ((PlayerAircraft)Owner).isFiring = true;
                    if (((PlayerAircraft)Owner).NanoPoints >= this.NanoCost)
                    {
                        storedSaber = new Saber(((PlayerAircraft)Owner).Attack, this.texture);

                        storedSaber.rotation = Owner.rotation;
                        storedSaber.position = Owner.position;
                        storedSaber.Owner = Owner;
                        storedSaber.scale = this.scale;



                        spriteManager.PlayerShots.Add(storedSaber);
                        ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - this.NanoCost);
                        ((PlayerAircraft)Owner).PlaySoundChat(soundManager, 0);
                        soundManager.PlaySound("bon_armor_re");
                    }
                }
                else if (stillPressed)
                {
                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - this.NanoCost);
                    ((PlayerAircraft)Owner).isFiring = true;
                    // While held, each call deducts NanoCost (30). ScoreLevel 2 doubles attack
                    // with 2×2 scale; level 4 or more quadruples it with 3×3 scale and blue set to
                    // 0; any other level, including 3, only sets Y scale to 1. Example: Attack 10
                    // at level 4 gives 40.
                    if (((PlayerAircraft)Owner).ScoreLevel == 2 && storedSaber != null)
                    {
                        storedSaber.AttackPower = (int)(((PlayerAircraft)Owner).Attack * AttackMultiplier * 2);
                        storedSaber.vectorScale.Y = 2;
                        storedSaber.vectorScale.X = 2;


                    }
                    else if (((PlayerAircraft)Owner).ScoreLevel >= 4 && storedSaber != null)
                    {
                        storedSaber.AttackPower = (int)(((PlayerAircraft)Owner).Attack * AttackMultiplier * 4);
                        storedSaber.vectorScale.Y = 3;
                        storedSaber.vectorScale.X = 3;
                        storedSaber.blue = 0;

                    }
                    else if (storedSaber != null)
                    {
                        storedSaber.vectorScale.Y = 1;
                    }
                    // Opacity swings between about 0.78 and 0.98 in steps of 0.04 while held, giving
                    // a pulsing glow.
                    if (storedSaber != null && storedSaber.glowIncrease)
                    {
                        storedSaber.opacity += 0.04f;
                        if (storedSaber.opacity >= 0.98f)
                        {
                            storedSaber.glowIncrease = false;

                        }
                    }
                    else if (storedSaber != null && !storedSaber.glowIncrease)
                    {
                        storedSaber.opacity -= 0.04f;
                        if (storedSaber.opacity <= 0.78f)
                        {
                            storedSaber.glowIncrease = true;

                        }
                    }



                }
                else if (endTrigger)
                {
                    // Releasing the button queues the saber for removal.
                    spriteManager.ToBeRemovedSprites.Add(storedSaber);
                }
            }
            else
            {
                spriteManager.ToBeRemovedSprites.Add(storedSaber);

            }
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The colour channels are cast to int and the colour is multiplied by opacity. At
            // level 4 the drawn scale is 3 × 5 = 15 on each axis.
            spriteBatch.Draw(texture, position, null, new Color((int)(red), (int)green, (int)blue) * opacity,
                rotation, center, vectorScale * scale, spriteEffect, 0);
        }

    }
}
