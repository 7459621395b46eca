/*
 * Runs the repel shield special weapon. The generator stays on its owner's position. For a player,
 * a fresh press spawns a RepelShield for 5 times NanoCost, each call with the button still held
 * drains NanoCost, and releasing it or failing the switcher and points check removes the shield
 * and clears the owner's isShield. Enemies spawn a shield at no cost, with health tied to their
 * maximum health.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.AutomatedSprites;
using NanoSquad.SpriteManager;
using NanoSquad.GameElements;
using System.Collections.Generic;
using NanoSquad.SoundManager;

namespace NanoSquad.ControlledSprites
{
    public class RepelShieldGenerator : Shots
    {
        #region Fields
        /// <summary>
        /// Refers to the shield most recently spawned by this generator; the removal branches act
        /// on this reference.
        /// </summary>
        public RepelShield shield;
        #endregion
        #region Initialization
        /// <summary>
        /// Constructs a new repel shield generator.
        /// </summary>
        public RepelShieldGenerator(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {           
            scale = 1f;
            NanoCost=25;
            // With NanoCost 25, spawning costs 125 points and each held call costs 25.
            AttackMultiplier = 6;
        }
        #endregion
        #region Initialization
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // The generator is moved onto its owner before base Update, so everything in base
            // Update sees the owner's position.
            position = Owner.position;
            base.Update(gameTime, spriteManager,soundManager);
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            bool isFiring = NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState,
                ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);

            bool weaponSwitcherUp = NanoControls.WeaponSwitcherIsUp(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).keyboardState);

            bool stillPressed = NanoControls.SpecialWeaponIsStillPressed(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).keyboardState);

            bool endTrigger = NanoControls.SpecialWeaponEndTrigger(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState,
                ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);

            // The switcher must be up and at least five times NanoCost (125) available;
            // otherwise the else branch drops the shield.
            if (weaponSwitcherUp && ((PlayerAircraft)Owner).NanoPoints >= NanoCost * 5)
            {
                // Checked in order: a fresh press spawns, otherwise a held button drains,
                // otherwise a release removes; only one of the three runs per call.
                if (isFiring)
                {
                    ((PlayerAircraft)Owner).isFiring = true;
                    // The shield starts at opacity 0 and at the generator's scale. Its radius is
                    // half the texture width times that scale, so a 128-wide texture at scale 1
                    // gives 64.
                    shield = new RepelShield(spriteManager.spriteTexture.T_repelShield);
                    shield.alive = true;
                    shield.opacity = 0;
                    shield.position = Owner.position;
                    shield.scale = this.scale;
                    shield.circleRange = (int)((shield.texture.Width / 2) * shield.scale);
                    shield.HealthPoints = 99999999;
                    shield.Owner = this.Owner;
                    // The shield is queued through ToBeAddedSprites rather than added directly,
                    // and the full 125 points are deducted in the same call.
                    spriteManager.ToBeAddedSprites.Add(shield);
                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - (NanoCost * 5));
                    soundManager.PlaySound("bon_armor_re");
                }
                else if (stillPressed)
                {
                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);
                    ((PlayerAircraft)Owner).isFiring = true;
                }
                else if (endTrigger)
                {
                    // The shield is taken straight out of GameElements here, not queued in
                    // ToBeRemovedSprites, and the owner's isShield flag is cleared at the same
                    // time.
                    spriteManager.GameElements.Remove(shield);
                    Owner.isShield = false;
                }
            }
            else
            {
                // This branch runs on every call that fails the switcher or points check, whether
                // or not a shield is active.
                spriteManager.GameElements.Remove(shield);
                Owner.isShield = false;
            }
        }
        /// <summary>
        /// Spawns a shield with no points cost and no input check, and sets the owner's isShield at
        /// once.
        /// </summary>
        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            shield = new RepelShield(spriteManager.spriteTexture.T_repelShield);
            shield.alive = true;
            shield.opacity = 0;
            shield.position = Owner.position;
            shield.scale = 1;
            shield.circleRange = (int)((shield.texture.Width / 2) * shield.scale);
            // Shield health is five times the owner's maximum: an enemy with 400 max health gets a
            // 2000-point shield.
            shield.HealthPoints = ((Enemy)Owner).MaxHealthPoints * 5;
            ((Enemy)Owner).isShield = true ;
            shield.Owner = this.Owner;
            spriteManager.ToBeAddedSprites.Add(shield);
            soundManager.PlaySound("bon_armor_re");
        }

        #endregion
    }
}
