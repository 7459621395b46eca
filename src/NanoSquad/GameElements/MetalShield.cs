/*
 * Defines a shield element locked to its owner's position and rotation, with one forward collision
 * triangle. It fades in by 0.02 per update, about 50 updates from 0, and queues its removal once
 * the owner is dead or inactive.
 */
using NanoSquad.ControlledSprites;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

namespace NanoSquad.GameElements
{
    public class MetalShield : GameElement
    {
        public MetalShield(Texture2D texture)
            : base(texture)
        {
            HealthPoints = 100;
            // The triangle runs from a tip 93 units ahead back to points 43 ahead and 85 to each
            // side, so it covers only the owner's front.
            Vector2[] relativeTriangle = {new Vector2(93, 0),new Vector2(43, 85),new Vector2(43, -85)};
            Vector2[] triangle = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            listOfRelativeTriangles.Add(relativeTriangle);
            listOfTriangles.Add(triangle);
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if (opacity < 1)
                opacity += .02f;
            #region Adjust Settings
            // Both rotation and position are copied from the owner before base Update, so the
            // triangle turns with the owner.
            rotation = Owner.rotation;
            
            position = Owner.position;
            if (!Owner.alive || !Owner.isActive)
                spriteManager.ToBeRemovedSprites.Add(this);
            #endregion
            base.Update(gameTime, spriteManager,soundManager);
        }

    }
}
