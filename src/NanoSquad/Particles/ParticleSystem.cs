#region Using Statements
using System;
using System.Collections.Generic;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace NanoSquad.Particles
{
    /// <summary>
    /// Base of the particle effects. It keeps a fixed pool of howManyEffects bursts of
    /// maxNumParticles each; AddParticles starts a burst, and a full pool drops the particles that
    /// do not fit. Subclasses set the tuning fields, blend mode and DrawOrder in
    /// InitializeConstants.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        #region Fields

        private static Random random = new Random();

        private GameStateManagementGame game;
        private string textureFileName;
        private Texture2D texture;
        private Vector2 origin;

        private Particle[] particles;
        private Queue<Particle> freeParticles;

        protected float minInitialSpeed, maxInitialSpeed;
        protected float minAcceleration, maxAcceleration;
        protected float minLifetime, maxLifetime;
        protected float minScale, maxScale;
        protected float minRotationSpeed, maxRotationSpeed;
        protected int minNumParticles, maxNumParticles;
        protected BlendState spriteBlendMode;

        #endregion

        #region Initialization

        /// <summary>
        /// InitializeConstants runs here, before the pool is sized from maxNumParticles.
        /// </summary>
        protected ParticleSystem(GameStateManagementGame game, int howManyEffects, string textureFileName)
            : base(game)
        {
            this.game = game;
            this.textureFileName = textureFileName;

            InitializeConstants();

            particles = new Particle[howManyEffects * maxNumParticles];
            freeParticles = new Queue<Particle>(particles.Length);
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i] = new Particle();
                freeParticles.Enqueue(particles[i]);
            }
        }

        protected abstract void InitializeConstants();

        /// <summary>
        /// Runs when the component is added to a running game.
        /// </summary>
        protected override void LoadContent()
        {
            texture = game.Content.Load<Texture2D>(textureFileName);
            origin = new Vector2(texture.Width / 2, texture.Height / 2);

            base.LoadContent();
        }

        #endregion

        #region Particles

        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Starts a burst of minNumParticles to maxNumParticles particles at where.
        /// </summary>
        public void AddParticles(Vector2 where)
        {
            int numParticles = random.Next(minNumParticles, maxNumParticles + 1);

            for (int i = 0; i < numParticles && freeParticles.Count > 0; i++)
                InitializeParticle(freeParticles.Dequeue(), where);
        }

        /// <summary>
        /// Sends the particle in a random direction; speed and acceleration act along that
        /// direction, so a negative acceleration slows it down.
        /// </summary>
        protected virtual void InitializeParticle(Particle p, Vector2 where)
        {
            float angle = RandomBetween(0, MathHelper.TwoPi);
            Vector2 direction = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));

            p.Initialize(where,
                direction * RandomBetween(minInitialSpeed, maxInitialSpeed),
                direction * RandomBetween(minAcceleration, maxAcceleration),
                RandomBetween(minLifetime, maxLifetime),
                RandomBetween(minScale, maxScale),
                RandomBetween(minRotationSpeed, maxRotationSpeed));
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            foreach (Particle p in particles)
            {
                if (p.Active)
                {
                    p.Update(dt);
                    if (!p.Active)
                        freeParticles.Enqueue(p);
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Uses the game's sprite batch, which GameplayScreen sets before the systems are made.
        /// Over its life a particle fades in and out (alpha 4t(1-t), peak at half life) and grows
        /// from 0.75 to 1 times its scale. The screen shake moves particles with the sprites.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = game.spriteBatch;

            spriteBatch.Begin(SpriteSortMode.Deferred, spriteBlendMode);

            foreach (Particle p in particles)
            {
                if (!p.Active)
                    continue;

                float normalizedLifetime = p.timeSinceStart / p.lifetime;
                float alpha = 4 * normalizedLifetime * (1 - normalizedLifetime);
                float scale = p.scale * (0.75f + 0.25f * normalizedLifetime);

                spriteBatch.Draw(texture, p.position + Shake.shakeAmount, null, Color.White * alpha,
                    p.rotation, origin, scale, SpriteEffects.None, 0);
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }

        #endregion
    }
}
