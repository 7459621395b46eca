using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using NanoSquad;
using NanoSquad.SoundManager;



namespace GameStateManagement
{

    /// <summary>
    /// Popup message screen with accept and cancel. Accepting raises Accepted and closes it; the
    /// Accepted handlers decide what comes next.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        #region Fields

        string message;
        
        Texture2D messagebox;

        SoundManager soundManager;

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        #endregion

        #region Initialization
        /// <summary>
        /// Chains to the two-argument constructor first, so the usage text is always appended.
        /// HandleInput and Update call soundManager, and only this constructor sets it.
        /// </summary>
        public MessageBoxScreen(string message, SoundManager soundManager) : this(message, true)
        {
            this.soundManager = soundManager;
        }


        /// <summary>
        /// Constructor lets the caller specify whether to include the standard
        /// "A=ok, B=cancel" usage text prompt.
        /// </summary>
        public MessageBoxScreen(string message, bool includeUsageText)
        {

          

            if (includeUsageText)
            {
                // The usage text lists the keys that IsMenuSelect and IsMenuCancel respond to.
                // Keep it in step with InputState.
                this.message = message + "\nA button, Space, Enter = ok" +
                                         "\nB button, Esc = cancel";
            }
            else
            {
                this.message = message;
                
            }
            

            IsPopup = true;

            // A short 0.2 s fade. TransitionAlpha drives both the backdrop darkening and the box
            // colour in Draw.
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }


        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent MessageBoxScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            messagebox = content.Load<Texture2D>(@"Menu\message");
            // On Xbox the second texture replaces the first. Both are still loaded into the shared
            // content cache.
            if (GameData.forXbox) { messagebox = content.Load<Texture2D>(@"Menu\message2"); }
            
        }

        #endregion

        #region Handle Input


        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // We pass in our ControllingPlayer, which may either be null (to
            // accept input from any player) or a specific index. If we pass a null
            // controlling player, the InputState helper returns to us which player
            // actually provided the input. We pass that through to our Accepted and
            // Cancelled events, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));
                soundManager.Menu_SELECTED();
                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));
                soundManager.Menu_BACK();
                ExitScreen();
            }
                
        }


        #endregion

        #region Draw

        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // The origin is the texture centre, so (640, 360) is where the box's middle lands. At
            // scale 0.7 a 1000x600 texture covers 700x420, from x=290 to x=990.
            Vector2 popupCenter = new Vector2(messagebox.Width / 2, messagebox.Height / 2);
            // Full white tint with transition alpha, so the box fades in and out with the screen.
            Color color = new Color(255,255,255, TransitionAlpha);

            spriteBatch.Begin();

            spriteBatch.Draw(messagebox,new Vector2(640, 360), null,
                             color,
                             0f,popupCenter, 0.7f,SpriteEffects.None,0);

            spriteBatch.End();
        }


        #endregion



        // This method checks the GameScreen.IsActive property, so the menu will
        // stop responding to input when another screen is covering it.
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The sound manager is updated every frame while the box is up, before the base
            // update.
            soundManager.Update();
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }
    }
}
