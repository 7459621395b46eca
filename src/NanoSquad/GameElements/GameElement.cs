using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SoundManager;

namespace NanoSquad.GameElements
{
    /// <summary>
    /// class for when components hit each other
    /// </summary>
    public abstract class GameElement : NanoSquad.SpriteManager.Sprite
    {
        #region Fields

        /// <summary>
        /// how long the element will last
        /// </summary>
        public int HealthPoints;

        /// <summary>
        /// This stays null until the creator assigns it.
        /// </summary>
        public NanoSquad.SpriteManager.Sprite Owner;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="texture"></param>
        public GameElement(Texture2D texture)
            : base(texture)
        {
         
        }

        /// <summary>
        /// Updates the element
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteManager"></param>
        /// <param name="soundManager"></param>
        public override void Update(GameTime gameTime, NanoSquad.SpriteManager.SpriteManager spriteManager, NanoSquad.SoundManager.SoundManager soundManager)
        {
            // This adds nothing to the base update; it is here so subclasses can override it and
            // chain back.
            base.Update(gameTime, spriteManager, soundManager);
        }

        #endregion
    }
}
