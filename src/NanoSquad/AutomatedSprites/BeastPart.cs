/*
 * Defines a heavy enemy segment that keeps a short history of its own rotations and positions and,
 * when it is a body part, fires cannonballs at a fixed rate. Each Update pushes the current pose
 * onto the front of two eight-entry lists, fires if due, and then runs the base Enemy update.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;


namespace NanoSquad.AutomatedSprites
{
    public class BeastPart : Enemy
    {
        /// <summary>
        /// Rotation history with index 0 newest and index 7 from eight updates back. The length
        /// stays at 8 because every insert is paired with a removal.
        /// </summary>
        public List<float> rotations;
        public List<Vector2> positions;
        public BeastPartType type;

        public BeastPart(Texture2D texture) : base(texture)
        {
            HealthPoints = 10000;
            alive = true;
            Score = 2000;
            rotationSpeed = .04f;
            Attack = 500;
            rotations = new List<float>();
            positions = new List<Vector2>();
            for(int i = 0; i < 8; i++)
            {
                rotations.Add(0);
            }

            for(int j = 0; j < 8; j++)
            {
                // Seeded with (1300, 360) so that all eight entries hold a defined pose before
                // eight updates have passed.
                positions.Add(new Vector2(1300, 360));
            }
            type = BeastPartType.Body;
            
            // Collision triangle relative to the sprite: apex 80 px ahead, base 80 px behind and
            // 126 px wide.
            Vector2[] coordinatesRelativeToPosition = 
            {
                new Vector2(80, 0),
                new Vector2(-80, 63),
                new Vector2(-80, -63)
            };
            Vector2[] worldCoords =
            {
                Vector2.Zero,
                Vector2.Zero,
                Vector2.Zero
            };
            listOfRelativeTriangles.Add(coordinatesRelativeToPosition);
            listOfTriangles.Add(worldCoords);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // The pose is recorded before base.Update runs, so entry 0 holds the pose from the
            // start of this update.
            rotations.Insert(0, rotation);
            rotations.RemoveAt(rotations.Count - 1);

            positions.Insert(0, position);
            positions.RemoveAt(positions.Count - 1);

            // Fires when counter is a multiple of 10, which is once every 10 updates, and only for
            // Body parts.
            if(type == BeastPartType.Body && counter % 10 == 0)
            {
                FireCannonBall(spriteManager, soundManager, false, -15);
            }
            counter++;
            base.Update(gameTime, spriteManager, soundManager);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);
        }
    }
}
