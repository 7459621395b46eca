/*
 * Defines a boss cannon enemy that turns toward the nearest player aircraft and fires a charging
 * rifle at a fixed interval. The rifle needs the sprite manager's textures, so it is built on the
 * first Update rather than in the constructor, guarded by the loaded flag. The rifle must exist
 * before the firing check in the same Update runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using NanoSquad.ControlledSprites;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace NanoSquad.AutomatedSprites
{
    public class FinalBossCanon : Enemy
    {
     
        /// <summary>
        /// Null until the first Update creates it; every shot goes through this one instance.
        /// </summary>
        ChargingRifle rifle;

        bool loaded; 
       


        /// <summary>
        /// Faces left (pi radians) and adds two collision triangles. Each offset triangle goes into
        /// listOfRelativeTriangles together with a three-point triangle at the same index in
        /// listOfTriangles.
        /// </summary>
        public FinalBossCanon(Texture2D texture)
            : base(texture)
        {
            rotation = MathHelper.Pi;
            rotationSpeed = 0.025f;
            scale = 0.25f;
            alive = true;
            MaxHealthPoints = HealthPoints = 500000;
            Attack = 700;
            // Counter starts at 1, so the check in Update first passes on the 60th call (counter
            // 60) and then every 60 calls after that.
            counter = 1;
            this.Score = 10000;

            Vector2[] relativeTriangle1 = { new Vector2(160,0), new Vector2(160,45) ,new Vector2(-160,45) };
            Vector2[] relativeTriangle2 = { new Vector2(-160,0), new Vector2(-160,45) ,new Vector2(160,-45) };
            Vector2[] triangle1 = { new Vector2(0, 0), new Vector2(0, 0), new Vector2(0, 0) };
            Vector2[] triangle2 = { new Vector2(0, 0), new Vector2(0, 0), new Vector2(0, 0) };
            listOfRelativeTriangles.Add(relativeTriangle1);
            listOfTriangles.Add(triangle1);

            listOfRelativeTriangles.Add(relativeTriangle2);
            listOfTriangles.Add(triangle2);
            
        }

        public override Sprite Clone()
        {
            return new FinalBossCanon(texture);
        }

        /// <summary>
        /// Builds a new rifle at scale 2 each time it is called, owned by this cannon and dealing
        /// this cannon's Attack. Update calls it only once.
        /// </summary>
        public void LoadShotsOnce(SpriteManager.SpriteManager spriteManager)
        {
          
                rifle = new ChargingRifle(Attack, spriteManager.spriteTexture.T_rocket );
                rifle.scale = 2;
                rifle.Owner = this;

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Aiming happens only when a player aircraft is found; with none left the cannon keeps
            // its current rotation.
            PlayerAircraft target = GetTheNearestAircraft(spriteManager.PlayerSprites);
            if (target != null)
            {
                float distance = Vector2.Distance(position, target.position);
                AutoTargetSprite(target, distance);
            }

            // Must come before the firing check below, because rifle is still null until this
            // runs.
            if (loaded == false)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }
          

            base.Update(gameTime, spriteManager, soundManager);



            if (counter % 60 == 0)
            {
				
					rifle.EnemyFire(spriteManager, soundManager);
            }
             
            counter++;
        }
    }
}
