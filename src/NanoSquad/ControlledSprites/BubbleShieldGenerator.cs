/*
 * Special weapon that spawns a BubbleShield sprite around its owner. For a player owner, Fire
 * reads the special-weapon and weapon-switcher controls on each call: a fresh press creates the
 * shield and spends NanoPoints, holding the button keeps draining them, and releasing it or
 * failing the entry condition removes the shield from GameElements. For an enemy owner, EnemyFire
 * creates a shield whose health is three times the enemy's maximum and marks the owner as
 * shielded. Update keeps the generator on its owner and spins it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.GameElements;
using NanoSquad.AutomatedSprites;
namespace NanoSquad.ControlledSprites
{
    public class BubbleShieldGenerator : Shots
    {
        /// <summary>
        /// The most recent shield created. Each EnemyFire call or fresh press replaces this
        /// reference, and removals act only on the shield it holds.
        /// </summary>
        public BubbleShield shield;
        public BubbleShieldGenerator(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            scale = 0.75f;
            NanoCost = 20;
            AttackMultiplier = 8;
            // AttackPower is eight times the value given; for example, 50 becomes 400.
            AttackPower = (int)(attackPower * AttackMultiplier);

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {

            // Position is copied from Owner on every update, so Owner must be set before the first
            // Update.
            position = Owner.position;

            rotation += 0.01f;

            base.Update(gameTime, spriteManager, soundManager);
           
        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            shield = new BubbleShield(spriteManager.spriteTexture.T_bubbleShield);
            shield.alive = true;
            shield.opacity = 0;
            shield.position = Owner.position;
            shield.scale = 1.25f;
            // Collision radius is half the texture width times the scale; for example, a
            // 200-pixel-wide texture at 1.25 gives 125.
            shield.circleRange = (int)(((shield.texture.Width / 2) * shield.scale));
            shield.Owner = Owner ;
            // Owner is cast to Enemy here, so this path requires an enemy owner.
            shield.HealthPoints = ((Enemy)Owner ).MaxHealthPoints*3;
            spriteManager.ToBeAddedSprites.Add(shield);
            shield.Owner.isShield = true;
        }
        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Fire requires a PlayerAircraft owner because of this cast.
            PlayerAircraft player = (PlayerAircraft)Owner;

            bool clickOnSpecialWeaponActivate = NanoControls.SpecialWeapon(player.playerIndex, player.gamePadState, player.previousGamePadState,
                                                         player.keyboardState, player.previousKeyboardState);

            bool weaponSwitcherUp = NanoControls.WeaponSwitcherIsUp(player.playerIndex, player.gamePadState, player.keyboardState);

            bool specialWeaponStillPressed = NanoControls.SpecialWeaponIsStillPressed(player.playerIndex, player.gamePadState,
                                                        player.keyboardState);
            bool specialWeaponReleased = NanoControls.SpecialWeaponEndTrigger(player.playerIndex, player.gamePadState, player.previousGamePadState,
                                      player.keyboardState, player.previousKeyboardState); 

            // Needs the weapon switcher up and at least 5 × NanoCost = 100 points. When either
            // fails, the shield is removed on every call.
            if (weaponSwitcherUp && player.NanoPoints >= NanoCost * 5)
            {
                // Trace with 300 NanoPoints: the press leaves 200, six held calls drain 20 each
                // down to 80, and the next call falls to the else branch and removes the shield.
                if (clickOnSpecialWeaponActivate)
                {

                    player.isFiring = true;
                    // Player shields get a fixed, very high health instead of the owner-based
                    // value that EnemyFire uses.
                    shield = new BubbleShield(spriteManager.spriteTexture.T_bubbleShield);
                    shield.alive = true;
                    shield.opacity = 0;
                    shield.position = Owner.position;
                    shield.scale = 1;
                    shield.circleRange = (int)(((shield.texture.Width / 2) * shield.scale));
                    shield.HealthPoints = 99999999;
                    shield.Owner = Owner;
                    spriteManager.ToBeAddedSprites.Add(shield);

                    player.SetNP(player.NanoPoints - NanoCost * 5);

                    soundManager.PlaySound("bon_life_old");
                }
                else if (specialWeaponStillPressed)
                {
                    player.SetNP(player.NanoPoints - NanoCost);
                    player.isFiring = true;
                }
                else if (specialWeaponReleased)
                {
                    // Release removes the shield directly from GameElements rather than through a
                    // queued list, and clears the owner's shield flag.
                    spriteManager.GameElements.Remove(shield);
                    Owner.isShield = false;
                }


            }
            else
            {
                spriteManager.GameElements.Remove(shield);
                Owner.isShield = false;
            }

        }

    }
}
