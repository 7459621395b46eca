/*
 * Fills the range fields of ParticleSystem for a burst of smoke. The constructor passes the game,
 * the effect count and the texture name straight to the base class.
 */
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace NanoSquad.Particles
{
    /// <summary>
    /// Custom particle system creates an expanding ball of smoke.
    /// </summary>
    public class ExplosionSmokeParticleSystem : ParticleSystem
    {
        public ExplosionSmokeParticleSystem(GameStateManagementGame game, int howManyEffects, string textureFileName)
            : base(game, howManyEffects, textureFileName)
        {
            
        }


        /// <summary>
        /// Initializes the properties of the explosion particle system.
        /// </summary>
        protected override void InitializeConstants()
        {
            minInitialSpeed = 20;
            maxInitialSpeed = 200;

            minAcceleration = -10;
            maxAcceleration = -50;

            minLifetime = 1;
            maxLifetime = 2.5f;

            minScale = 1.0f;
            maxScale = 2.0f;

            // Each burst spawns between 10 and 20 particles.
            minNumParticles = 10;
            maxNumParticles = 20;

            // Rotation speed ranges from minus to plus pi/4, so particles may spin either way.
            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // Alpha blending draws the smoke as translucent layers instead of adding brightness.
            spriteBlendMode = BlendState.AlphaBlend;

            // A DrawOrder of 100 places this system after game components with lower DrawOrder
            // values in the draw pass.
            DrawOrder = 100;
        }

    }
}
