/*
 * Sets up a particle system for large explosions. It fixes ranges for speed, lifetime, scale,
 * rotation and particles per burst, and draws with additive blending. Each particle's acceleration
 * is then replaced so that its velocity is cancelled over its lifetime.
 */
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using NanoSquad.SoundManager;

namespace NanoSquad.Particles
{
    /// <summary>
    /// Custom particle system for creating a big explosion.
    /// </summary>
    public class BigExplosionParticleSystem : ParticleSystem
    {
        public BigExplosionParticleSystem(GameStateManagementGame game, int howManyEffects, string textureFileName) : base(game, howManyEffects, textureFileName)
			{
			}
        
        protected override void InitializeConstants()
        {
            minInitialSpeed = 40;
            maxInitialSpeed = 200;

            minAcceleration = -30;
            maxAcceleration = -50;

            minLifetime = 0.5f;

            maxLifetime = 1.0f;

            minScale = .9f;
            maxScale = 3f;


            //How many particles to generate per burst of ExplodeEffect
            minNumParticles = 3;
            maxNumParticles = 5;

            minRotationSpeed = -MathHelper.PiOver4;

            maxRotationSpeed = MathHelper.PiOver4;


            // Additive blending brightens overlapping particles; DrawOrder 200 sets this system's
            // place in the draw order.
            spriteBlendMode = BlendState.Additive;
            DrawOrder = 200;

        }

        protected override void InitializeParticle(Particle p, Vector2 where)
        {
            base.InitializeParticle(p, where);

            // Whatever acceleration the base set is replaced. Because v + aL = 0, a constant
            // acceleration brings the velocity to zero exactly at the end of life: speed 200 with
            // lifetime 1.0 gives an opposing acceleration of 200.
            p.acceleration = -p.velocity / p.lifetime;
        }
    }
}
