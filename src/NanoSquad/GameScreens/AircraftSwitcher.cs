/*
 * Shows a centered overlay of a d-pad and icons for the attacker, defender, hunter and speed
 * aircraft. An icon is drawn only while that aircraft is not active in the sprite manager. Setting
 * justSwitched makes the next Update restore full opacity, and each Update after that lowers it by
 * 0.008. All layers share one position, origin and scale, so they are stacked over each other at
 * the screen center.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using NanoSquad.SpriteManager;
using NanoSquad.AutomatedSprites;
namespace NanoSquad.GameScreens
{
    public class AircraftSwitcher
    {
        public Texture2D blackBackground, DPad, attacker, defender, speed, hunter;
        public float opactiy;
        public Vector2 position, center;
        public SpriteManager.SpriteManager spriteManager;
        public bool justSwitched;
        public bool GameDate { get; set; }
        public float scale;
        /// <summary>
        /// Loads its textures through the game's content manager. With four players the overlay
        /// starts hidden at opacity 0; otherwise it starts fully visible.
        /// </summary>
        public AircraftSwitcher(SpriteManager.SpriteManager spriteManager)
        {
            this.spriteManager = spriteManager;

            DPad = spriteManager.NanoSquadGame.Content.Load<Texture2D>(@"Sprites\AircraftSwitcher\dpad");
            attacker = spriteManager.NanoSquadGame.Content.Load<Texture2D>(@"Sprites\AircraftSwitcher\attacker");
            defender = spriteManager.NanoSquadGame.Content.Load<Texture2D>(@"Sprites\AircraftSwitcher\defender");
            speed = spriteManager.NanoSquadGame.Content.Load<Texture2D>(@"Sprites\AircraftSwitcher\speed");
            hunter = spriteManager.NanoSquadGame.Content.Load<Texture2D>(@"Sprites\AircraftSwitcher\hunter");
            blackBackground = spriteManager.NanoSquadGame.Content.Load<Texture2D>(@"Sprites\AircraftSwitcher\black");

            if (GameData.numberOfPlayers == 4)
                opactiy = 0;
            else
                opactiy = 1f;
            position = new Vector2(SystemSetting.WIDTH_RES / 2, SystemSetting.HEIGHT_RES / 2);
            // Half the d-pad's size as origin centers the d-pad on screen. The other layers use
            // the same origin, so they line up with it only if their textures are the same size.
            center = new Vector2(DPad.Width, DPad.Height) / 2;
            scale = .75f;
        }
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Drawn in order: the black backdrop, then the icons of inactive aircraft, then the
            // d-pad.
            spriteBatch.Draw(blackBackground, position, null, new Color(255, 255, 255) * opactiy, 0, center, scale, SpriteEffects.None, 0);
            if (!spriteManager.attcker.isActive)
                spriteBatch.Draw(attacker, position, null, new Color(255, 255, 255) * opactiy, 0, center, scale, SpriteEffects.None, 0);
            if (!spriteManager.defender.isActive)
                spriteBatch.Draw(defender, position, null, new Color(255, 255, 255) * opactiy, 0, center, scale, SpriteEffects.None, 0);
            if (!spriteManager.hunter.isActive)
                spriteBatch.Draw(hunter, position, null, new Color(255, 255, 255) * opactiy, 0, center, scale, SpriteEffects.None, 0);
            if (!spriteManager.speed.isActive)
                spriteBatch.Draw(speed, position, null, new Color(255, 255, 255) * opactiy, 0, center, scale, SpriteEffects.None, 0);
            spriteBatch.Draw(DPad, position, null, new Color(255, 255, 255) * opactiy, 0, center, scale, SpriteEffects.None, 0);
        }
        /// <summary>
        /// From 1, about 125 updates bring opacity below 0.008, where decreasing stops. It settles
        /// at a small non-negative value, not exactly zero.
        /// </summary>
        public void Update()
        {
            if (justSwitched)
            {
                opactiy = 1f;
                justSwitched = false;

            }
            if (opactiy >= .008f)
                opactiy -= .008f;
        }
    }
}
