/*
 * Provides the base sprite that game objects derive from, holding transform, tint, opacity and
 * collision triangles as public fields. Update resets part of the tint on a five-call cycle, then
 * rebuilds the world-space triangles from their relative shapes. Position, rotation and scale must
 * therefore be set before Update for the collision shapes to match. Turning is two steps: an angle
 * is picked, and SetTargetRotation then moves rotation toward it by rotationSpeed per call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.AutomatedSprites;

namespace NanoSquad.SpriteManager
{
    /// <summary>
    /// Abstract base for every on-screen object. It holds the transform, tint, opacity and hit
    /// shapes. Clone is not supported unless a subclass supplies its own.
    /// </summary>
    public abstract class Sprite
    {
        public virtual Sprite Clone() { throw new NotSupportedException(); }

        /// <summary>
        /// The texture must be non-null because its size is read here. Center uses integer halves,
        /// so a 65 by 40 texture gives (32, 20), and circleRange is half the width. rotationSpeed,
        /// rectangleList and isActive are not set, so they start at 0, null and false.
        /// </summary>
        public Sprite(Texture2D loadedTexture)
        {
            this.targetRotation = this.rotation = 0;
            this.scale = 1;
            this.vectorScale = Vector2.One;
            this.position = Vector2.Zero;
            this.texture = loadedTexture;
            this.center = new Vector2(texture.Width / 2, texture.Height / 2);
            this.velocity = Vector2.Zero;
            this.acceleration = Vector2.Zero;
            this.alive = true;
            this.rotateable = false;
            this.isDashed = false;
            this.isShield = false;
            this.isHit = false;
            this.opacity = 1f;
            rectangle = new Rectangle((int)position.X, (int)position.Y, texture.Width, texture.Height);
            counter = 0;
            spriteEffect = SpriteEffects.None;
            red = 255;
            blue = 255;
            green = 255;
            ColorChangeCounter = 0;
            this.listOfTriangles = new List<Vector2[]>();
            this.listOfRelativeTriangles = new List<Vector2[]>();
            this.circleRange = this.texture.Width / 2;
        }

        public virtual void LoadContent()
        {
        }

        public virtual void Update(GameTime gameTime, SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // Green and blue are restored to 255 whenever the counter is a multiple of 5,
            // including the first call, so any change to them lasts at most five updates; red is
            // left as is.
            if (ColorChangeCounter % 5 == 0)
            {
                green = 255;
                blue = 255;
            }

            ColorChangeCounter++;

            this.UpdateTriangles();
        }

        public void UpdateTriangles()
        {
            for (int i = 0; i < listOfTriangles.Count; i++)
            {
                for (int j = 0; j < listOfTriangles[i].Length; j++)
                {
                    // Rotates each relative point by rotation, then scales it per axis and by
                    // scale, and adds position. Example: relative (10, 0), rotation Pi/2, scale 2
                    // and vectorScale one gives position + (0, 20). The relative list must have
                    // the same shape as listOfTriangles.
                    float x = (float)(listOfRelativeTriangles[i][j].X * Math.Cos(rotation) - listOfRelativeTriangles[i][j].Y * Math.Sin(rotation));
                    float y = (float)(listOfRelativeTriangles[i][j].X * Math.Sin(rotation) + listOfRelativeTriangles[i][j].Y * Math.Cos(rotation));
                    listOfTriangles[i][j] = position + new Vector2(x * vectorScale.X, y * vectorScale.Y) * scale;
                }
            }
        }

        public virtual void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The shake offset moves only the drawn image, not position or the triangles.
            spriteBatch.Draw(texture, position + Shake.shakeAmount, null, new Color((int)red, (int)green, (int)blue) * opacity, rotation, center, scale * vectorScale, spriteEffect, 0);
        }

        public void SetTargetRotation(float targetRotation)
        {
            // Angles are treated as lying in [0, 2Pi). When the two angles sit within a quarter
            // turn on opposite sides of zero, the sprite turns through zero. Example with speed
            // 0.1: rotation 0.2 toward 6.0 goes to 0.1, then 2Pi, then steps down through 6.183
            // and 6.083 and is clamped to 6.0.
            if (targetRotation > this.rotation)
            {
                if (this.rotation < MathHelper.PiOver2 && targetRotation > MathHelper.PiOver2 * 3)
                {
                    if (this.rotation > this.rotationSpeed)
                        this.rotation -= this.rotationSpeed;
                    else
                        this.rotation = MathHelper.TwoPi;
                }
                else
                {
                    this.rotation += this.rotationSpeed;
                    if (this.rotation > targetRotation)
                        this.rotation = targetRotation;
                }
            }
            else if (targetRotation < this.rotation)
            {
                if (targetRotation < MathHelper.PiOver2 && this.rotation > MathHelper.PiOver2 * 3)
                {
                    if (MathHelper.TwoPi - this.rotation > this.rotationSpeed)
                        this.rotation += this.rotationSpeed;
                    else
                        this.rotation = 0;
                }
                else
                {
                    this.rotation -= this.rotationSpeed;
                    if (this.rotation < targetRotation)
                        this.rotation = targetRotation;
                }
            }

            if (this.rotation > MathHelper.TwoPi)
                this.rotation -= MathHelper.TwoPi;
            else if (this.rotation < 0)
                this.rotation += MathHelper.TwoPi;
        }

        /// <summary>
        /// distance must be the distance between the two sprites, or the arcsine argument can leave
        /// [-1, 1] and give NaN. Example: offset (3,4), distance 5 gives asin(-0.6) = -0.64, plus
        /// Pi/2 = 0.93. An offset that lies exactly on an axis joins the quadrant beside it, so a
        /// target straight ahead to the right gives 0.
        /// </summary>
        public void AutoTargetSprite(Sprite sprite, float distance)
        {
            Vector2 vector = sprite.position - this.position;
            targetRotation = (float)Math.Asin((this.position.X - sprite.position.X) / distance);
            // The four cases reduce to the sign of the Y offset. A Y of 0 or more adds Pi/2 to the
            // arcsine, and a negative Y gives 3Pi/2 minus it. Example: offset (0, -5) with
            // distance 5 gives 3Pi/2.
            if (vector.X >= 0 && vector.Y >= 0)
                targetRotation += MathHelper.PiOver2;
            else if (vector.X < 0 && vector.Y < 0)
                targetRotation = MathHelper.Pi + (MathHelper.PiOver2 - targetRotation);
            else if (vector.X < 0 && vector.Y >= 0)
                targetRotation += MathHelper.PiOver2;
            else if (vector.X >= 0 && vector.Y < 0)
                targetRotation = MathHelper.Pi + (MathHelper.PiOver2 - targetRotation);
            // The sprite only turns by rotationSpeed toward the angle per call, so this must be
            // called repeatedly to finish a turn.
            this.SetTargetRotation(targetRotation);
        }

        public Enemy GetTheNearestEnemy(List<Sprite> list)
        {
            Enemy nearestEnemyToPlayer =null;
            
            int candidateCount=0;
            // Every element is cast to Enemy, so a list holding any other sprite type throws
            // InvalidCastException. An empty list returns null, and on equal distances the earlier
            // enemy is kept.
            foreach (Enemy enemy in list)
            {
                if (candidateCount == 0)
                {
                    candidateCount++;
                    nearestEnemyToPlayer = enemy;
                }
                else
                {
                    float distanceFromPlayer = Vector2.Distance(this.position, enemy.position);
                    float distanceFromNearestEnemyToPlayer = Vector2.Distance(this.position, nearestEnemyToPlayer.position);
                    if (distanceFromPlayer < distanceFromNearestEnemyToPlayer)
                    {
                        nearestEnemyToPlayer = enemy;
                    }
                } 
            }
            return nearestEnemyToPlayer;
        }

        public Texture2D texture;
        public Vector2 position;
        public float scale;
        public Vector2 vectorScale;
        public float rotation;
        public float targetRotation;
        /// <summary>
        /// Radians per SetTargetRotation call; 0 until set, since the constructor does not assign
        /// it.
        /// </summary>
        public float rotationSpeed;
        public Vector2 center;
        public Vector2 velocity;
        public Vector2 acceleration;
        public bool alive;
        public bool rotateable;
        public bool isDashed;
        public bool isShield;
        public bool isHit;
        public Rectangle rectangle;
        public List<Rectangle> rectangleList;
        public PlayerIndex playerIndex;
        public GamePadState previousGamePadState;
        public GamePadState gamePadState;
        public KeyboardState keyboardState;
        public KeyboardState previousKeyboardState;
        public int counter;
        public SpriteEffects spriteEffect;
        public byte red;
        public byte blue;
        public byte green;
        public float opacity;
        public int ColorChangeCounter;
        public int circleRange;
        /// <summary>
        /// World-space points rebuilt each Update from listOfRelativeTriangles by index, so both
        /// lists start empty and must be filled together.
        /// </summary>
        public List<Vector2[]> listOfTriangles;
        public List<Vector2[]> listOfRelativeTriangles;
        public bool isActive;

    }
}
