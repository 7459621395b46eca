using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

// Local references
using NanoSquad.ControlledSprites;   // for PlayerAircraft, gun
using NanoSquad.SpriteManager;       // for SpriteManager,Sprites
using NanoSquad.SoundManager;

namespace NanoSquad.AutomatedSprites
{
    /// <summary>
    /// This class is a enemy designed to be an boss of the game.
    /// 
    /// Type: Drone
    /// Role: AttackFighter
    /// Boss Position: 2
    /// </summary>
    public class TwinBlades : Enemy
    {
        #region Class Member Fields

        /// <summary>
        /// reference to its big wings
        /// </summary>
        public Wings wings;

        /// <summary>
        /// reference to its other big wings
        /// </summary>
        public Wings wings2;

        /// <summary>
        /// Selnetec section if it merges out
        /// </summary>
        public Selnetec selnetec;

        /// <summary>
        /// Fentelor section if it merges out
        /// </summary>
        public Fentelor fentelor;

        private bool loaded;
        
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor - Create boss entity 
        /// </summary>
        /// <param name="texture">texture for this sprite</param>
        public TwinBlades(Texture2D texture,Texture2D rotateWing, Selnetec selnetec, Fentelor fentelor)
            : base(texture)
        {
            // Both halves are reset here so a boss built from reused parts starts merged, with
            // fresh counters.
            this.fentelor = fentelor;
            this.selnetec = selnetec;
            fentelor.requestMerge = false;
            selnetec.requestMerge = false;
            
            fentelor.counter = 0;
            selnetec.counter = 0;
            
            // Both wings share one texture and start 150 pixels above and below the body, 50
            // behind it.
            wings = new Wings(rotateWing);
            wings2 = new Wings(rotateWing);
            wings.scale = 0.3f;
            wings2.scale = 0.3f;
            position.X = 1280f;
            position.Y = 300f;
            wings.position.X = position.X - 50;
            wings.position.Y = position.Y + 150;
            wings2.position.X = position.X - 50;
            wings2.position.Y = position.Y - 150;

            // Pi turns the sprite to face left, toward the players entering from the left side.
            rotation = MathHelper.Pi ;

            // horizontal speed
            velocity.X = 5;

            // vertical speed
            velocity.Y = 2;

            scale = 0.6f;
            alive = true;
            // Health and maximum are set together so the boss HUD bar starts full.
            MaxHealthPoints = HealthPoints = 2000000;
            Attack = 700;
            rotationSpeed = 0.05f;
            // Counter starts at 1, so the modulo timers in Update do not fire on the first frame.
            counter = 1;
            
            this.Score = 10000;

            // Vector2 is for three corners of enemy boundary triangles   
            Vector2[] left;
            Vector2[] right;
            Vector2[] leftA;
            Vector2[] rightA;
            
            // Two mirrored triangles cover the body; each entry is an offset from the position.
            left = new Vector2[]
            {
                new Vector2(255,0),
                new Vector2(-255,380),
                new Vector2(-255,-380),
            };

            right = new Vector2[]
            {
                new Vector2(-255,0),
                new Vector2(255,380),
                new Vector2(255,-380),
            };

            leftA = new Vector2[]
            {
                Vector2.Zero,
                Vector2.Zero,
                Vector2.Zero
            };

            rightA = new Vector2[]
            {
                Vector2.Zero,
                Vector2.Zero,
                Vector2.Zero
            };

            // Add this triangles section to the same indexed list
            listOfRelativeTriangles.Add(left);
            // Each relative triangle must be added with its absolute twin at the same index.
            listOfTriangles.Add(leftA);

            listOfRelativeTriangles.Add(right);
            listOfTriangles.Add(rightA);
        }
        #endregion



        #region Class Methods

