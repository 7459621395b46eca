/*
 * Configures a particle system for explosions. Each effect emits 3 to 5 particles with speeds 40
 * to 200, lifetimes 0.5 to 1.0, scales 0.3 to 1.0 and spin within ±π/4, drawn with additive
 * blending at draw order 200.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameStateManagement;
namespace NanoSquad.Particles
{
    public class ExplosionParticleSystem : ParticleSystem
    {

        public ExplosionParticleSystem(GameStateManagementGame game, int howManyEffects, String textureFileName)
            : base(game, howManyEffects, textureFileName){

        }

        protected override void InitializeConstants()
        {

            minInitialSpeed = 40;
            maxInitialSpeed = 200;

            minAcceleration = 0.0f;
            maxAcceleration = 0.0f;

            minLifetime = 0.5f;
            maxLifetime = 1.0f;

            minScale = 0.3f;
            maxScale = 1.0f;

            minNumParticles = 3;
            maxNumParticles = 5;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            spriteBlendMode = BlendState.Additive;

            DrawOrder = 200;

        }
        protected override void InitializeParticle(Particle p, Vector2 where)
        {

            // Runs first, so the velocity and lifetime read below are the values this call left on
            // the particle. Acceleration of -v/lifetime cancels the starting velocity over the
            // lifetime; for example, speed 200 over 0.5 gives -400. The minimum lifetime of 0.5
            // keeps the divisor non-zero.
            base.InitializeParticle(p, where);

            //as the particle goes, it slows down.
            p.acceleration = -p.velocity / p.lifetime;
        }
    }
}
