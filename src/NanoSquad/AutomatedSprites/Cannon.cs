/*
 * Defines an enemy cannon that drifts left from the bottom-right corner, turns toward the nearest
 * player aircraft and fires cannon balls at it from close range.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;

namespace NanoSquad.AutomatedSprites
{
    public class Cannon : Enemy
    {
        public Cannon(Texture2D loadedTexture)
            : base(loadedTexture)
        {
            // Starts at (1280, 720) with an x velocity of -3 and rotation Pi, so it faces left.
            position = new Vector2(1280, 720);
            rotationSpeed = 0.02f;
            scale = 1.0f;
            HealthPoints = 60000;
            Attack = 50;
            velocity.X = -3;
            rotation = MathHelper.Pi;

            this.Score = 500;

            // Collision shape in sprite-relative coordinates, with its point 105 units ahead. The
            // zeroed triangle added alongside it has the same three points.
            Vector2[] relativeTriangle =
                    {
                        new Vector2(105,  0),
                        new Vector2(-30, 40),
                        new Vector2(-30, -40)
                    };
            Vector2[] triangle =
                {
                    Vector2.Zero,
                    Vector2.Zero,
                    Vector2.Zero
                };
            listOfRelativeTriangles.Add(relativeTriangle);
            listOfTriangles.Add(triangle);
        }

        public override void LoadContent()
        {
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            ControlledSprites.PlayerAircraft target = GetTheNearestAircraft(spriteManager.PlayerSprites);

            if (target != null)
            {
                float distance = Vector2.Distance(position, target.position);
                AutoTargetSprite(target, distance);
                // counter advances only while a target exists, so shots come on counts 0, 10, 20
                // and so on, and only when the target is under 500 units away.
                if (counter % 10 == 0)
                {
                    if (distance < 500)
                    {
                        FireCannonBall(spriteManager, soundManager, false, 10.0f);
                    }
                }

                counter++;
            }

            base.Update(gameTime, spriteManager, soundManager);
        }

        public override Sprite Clone()
        {
            return new Cannon(texture);
        }

    }
}
