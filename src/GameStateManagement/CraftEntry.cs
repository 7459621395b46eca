/*
 * Models one selectable entry on a CraftScreen. Update eases a selection fade between 0 and 1.
 * Draw combines that fade with the selected flag to choose textures, build an English label from
 * the boxReal asset name, and draw a pulsing box plus a detail panel. Draw loads every texture and
 * the font through the game's ContentManager on each call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace GameStateManagement
{
    class CraftEntry
    {
        /// <summary>
        /// Label drawn over the box. Draw rebuilds it on every call from the boxReal suffix, so a
        /// value set through Text is overwritten.
        /// </summary>
        string text;
        Texture2D box;
        /// <summary>
        /// Asset names for the box texture: boxReal is loaded while the entry is unselected,
        /// boxRoll while it is selected.
        /// </summary>
        string boxReal;
        string boxRoll;
        string details;
        Texture2D detailBox;
        /// <summary>
        /// Stays between 0 and 1 and scales the pulse in Draw, so an unselected entry that has
        /// faded to 0 does not pulse.
        /// </summary>
        float selectionFade;            
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
            
        public string BoxReal
        {
            get { return boxReal; }
            set { boxReal = value; }
        }
        public string BoxRoll
        {
            get { return boxRoll; }
            set { boxRoll = value; }
        }

        public event EventHandler<PlayerIndexEventArgs> Selected;
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }
        string none = "blank";
        public CraftEntry(string BoxReal,string BoxRoll,string details)
        {
            boxReal = BoxReal;
            boxRoll = BoxRoll;
            this.details = details; 
        }
        public virtual void Update(CraftScreen screen, bool isSelected, GameTime gameTime)
        {
            // The rate is four units per second, so a full fade from 0 to 1 takes a quarter
            // second; an elapsed time of 0.05 s moves the fade by 0.2.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
            
        }
        public virtual void Draw(CraftScreen screen, Vector2 position,
                                 bool isSelected, GameTime gameTime)
        {
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            ContentManager content = screen.ScreenManager.Game.Content;

            // Draw the entry in white.
            Color color = isSelected ? Color.White : Color.White;
            // For unselected text, every channel is scaled by 0.6 (255 becomes 153), which dims it
            // and makes it partly transparent.
            Color colorunSelect = isSelected ? Color.White : new Color(255,255,255)*0.6f ;
            box = isSelected ? content.Load<Texture2D>(boxRoll) : content.Load<Texture2D>(boxReal);

            // Pulsate the size of the selected menu entry.
            double time = gameTime.TotalGameTime.TotalSeconds;

            // Swings between 0 and 2 with the sine, so at a full selection fade the scale runs
            // from 1 to 1.04.
            float pulsate = (float)Math.Sin(time * 6) + 1;

            float scale = 1 + pulsate * 0.02f * selectionFade;

            // Modify the alpha to fade text out during transitions.
            color = new Color(color.R, color.G, color.B, screen.TransitionAlpha);
            detailBox = isSelected ? content.Load<Texture2D>(details) : content.Load<Texture2D>(none);
            // Center of the box texture loaded from boxReal or boxRoll, used as the origin for
            // both the text and the box.
            Vector2 boxOrigin = new Vector2(box.Width / 2, box.Height / 2);
            SpriteFont font = content.Load<SpriteFont>("Fonts/MenuFont");
            
            if (NanoSquad.GameData.language == "en")
            {
                // The first suffix of boxReal that matches picks the English label; any other
                // suffix gives an empty label.
                if (boxReal.EndsWith("stage0"))
                {
                    text = "Tutorial";
                }
                else if (boxReal.EndsWith("stage1"))
                {
                    text = "Stage 1";
                }
                else if (boxReal.EndsWith("stage2"))
                {
                    text = "Stage 2";
                }
                else if (boxReal.EndsWith("stage3"))
                {
                    text = "Stage 3";
                }
                else if (boxReal.EndsWith("stage4"))
                {
                    text = "Stage 4";
                }
                else if (boxReal.EndsWith("stage5"))
                {
                    text = "Stage 5";
                }
                else if (boxReal.EndsWith("stage6"))
                {
                    text = "Stage 6";
                }
                else if (boxReal.EndsWith("settings"))
                {
                    text = "Options";
                }
                else if (boxReal.EndsWith("cheat1"))
                {
                    text = "Cheat Sheet";
                }
                else if (boxReal.EndsWith("loadGame"))
                {
                    text = "Buy Game";
                }
                else
                {
                    text = "";
                }
            }
            else
            {
                text = "";
            }

            #region Marketplace images
            if (NanoSquad.GameData.forXbox || NanoSquad.GameData.language == "en")
            {
                // Replaces the box texture chosen earlier with a generic on or off image.
                box = isSelected ? content.Load<Texture2D>("Menu\\On") : content.Load<Texture2D>("Menu\\Off");
            }
            #endregion

            spriteBatch.DrawString(font, text, position + new Vector2(30, 22), colorunSelect,
                                    0, boxOrigin, scale/1.2f, SpriteEffects.None, 0);
            // The detail panel goes to a fixed screen spot at 90 percent size, whatever the
            // entry's position.
            spriteBatch.Draw(detailBox, new Vector2(30, 70), null, color, 0, Vector2.Zero, 0.9f, SpriteEffects.None, 0);
            // Text and box are both divided by 1.2, so a fully selected entry at scale 1.04 is
            // drawn at about 0.87.
            spriteBatch.Draw(box, position, null, color, 0, boxOrigin, scale /1.2f, SpriteEffects.None, 0);

        }
        public virtual int GetHeight(CraftScreen screen)
        {
            return screen.ScreenManager.Font.LineSpacing;
        }
    }
}
