/*
 * Holds the state of one particle. Initialize resets it for reuse with zero age and a random
 * starting rotation, Update advances it by a time step, and Active stays true until its age
 * reaches lifetime.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
#endregion

namespace NanoSquad.Particles
{
    public class Particle
    {
        public Vector2 position;
        public Vector2 velocity;
        public Vector2 acceleration;
        public float lifetime;
        public float timeSinceStart;
        public float scale;
        public float rotation;
        public float rotationSpeed;
        public bool Active
        {
            get { return timeSinceStart < lifetime; }

        }

        public void Initialize(Vector2 position, Vector2 velocity, Vector2 acceleration, float lifetime, float scale, float rotationSpeed)
        {
            this.position = position;
            this.velocity = velocity;
            this.acceleration = acceleration;
            this.lifetime = lifetime;
            this.scale = scale;
            this.rotationSpeed = rotationSpeed;
            timeSinceStart = 0.0f;
            rotation = ParticleSystem.RandomBetween(0, MathHelper.TwoPi);
        }

        public void Update(float dt)
        {
            // Velocity changes before position, so the new velocity moves the particle. From rest,
            // with acceleration 10 and dt 0.5, velocity becomes 5 and position moves 2.5.
            velocity += acceleration * dt;
            position += velocity * dt;
            rotation += rotationSpeed * dt;
            timeSinceStart += dt;
        }
    }
}
