/*
 * Configures a particle system for tiny, brief sparks: 1 or 2 particles per effect, slow starts,
 * lifetimes of 0.05 to 0.1 seconds, additive blending and a late draw order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameStateManagement;

namespace NanoSquad.Particles
{
    public class SparkParticleSystem : ParticleSystem
    {
        public SparkParticleSystem(GameStateManagementGame game, int howManyEffects,
                                  string textureFileName)
            : base(game, howManyEffects, textureFileName)
        {
        }

        protected override void InitializeConstants()
        {
            minInitialSpeed = 0.1f;
            maxInitialSpeed = 0.2f;

            minAcceleration = 0.0f;
            maxAcceleration = 0.0f; 

            minLifetime = 0.05f;
            maxLifetime = 0.10f;

            minScale = 0.5f;
            maxScale = 1f;

            minNumParticles = 1;
            maxNumParticles = 2;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // additive blending is very good at creating fiery effects.
            spriteBlendMode = BlendState.Additive;

            // In XNA, a higher DrawOrder on a drawable component draws it later, so these sparks
            // appear over components with lower values.
            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where)
        {
            base.InitializeParticle(p, where);

            // Replaces the zero acceleration range above with one that brings each particle to a
            // stop exactly at the end of its life: velocity v with lifetime 0.1 gives acceleration
            // -10v, and v - 10v * 0.1 = 0.
            p.acceleration = -p.velocity / p.lifetime;
        }
    }
}
