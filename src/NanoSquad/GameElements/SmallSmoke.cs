/*
 * A smoke puff that starts at zero scale and 0.4 opacity, then grows and fades on each update
 * until it queues itself for removal.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.GamerServices;
using NanoSquad;
using NanoSquad.SoundManager;

namespace NanoSquad.GameElements
{
    /// <summary>
    /// Smoke that grows and fades out.
    /// </summary>
    public class SmallSmoke : GameElement
    {
        #region Public Methods

        //unique for small smoke
        public SmallSmoke(Texture2D texture)
            : base(texture)
        {
            this.scale = 0f;

            this.opacity = 0.4f;
            this.vectorScale.X = 5f;
        }


        public override void Update(GameTime gameTime, NanoSquad.SpriteManager.SpriteManager spriteManager, NanoSquad.SoundManager.SoundManager soundManager)
        {
            // Scale reaches 1 after 100 updates (1 / 0.01), and opacity reaches 0 after 100
            // updates (0.4 / 0.004). Removal therefore comes at about the hundredth update.
            this.scale = this.scale + 0.01f;
            this.opacity = this.opacity - 0.004f;

            // Removal is only queued here, and base.Update still runs on this frame.
            if (this.scale > 1f || this.opacity <= 0f)
                spriteManager.ToBeRemovedSprites.Add(this);

            base.Update(gameTime, spriteManager, soundManager);
        }

        #endregion
    }
}
