/*
 * Defines a boss that is a body carrying eleven weapon enemies, each a separate sprite. The
 * constructor places the weapons around the body, scales their health up and sets the boss's
 * health pool to the sum of theirs. Every Update first slows the scrolling background. It then
 * moves the body and all weapons by the first background element's velocity, recomputes boss
 * health from the live weapon totals, and fires effects based on that total. GenerateEnemyUnits
 * must create the boss, register it and its weapons with the sprite manager, and hook it to the
 * boss HUD.
 */
namespace NanoSquad.AutomatedSprites
{
    #region Using Statements
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using NanoSquad.AI;
    using NanoSquad.SoundManager;
    using NanoSquad.SpriteManager;
    #endregion

    public class Boss2 : Enemy
    {

        #region Fields (1)

        private bool loaded, smokeOnce;
        public List<Enemy> bossWeapons; 
        #endregion

        #region Constructors (1)

        /// <summary>
        /// Weapons 0 to 3 are rocket launchers, 4 is a tank cannon, 5 to 8 are more launchers, 9 is
        /// a tank rifle and 10 is a half-scale cannon. Update and Clone depend on these exact
        /// indices.
        /// </summary>
        public Boss2(Texture2D texture, Texture2D rocketLauncher, Texture2D cannon, Texture2D rifle)
            : base(texture)
        {
            bossWeapons = new List<Enemy>();
            this.position.X = 1530;
            this.position.Y = 360;
            // The body is turned by PI, so its texture is drawn flipped.
            rotation = (float)(Math.PI);
            velocity.X = 1;
            scale = 1;
            alive = true;
            Attack = 700;
            smokeOnce = loaded =  false;
            counter = 1;
            this.Score = 10000;
            ai = new Boss2AI(this);
            bossWeapons.Add(new RocketLauncher(rocketLauncher));
            bossWeapons.Add(new RocketLauncher(rocketLauncher));
            bossWeapons.Add(new RocketLauncher(rocketLauncher));
            bossWeapons.Add(new RocketLauncher(rocketLauncher));
            bossWeapons.Add(new TankCannon(cannon));
            bossWeapons.Add(new RocketLauncher(rocketLauncher));
            bossWeapons.Add(new RocketLauncher(rocketLauncher));
            bossWeapons.Add(new RocketLauncher(rocketLauncher));
            bossWeapons.Add(new RocketLauncher(rocketLauncher));
            bossWeapons.Add(new TankRifle(rifle));
            bossWeapons.Add(new Cannon(rifle));
            // Position is the body's centre, so subtracting half the texture size gives its
            // top-left corner. This launcher sits 100 right and 120 down from that corner,
            // measured to its own centre.
            bossWeapons[0].position = new Vector2(100 + rocketLauncher.Width / 2, 120 + rocketLauncher.Height / 2 ) + position - new Vector2(texture.Width / 2, texture.Height / 2) ;
            bossWeapons[1].position = new Vector2(100 + rocketLauncher.Width / 2, -1 * (100 + rocketLauncher.Height / 2)) + position - new Vector2(texture.Width / 2, -1 * texture.Height / 2);
            bossWeapons[2].position = new Vector2(-1 * (60 + rocketLauncher.Width / 2), 110 + rocketLauncher.Height / 2) + position - new Vector2(-1 * texture.Width / 2, texture.Height / 2);
            bossWeapons[3].position = new Vector2(-1 * (60 + rocketLauncher.Width / 2), -1 * (120 + rocketLauncher.Height / 2)) + position - new Vector2(-1 * texture.Width / 2, -1 * texture.Height / 2);
            bossWeapons[5].position = new Vector2(-1 * (60 + rocketLauncher.Width / 2), 140 + rocketLauncher.Height / 2) + position - new Vector2(-1 * texture.Width / 2, texture.Height / 2);
            bossWeapons[6].position = new Vector2(-1 * (60 + rocketLauncher.Width / 2), -1 * (150 + rocketLauncher.Height / 2)) + position - new Vector2(-1 * texture.Width / 2, -1 * texture.Height / 2);
            bossWeapons[7].position = new Vector2(-1 * (120 + rocketLauncher.Width / 2), 140 + rocketLauncher.Height / 2) + position - new Vector2(-1 * texture.Width / 2, texture.Height / 2);
            bossWeapons[8].position = new Vector2(-1 * (120 + rocketLauncher.Width / 2), -1 * (150 + rocketLauncher.Height / 2)) + position - new Vector2(-1 * texture.Width / 2, -1 * texture.Height / 2);

            // The tank cannon shares the body's centre, and the rifle and small cannon sit 60 and
            // 160 to its right.
            bossWeapons[4].position = position;
            bossWeapons[9].position.Y = position.Y;
            bossWeapons[9].position.X = position.X + 60;
            bossWeapons[10].position = bossWeapons[9].position + new Vector2(100, 0);
            bossWeapons[10].scale = 0.5f;
            bossWeapons[7].rotation = -(float)Math.PI / 2;
            bossWeapons[8].rotation = (float)Math.PI / 2;
            foreach (Enemy enemy in bossWeapons)
            {
                // Each weapon's current health is multiplied by 25 and then copied into its
                // maximum. A weapon starting at 40 therefore gets 1000 for both.
                enemy.MaxHealthPoints = enemy.HealthPoints = enemy.HealthPoints*25;
            }
            // Boss health is not its own value but the sum of all eleven weapons' maximums. The
            // HUD and the half-health check in Update read this sum.
            MaxHealthPoints = HealthPoints = bossWeapons[0].MaxHealthPoints + bossWeapons[1].MaxHealthPoints +
                 bossWeapons[2].MaxHealthPoints + bossWeapons[3].MaxHealthPoints + bossWeapons[4].MaxHealthPoints +
                 bossWeapons[5].MaxHealthPoints + bossWeapons[6].MaxHealthPoints + bossWeapons[7].MaxHealthPoints +
                 bossWeapons[8].MaxHealthPoints + bossWeapons[9].MaxHealthPoints + bossWeapons[10].MaxHealthPoints;

        }
        #endregion

