namespace NanoSquad.ControlledSprites
{
    using System;
    using NanoSquad;
    using NanoSquad.SoundManager;
    using NanoSquad.SpriteManager;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Fused ship of two pilots, the two-player counterpart of QuadAircraft: health is the sum of
    /// theirs, speed the faster. Both players steer it, and each still fires its own pilot's
    /// weapons. It splits back into the pilots after 600 frames.
    /// </summary>
    public class DuoMergeAircraft : PlayerAircraft
    {
        public PlayerAircraft a, b;

        public DuoMergeAircraft(Texture2D texture, PlayerAircraft a, PlayerAircraft b)
            : base(texture)
        {
            this.a = a;
            this.b = b;
            this.Speed = Math.Max(a.Speed, b.Speed);
            counter = 0;
            MaxHealthPoints = a.MaxHealthPoints + b.MaxHealthPoints;
            HealthPoints = a.HealthPoints + b.HealthPoints;
            scale = 1.0f;
            position = (a.position + b.position) / 2;
            // Flagging the pilots as merged stops their own movement and nano regen while fused.
            a.merged = b.merged = true;
            // The hull sits between a single aircraft (nose at 49) and the quad (60), as its flame
            // offset does.
            Vector2[] relativeTriangle, triangle;
            relativeTriangle = new Vector2[3] { new Vector2(56, 0), new Vector2(-56, 25), new Vector2(-56, -25) };
            triangle = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            this.listOfRelativeTriangles.Add(relativeTriangle);
            this.listOfTriangles.Add(triangle);
        }

        /// <summary>
        /// The hull made for the pair of aircraft types, in either order; T_DuoAircraft if the
        /// pair has none.
        /// </summary>
        public static Texture2D DesiredTexture(SpriteManager spriteManager, PlayerAircraft a, PlayerAircraft b)
        {
            SpriteTexture textures = spriteManager.spriteTexture;
            bool attacker = a is Attacker || b is Attacker;
            bool defender = a is Defender || b is Defender;
            bool speed = a is Speed || b is Speed;
            bool hunter = a is Hunter || b is Hunter;

            if (attacker && defender)
                return textures.T_AttackerDefender;
            if (attacker && speed)
                return textures.T_AttackerSpeed;
            if (attacker && hunter)
                return textures.T_AttackerHunter;
            if (defender && speed)
                return textures.T_DefenderSpeed;
            if (defender && hunter)
                return textures.T_DefenderHunter;
            if (speed && hunter)
                return textures.T_SpeedHunter;
            return textures.T_DuoAircraft;
        }

        public override void Update(GameTime gameTime, SpriteManager spriteManager, SoundManager soundManager)
        {
            // Only the flame and glow textures are loaded; the pilots keep their own weapons.
            if (!shotsLoaded)
                LoadShotsOnce(spriteManager);

            // Pilots still update to read their controls and fire, but rotation and position are
            // overridden from the fused ship each frame.
            a.Update(gameTime, spriteManager, soundManager);
            b.Update(gameTime, spriteManager, soundManager);

            // Both sticks are summed then clamped to -1..1 per axis, as the quad does; the same
            // goes for turning, at the 0.05 per frame of a single aircraft.
            Vector2 totalMovement = NanoControls.Movement(a.playerIndex, a.gamePadState, a.keyboardState)
                + NanoControls.Movement(b.playerIndex, b.gamePadState, b.keyboardState);
            totalMovement = Vector2.Clamp(totalMovement, -Vector2.One, Vector2.One);
            this.position += new Vector2(totalMovement.X, -1f * totalMovement.Y) * this.Speed / 100;

            float turn = NanoControls.Rotation(a.playerIndex, a.gamePadState, a.keyboardState)
                + NanoControls.Rotation(b.playerIndex, b.gamePadState, b.keyboardState);
            this.rotation += MathHelper.Clamp(turn, -1, 1) * 0.05f;

            a.position = b.position = this.position;
            a.rotation = b.rotation = this.rotation;

            // A pilot's shield or hide covers the pair, and the pair fades with a pilot that
            // fades.
            this.isShield = a.isShield || b.isShield;
            this.isDashed = a.isDashed || b.isDashed;
            this.opacity = Math.Min(a.opacity, b.opacity);

            #region UnmergingOrSplit
            // Like the quad, the fusion lasts 600 frames; the pilots then return to play where the
            // pair was, and the pair is removed without counting as dead.
            if (counter >= 600)
            {
                a.merged = b.merged = false;
                a.mergedWith.Clear();
                b.mergedWith.Clear();
                this.alive = false;
                spriteManager.ToBeAddedSprites.Add(a);
                spriteManager.ToBeAddedSprites.Add(b);
                spriteManager.ToBeRemovedSprites.Add(this);
            }
            #endregion

            // Recomputed from the pilots each frame, as the quad does.
            MaxHealthPoints = a.MaxHealthPoints + b.MaxHealthPoints;
            HealthPoints = a.HealthPoints + b.HealthPoints;

            counter++;
            base.Update(gameTime, spriteManager, soundManager);
        }

        /// <summary>
        /// Splits the shared HP over the two pilots in proportion to the health each has, so
        /// their HUDs and rumble show the hit.
        /// </summary>
        public override void SetHP(int HP)
        {
            HealthPoints = MathHelper.Clamp(HP, 0, MaxHealthPoints);

            int pilotsHealth = a.HealthPoints + b.HealthPoints;
            int healthA = pilotsHealth > 0 ? (int)((long)a.HealthPoints * HealthPoints / pilotsHealth) : 0;
            a.SetHP(healthA);
            b.SetHP(HealthPoints - healthA);
        }

        /// <summary>
        /// Not called by Update: each pilot's own Update already fires its weapons.
        /// </summary>
        public override void PlayerWeapons(SpriteManager spriteManager, SoundManager soundManager)
        {
            a.PlayerWeapons(spriteManager, soundManager);
            b.PlayerWeapons(spriteManager, soundManager);
        }

        public override void decreaseScore()
        {
            a.decreaseScore();
            b.decreaseScore();
        }

        public override void IncreaseScore(int score)
        {
            a.IncreaseScore(score);
            b.IncreaseScore(score);
        }

        public override void DrawHud(SpriteBatch spriteBatch, GameTime gameTime)
        {
            a.DrawHud(spriteBatch, gameTime);
            b.DrawHud(spriteBatch, gameTime);
        }
    }
}
