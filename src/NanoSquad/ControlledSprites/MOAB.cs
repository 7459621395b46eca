/*
 * Implements a player's special bomb shot. Fire spends nano points to launch a new MOAB from the
 * owner's position. Update spins it, slows it each frame, pulses its glow and size, and detonates
 * it once it has nearly stopped. Explode deals its boosted attack to every opponent in range, with
 * shields blocking, and queues its own removal with an explosion effect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.AutomatedSprites;
using Microsoft.Xna.Framework.Input;
using NanoSquad.SoundManager;

namespace NanoSquad.ControlledSprites
{
    /// <summary>
    /// Describes the behavior of the MOAB Shot.
    /// </summary>
    public class MOAB : Shots
    {
        public MOAB(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            this.scale = 1f;
            this.AttackMultiplier = 100f;
            // The multiplier of 100 turns an owner attack of 7 into 700 damage per target caught
            // in the blast.
            this.AttackPower = (int)(attackPower * this.AttackMultiplier);
            this.ShotVelocity = 3.15f;
            this.NanoCost = 3000;
            this.circleRange = 20;
        }

        public override void LoadContent()
        {
        }
        private bool glowIncrease; // if true then glow, else un-glow
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            rotation += 0.1f;

            // ShotVelocity drops by 0.025 per frame from 3.15, so it falls to 0.2 after about 118
            // frames and the bomb explodes.
            if (ShotVelocity > .2)
                ShotVelocity -= 0.025f;
            else
                Explode(spriteManager);

            // Opacity rises by 5 while scale shrinks by 0.01, and the reverse, turning at 250 and
            // 100, so the bomb is brightest when it is smallest.
            if (glowIncrease)
            {
                opacity += 5;
                scale -= 0.01f;
                if (opacity >= 250f)
                {
                    glowIncrease = false;
                }
            }
            else
                if (!glowIncrease)
                {
                    opacity -= 5;
                    scale += 0.01f;
                    if (opacity <= 100f)
                    {
                        glowIncrease = true;
                    }
                }
            // velocity already carries the ShotVelocity factor applied in Fire and is scaled here
            // by the current ShotVelocity again. If launched at 3.15, the first step is 3.15 ×
            // 3.125 ≈ 9.8 units, and the step shrinks as the bomb slows.
            position = position + (this.velocity * ShotVelocity);
            base.Update(gameTime, spriteManager, soundManager);
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Fire casts Owner to PlayerAircraft throughout and detects the button from the
            // owner's current and previous gamepad and keyboard states.
            bool fire = NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState,
                                                        ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState,
                                                        ((PlayerAircraft)Owner).previousKeyboardState);
            if (fire)
            {

                ((PlayerAircraft)Owner).isFiring = true;
                // isFiring is set on any press, even without enough points; only an owner holding
                // at least NanoCost (3000) gets a bomb.
                if (((PlayerAircraft)Owner).NanoPoints >= NanoCost)
                {
                    MOAB newShot = new MOAB(((PlayerAircraft)Owner).Attack, texture);
                    newShot.rotation = this.Owner.rotation;
                    newShot.velocity = new Vector2(
                        (float)Math.Cos(newShot.rotation),
                        (float)Math.Sin(newShot.rotation))
                        * ShotVelocity;
                    // The new bomb starts at the owner's position and aims along the owner's
                    // rotation, and the owner is passed on for Explode to read.
                    newShot.position = this.Owner.position;
                    newShot.Owner = this.Owner;

                    // The bomb is added straight to PlayerShots, not to a pending list, and the
                    // cost is deducted at once.
                    spriteManager.PlayerShots.Add(newShot);
                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);
                    ((PlayerAircraft)Owner).PlaySoundChat(soundManager, 0);
                    soundManager.PlaySound("uspg_bomb");
                }
            }
        }


        public void Explode(SpriteManager.SpriteManager spriteManager)
        {
            if (Owner is PlayerAircraft)
            {
                // The base value is 150, 170 at ScoreLevel exactly 2 and 200 at 4 or above, so
                // level 3 falls back to 150. Damage reaches twice this distance: 300, 340 or 400
                // units.
                int distance = 150;
                if (((PlayerAircraft)Owner).ScoreLevel == 2)
                    distance = 170;
                if (((PlayerAircraft)Owner).ScoreLevel >= 4)
                    distance = 200;
                foreach (AutomatedSprites.Enemy enemy in spriteManager.EnemySprites)
                {
                    if (enemy is NanoSquad.AutomatedSprites.Shadow)
                    {

                        NanoSquad.AutomatedSprites.Shadow sh = (NanoSquad.AutomatedSprites.Shadow)enemy;
                        // A Shadow with its shield up takes no damage at any distance.
                        if (!sh.Sheild)
                            if (Vector2.Distance(position, sh.position) <= distance * 2)
                                (sh).HealthPoints -= AttackPower;
                    }
                    else
                        if (Vector2.Distance(position, enemy.position) <= distance * 2)
                            enemy.HealthPoints -= AttackPower;
                    // This check runs for every enemy in the list, inside or outside the blast.
                    // Any non-Beast enemy already at zero or less health is also passed to
                    // KillEnemy here.
                    if (enemy.HealthPoints <= 0)
                        if (!(enemy is NanoSquad.AutomatedSprites.Beast))
                            spriteManager.KillEnemy(enemy, this);
                }
                // The bomb is queued for removal and marked dead. The explosion sound plays only
                // while the shared counter is zero, which then resets to explosionLimit.
                spriteManager.ToBeRemovedSprites.Add(this);
                alive = false;
                spriteManager.bigExplosion.AddParticles(position);
                if (spriteManager.killingExplosionCounter == 0)
                {
                    spriteManager.soundManager.PlaySound("exp_small");
                    spriteManager.killingExplosionCounter = spriteManager.explosionLimit;
                }
            }
            // An enemy-owned bomb reaches 400 units and spares a Defender with its shield up.
            // Players only lose health here, with no kill call. If the owner is neither a player
            // nor an enemy, nothing happens and the bomb is not removed.
            if (Owner is AutomatedSprites.Enemy)
            {
                int distance = 200;

                foreach (PlayerAircraft player in spriteManager.PlayerSprites)
                {
                    if (player is Defender)
                    {

                        Defender sh = (Defender)player;
                        if (!sh.isShield)
                            if (Vector2.Distance(position, player.position) <= distance * 2)
                                player.HealthPoints -= AttackPower;
                    }
                    else
                        if (Vector2.Distance(position, player.position) <= distance * 2)
                            player.HealthPoints -= AttackPower;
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
    }//END MOAB Class
} //END MOAB namespace
