using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    public class GameStateManagementGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager ;
    public SpriteBatch spriteBatch;
    public SoundManager soundManager;

        public GameStateManagementGame()
        {
            
                soundManager=new SoundManager();
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            // Asks for a 1280×720 back buffer; the device may not honour the preferred size.
            graphics.PreferredBackBufferWidth = NanoSquad.SystemSetting.WIDTH_RES;
            graphics.PreferredBackBufferHeight = NanoSquad.SystemSetting.HEIGHT_RES;
    
            
            // Create the screen manager component.
            screenManager = new ScreenManager(this);

            // Components update and draw in the order they are added, so screens are handled by
            // this component.
            Components.Add(screenManager);

            // GamerServicesComponent must be added before any GamerServices API is used.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
                       
            // Activate the first screens: the background and the intro screen.
            screenManager.AddScreen(new BackgroundScreen(), null);
            // The background screen is added first, so it is drawn underneath the intro screen.
            screenManager.AddScreen(new IntroScreen(soundManager), null);
           
        }


        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);
            // The real drawing happens inside the screen manager component.
            base.Draw(gameTime);
        }
    }
}