        /// <summary>
        /// Clone this instance and return it
        /// </summary>
        /// <returns>EnemyFigher - return the new cloned boss sprite</returns>
        public override Sprite Clone()
        {
            return new TwinBlades(texture, wings.texture, selnetec, fentelor);
        }
        /// <summary>
        /// Splits the boss into its two halves: each is revived at full health and placed at the
        /// right edge, and this sprite is queued for removal.
        /// </summary>
        public void deMerge(SpriteManager.SpriteManager spriteManager)
        {
            selnetec.position.X = 1270;
            fentelor.position.X = 1270f;
            fentelor.position.Y = 200;
            selnetec.alive = true;
            fentelor.alive = true;
            fentelor.HealthPoints = fentelor.MaxHealthPoints;
            selnetec.HealthPoints = selnetec.MaxHealthPoints;
            
            spriteManager.smoke.AddParticles(this.position);
            // Removal and additions go through the pending lists so the sprite collection is not
            // changed while it is being iterated.
            spriteManager.ToBeRemovedSprites.Add(this);
            spriteManager.ToBeAddedSprites.Add(selnetec);
            spriteManager.ToBeAddedSprites.Add(selnetec.wings);
            spriteManager.smoke.AddParticles(selnetec.position);
            spriteManager.ToBeAddedSprites.Add(fentelor);
            spriteManager.ToBeAddedSprites.Add(fentelor.wings);
            spriteManager.smoke.AddParticles(fentelor.position);
            // The HUD switches to the Fentelor half once the merged body is gone.
            spriteManager.bossHUD.boss = fentelor;
        }
        /// <summary>
        /// Update Boss
        /// </summary>
        /// <param name="gameTime">T - how much time has passed</param>
        /// <param name="spriteManager">ref- for the Sprites on the other layers </param>
        /// <param name="soundManager">ref- for the SFX on the other layers </param>
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager,
            NanoSquad.SoundManager.SoundManager soundManager)
        {
            // The HUD link needs the sprite manager, which is only available in Update, so it is
            // set on the first frame.
            if (!loaded)
            {
                spriteManager.bossHUD.boss = this;
                loaded = true;
            }
            // starting lines of boss bassed on velocity and position
            if (counter < 50)
            {
                // moving the boss left
                position.X -= velocity.X;
                // moving the wings left
                wings.position.X -= velocity.X;
                // moving the other wings left
                wings2.position.X -= velocity.X;
                // The halves follow the body during the entry move so they split from where the
                // body stood.
                fentelor.position = position;
                selnetec.position = position;
            }
            
            // standard strategy for Twin Blades, two barrage types
            // firing every 120 frames
            if (counter % 120 == 0)
            {
                // Fires through the halves' weapons, so both halves must keep their weapons while
                // merged.
                fentelor.missle.EnemyFire(spriteManager, soundManager);                
            }
            // firing every 240 frames
            if (counter % 240 == 0)
            {

                selnetec.blades.EnemyFire(spriteManager, soundManager);
            }
            // making them split for more attacks
            if (counter % 600 == 0 && GameData.numberOfPlayers > 1)
            {
                // With one player the boss never splits; with more it splits at frame 600, 1200
                // and so on.
                deMerge(spriteManager);
            }
            
            // call base class
            base.Update(gameTime, spriteManager,
                soundManager);
            counter++;
        }
        /// <summary>
        /// Only type 1 is handled; any other type adds nothing. Level is not used.
        /// </summary>
        public static void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            if (type == 1)
            {
                Enemy selnetec;
                Enemy fentelor;

                selnetec = new Selnetec(spriteManager.spriteTexture.SelnetecBody(),
                    spriteManager.spriteTexture.QuadSuperWeapon(),spriteManager.spriteTexture.SelnetecWings());

                fentelor = new Fentelor(spriteManager.spriteTexture.FentelorBody(), spriteManager.spriteTexture.FentelorWings(),
                    (Selnetec)selnetec);

                // Each half and its wings are queued separately so both are updated and drawn.
                spriteManager.ToBeAddedSprites.Add(selnetec);
                spriteManager.ToBeAddedSprites.Add(((Selnetec)selnetec).wings);
    
                spriteManager.ToBeAddedSprites.Add(fentelor);
                spriteManager.ToBeAddedSprites.Add(((Fentelor)fentelor).wings);
    
                spriteManager.bossHUD.boss = fentelor;
                spriteManager.bossHUD.bossAvatar = spriteManager.spriteTexture.T_BossHUDTwinBlades;
            }
        }
        #endregion

    }//end class
}//end namespace
