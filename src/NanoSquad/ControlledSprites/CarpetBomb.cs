/*
 * Implements a bomb shot that spins, slows down as it flies and then bursts, damaging every
 * opposing sprite within a radius. Players fire it as a special weapon that costs NanoPoints and
 * releases a fan of 4, 6 or 8 small bombs depending on score level. Enemies fire a fan of 6 with
 * no cost, and two enemy types get fixed damage and wider ranges. During each Update a bomb loses
 * 0.025 of ShotVelocity until that reaches 0.2 or less, then Explode applies area damage, queues
 * the bomb for removal, adds particles and plays a sound that the shared killingExplosionCounter
 * limits.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.AutomatedSprites;
using NanoSquad.Particles;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace NanoSquad.ControlledSprites
{
    /// <summary>
    /// A single CarpetBomb serves both as the weapon an aircraft holds, through Fire and EnemyFire,
    /// and as the class of each bomb those methods spawn.
    /// </summary>
    public class CarpetBomb : Shots
    {
        #region Fields
        SpriteManager.SpriteManager sManager;
        bool once = false;
        Sprite target;
        int stallCounter = 0;
        #endregion
        #region Initialization
        /// <summary>
        /// Constructs a new carpet bomb.
        /// </summary>
        public CarpetBomb(int attackPower,Texture2D loadedTexture)
            : base(attackPower,loadedTexture)
        {
            // AttackPower is the given power times 50: a player Attack of 10 gives 500. Enemy
            // bombs pass Attack * 3, so an Attack of 4 gives 4 * 3 * 50 = 600 unless overridden
            // below.
            scale = 1f;
            rotationSpeed = .05f;
            counter =400;
            ShotVelocity = 3;
            AttackMultiplier = 50;
            AttackPower = (int)(attackPower * AttackMultiplier);
            NanoCost=2000;
            circleRange = 30;
        }
        #endregion
        #region Update
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // The sprite manager is stored on the first Update call only; the once flag keeps
            // later calls from reassigning it.
            if (!once)
            {
                sManager = spriteManager;
                once = true;
            }
            base.Update(gameTime, spriteManager, soundManager);
            // Starting from 3, ShotVelocity drops 0.025 per update, so a bomb flies for about 112
            // updates before the else branch detonates it.
            if (ShotVelocity > .2)
                ShotVelocity -= .025f;
            else Explode(spriteManager);
            // Movement scales by ShotVelocity twice, once when velocity was built at firing and
            // again here. With both values at 3, the first step moves 9 units, and the step
            // shrinks as this bomb's own ShotVelocity decays.
            position += (velocity * ShotVelocity);
            rotation += .1f;
        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            ((Enemy)Owner).GetTheNearestAircraft(spriteManager.PlayerSprites);
            // The fan is split in halves with no bomb straight ahead: i = 1..3 turn left and i =
            // 4..6 turn right, by PiOver4 * k / 5, which is 9, 18 and 27 degrees.
            for (int i = 1; i <= 6; i++)
            {
                CarpetBomb missile = new CarpetBomb(((Enemy)Owner).Attack * 3, spriteManager.spriteTexture.T_MOAB);
                if (i <= 3)
                    missile.rotation = Owner.rotation - (((MathHelper.PiOver4) * i) / 5);
                else
                    missile.rotation = Owner.rotation + (((MathHelper.PiOver4) * (i-3)) / 5);
                // Heading is taken from cos and sin of the new rotation, scaled by the
                // ShotVelocity of the firing instance, not the new bomb's.
                missile.velocity = new Vector2((float)Math.Cos(missile.rotation), (float)Math.Sin(missile.rotation)) * ShotVelocity;
                missile.position = Owner.position;
                missile.Owner = this.Owner;
                missile.rotationSpeed = .025f;
                // Shadow and FinalBossCarpet owners replace the computed AttackPower with fixed
                // values and get a larger circleRange; other enemy owners keep Attack * 3 * 50 and
                // a range of 30.
                if (Owner is Shadow)
                {
                    missile.circleRange = 50;
                    missile.AttackPower=20000;
                }
                else if (Owner is FinalBossCarpet)
                {
                    missile.circleRange = 100;
                    missile.AttackPower = 10000;
                }
                spriteManager.EnemyShots.Add(missile);
            }
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // SpecialWeapon is given both current and previous pad and keyboard states, so the
            // press is judged by comparing the two frames.
            bool isFiring = NanoControls.SpecialWeapon(((PlayerAircraft)Owner).playerIndex, ((PlayerAircraft)Owner).gamePadState,
                ((PlayerAircraft)Owner).previousGamePadState, ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);
            if (isFiring)
            {
                ((PlayerAircraft)Owner).isFiring = true;
                // isFiring is set on the owner even when the 2000-point check below fails and
                // nothing is launched.
                if (((PlayerAircraft)Owner).NanoPoints >= NanoCost)
                {
                    ((PlayerAircraft)Owner).GetTheNearestEnemy(spriteManager.EnemySprites);
                    int bombCount = 4;
                    // Range is reset to the level-1 value on every shot so a previous higher-level
                    // value does not carry over.
                    circleRange = 30;
                    // ScoreLevel 2 gives 6 bombs, 4 or higher gives 8, and every other level,
                    // including 3, stays at 4 bombs.
                    if (((PlayerAircraft)Owner).ScoreLevel == 2)
                    {
                        bombCount = 6;
                        circleRange = 40;
                    }
                    else if (((PlayerAircraft)Owner).ScoreLevel >= 4)
                    {
                        bombCount = 8;
                        circleRange = 50;
                    }
                    for (int i = 1; i <= bombCount; i++)
                    {
                        // Player bombs use the owner's Attack without the enemy multiplier of 3,
                        // and are drawn at half scale.
                        CarpetBomb missile = new CarpetBomb(((PlayerAircraft)Owner).Attack, spriteManager.spriteTexture.T_MOAB);
                        missile.scale = .5f;
                        // Half the bombs go left and half go right: with 8 bombs, i = 1..4 turn
                        // left and i = 5..8 turn right, each side by 9 to 36 degrees.
                        if (i <= bombCount/2)
                            missile.rotation = Owner.rotation - (((MathHelper.PiOver4) * i) / 5);
                        else
                            missile.rotation = Owner.rotation + (((MathHelper.PiOver4) * (i - bombCount/2)) / 5);
                        missile.velocity = new Vector2((float)Math.Cos(missile.rotation), (float)Math.Sin(missile.rotation)) * ShotVelocity;
                        missile.position = Owner.position;
                        missile.Owner = this.Owner;
                        missile.circleRange = circleRange;
                        spriteManager.PlayerShots.Add(missile);
                    }
                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);
                    ((PlayerAircraft)Owner).PlaySoundChat(soundManager,0);
                    soundManager.PlaySound("uspg_bomb");
                }
            }
        }
        #endregion

        #region Explosion
        public void Explode(SpriteManager.SpriteManager spriteManager)
        {
            // Blast radius is 50 for enemy owners and for player level 1 or 3, 60 at level 2 and
            // 70 at level 4 or higher; the circleRange values set elsewhere do not change it.
            int range = 50;
            if (Owner is PlayerAircraft)
            {
                if (((PlayerAircraft)Owner).ScoreLevel == 2)
                    range = 60;
                else if (((PlayerAircraft)Owner).ScoreLevel >= 4)
                    range = 70;
                foreach (Enemy enemy in spriteManager.EnemySprites)
                {
                    // Enemies with isShield set take no damage. Beast enemies take damage but are
                    // never killed by this blast, even at zero or less health.
                    if (Vector2.Distance(position, enemy.position) <= range && !enemy.isShield)
                    {
                        if (Vector2.Distance(position, enemy.position) <= range)
                        {
                            enemy.HealthPoints -= AttackPower;
                        }
                        if (enemy.HealthPoints <= 0 && !(enemy is Beast))
                        {
                            spriteManager.KillEnemy(enemy, this);
                        }
                    }
                }
            }
            if (Owner is Enemy)
            {
                foreach (PlayerAircraft player in spriteManager.PlayerSprites)
                {
                    // Shielded players are skipped; any other player in range loses AttackPower
                    // and is passed to KillPlayer once health is zero or below.
                    if (Vector2.Distance(position, player.position) <= range && !player.isShield)
                    {
                        if (Vector2.Distance(position, player.position) <= range)
                        {
                            player.HealthPoints -= AttackPower;
                        }
                        if (player.HealthPoints <= 0)
                        {
                            spriteManager.KillPlayer(player, this);
                        }
                    }
                }
            }

            // After damage is applied the bomb queues itself for removal and marks itself dead, so
            // the sprite manager removes it on its next pass.
            spriteManager.ToBeRemovedSprites.Add(this);
            alive = false;
            spriteManager.explosion.AddParticles(position);
            // The sound plays only when the shared counter is zero and then sets it to 4; while it
            // is nonzero, other bursts play no sound from here.
            if (spriteManager.killingExplosionCounter == 0)
            {
                spriteManager.soundManager.PlaySound("exp_small");
                spriteManager.killingExplosionCounter = 4;
            }

        }
        #endregion
    }
}