        #region Methods (4)
        public override Sprite Clone()
        {
            // Only three textures are needed because weapon 9's texture is the rifle texture,
            // which weapon 10 also uses.
            return new Boss2(texture, bossWeapons[0].texture, bossWeapons[4].texture, bossWeapons[9].texture);
        }
        public void LoadShotsOnce(SpriteManager spriteManager)
        {
        }
        public override void Update(GameTime gameTime, SpriteManager spriteManager, SoundManager soundManager)
        {
            foreach (Sprite sprite in spriteManager.BackgroundElements)
            {
                // Each update trims 0.001 from every Background element still moving right.
                // Scrolling therefore eases off until the velocity is no longer positive.
                if (sprite is Background && sprite.velocity.X > 0)
                    sprite.velocity.X -= 0.001f;
            }
            // The body and weapons adopt the first background element's velocity and subtract it,
            // so they drift with the scenery. The body starts at X 1530 and slides left more
            // slowly as the scrolling slows.
            this.velocity = spriteManager.BackgroundElements[0].velocity;
            bossWeapons[0].position -= velocity;
            bossWeapons[1].position -= velocity;
            bossWeapons[2].position -= velocity;
            bossWeapons[3].position -= velocity;
            this.position -= velocity;
            bossWeapons[4].position -= velocity;
            bossWeapons[5].position -= velocity;
            bossWeapons[6].position -= velocity;
            bossWeapons[7].position -= velocity;
            bossWeapons[8].position -= velocity;
            bossWeapons[9].position -= velocity;
            bossWeapons[10].position -= velocity;
            foreach (Enemy enemy in bossWeapons)
            {
                // A destroyed weapon is clamped to zero. For example, a weapon at -30 would
                // otherwise lower the summed boss health below what the other weapons still hold.
                if (enemy.HealthPoints <= 0)
                {
                    enemy.HealthPoints = 0;
                }
            }
            this.HealthPoints = bossWeapons[0].HealthPoints + bossWeapons[1].HealthPoints +
                 bossWeapons[2].HealthPoints + bossWeapons[3].HealthPoints + bossWeapons[4].HealthPoints +
                 bossWeapons[5].HealthPoints + bossWeapons[6].HealthPoints + bossWeapons[7].HealthPoints +
                 bossWeapons[8].HealthPoints + bossWeapons[9].HealthPoints + bossWeapons[10].HealthPoints;
            // Death is decided by every weapon's alive flag, not by the summed health reaching
            // zero.
            if(!bossWeapons[10].alive &&
                !bossWeapons[0].alive &&
                        !bossWeapons[1].alive &&
                        !bossWeapons[2].alive &&
                        !bossWeapons[3].alive &&
                        !bossWeapons[4].alive &&
                        !bossWeapons[5].alive &&
                        !bossWeapons[6].alive &&
                        !bossWeapons[7].alive &&
                        !bossWeapons[8].alive &&
                        !bossWeapons[9].alive)
            {
                // Removal goes through the deferred list, and the large explosion and smoke appear
                // at the body's centre.
                spriteManager.ToBeRemovedSprites.Add(this);
                spriteManager.bigExplosion.AddParticles(position);
                spriteManager.smoke.AddParticles(position);
            }
            // The threshold is half the pool plus the tank cannon's full maximum. For example,
            // with a pool of 11000 and a cannon maximum of 1000, the cannon switches to triple
            // shots and firing once total health falls to 6500. The cast assumes index 4 is still
            // the TankCannon.
            if(HealthPoints <= MaxHealthPoints/2+bossWeapons[4].MaxHealthPoints)
            {
                ((TankCannon)bossWeapons[4]).loadTri = true;
                ((TankCannon)bossWeapons[4]).fire = true;
            }
            // The counter starts at 1, so the battle music restarts after 599 updates and then
            // every 600.
            counter++;
            if (counter % 600 == 0)
            {
                soundManager.PlaySound("InGame-Hazza3Battle");
            }
            base.Update(gameTime, spriteManager, soundManager);
        }

        public static void GenerateEnemyUnits(SpriteManager spriteManager, int type, int level)
        {
            if (type == 1)
            {
                // Only type 1 spawns anything, and the level argument is not used.
                Boss2 boss = new Boss2(spriteManager.spriteTexture.T_TankBody, spriteManager.spriteTexture.T_RocketLauncher,
                    spriteManager.spriteTexture.T_TankCannon, spriteManager.spriteTexture.T_TankRifleStationary);
                // The body goes into the background list, which Update scans and whose first
                // element's velocity it copies. Each weapon is queued separately as its own
                // sprite.
                spriteManager.BackgroundElements.Add(boss);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[0]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[1]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[2]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[3]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[4]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[5]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[6]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[7]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[8]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[9]);
                spriteManager.ToBeAddedSprites.Add(boss.bossWeapons[10]);
                // The HUD keeps a reference to the boss and shows its avatar. The battle music
                // starts immediately, ahead of the periodic replays in Update.
                spriteManager.bossHUD.boss = boss;
                spriteManager.bossHUD.bossAvatar = spriteManager.spriteTexture.T_BossHUDHazza3;
                spriteManager.soundManager.PlaySound("InGame-Hazza3Battle");
            }
        }

        #endregion
    }
}
