/*
 * Renders one line of story dialogue: a talking box, a speaker portrait chosen from the name
 * written before the first colon of the dialogue string, an optional listener portrait, and the
 * wrapped text. The text is right-aligned for Arabic and left-aligned for other languages. Update,
 * called each frame, slides and enlarges the speaker portrait while the entry is selected, and
 * Draw reads the position and scale it leaves behind. OnSelectEntry raises Selected for
 * subscribers, and PlayChat plays the entry's sound after calling stopCat on the "Story" category.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using ArabicLocalization;


namespace GameStateManagement
{
    /// <summary>
    /// Helper class represents a single entry in a StoryScreen. It draws the
    /// talking box, the avatars of the speaking and listening characters and
    /// the dialogue text. This also provides an event that will be raised
    /// when the entry is selected.
    /// </summary>
    internal class StoryEntry
    {
        #region Fields

        /// <summary>
        /// The text of this entry.
        /// </summary>
        private string text;

        private Texture2D box;

        private string avatarTalking;
        private string avatarListening;
        private string talkingbox;

        private Texture2D detailBox;
        private Texture2D avatarTalkingBox;
        private Texture2D avatarListeningBox;

        private string sound;

        /// <summary>
        /// The speaker portrait slides from initialPosition toward finalPosition while the entry is
        /// selected. actualPosition is the current point that Draw uses, and it is reset to
        /// initialPosition on deselection.
        /// </summary>
        private Vector2 initialPosition;
        private Vector2 finalPosition;
        private Vector2 actualPosition;
        
        /// <summary>
        /// Selection blend, which Update keeps within the range 0 to 1.
        /// </summary>
        private float selectionFade;

        /// <summary>
        /// Asset name loaded as the speaker portrait when the speaker name matches none of the
        /// known names.
        /// </summary>
        string none = "blank";

        /// <summary>
        /// Speaker portrait scale; it starts at 0.5 and grows to about 1.0 during the slide-in.
        /// </summary>
        float scale = 0.5f;
        #endregion

        #region Properties

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string AvatarTalking
        {
            get { return avatarTalking; }
            set { avatarTalking = value; }
        }

        public string AvatarListening
        {
            get { return avatarListening; }
            set { avatarListening = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event raised when the entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;

        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Constructs a new story entry with the specified dialogue line and listening avatar.
        /// </summary>
        public StoryEntry(string Talkingbox, string AvatarListening)
        {
            avatarTalking = AvatarTalking;
            avatarListening = AvatarListening;

            // The dialogue string also serves as the speaker key: Draw treats the text before its
            // first colon as the speaker name and draws the whole string, prefix included, as
            // text.
            this.talkingbox = Talkingbox;

            // Both points share y=150, so the slide is purely horizontal and covers 380 pixels.
            initialPosition = new Vector2(1280, 150);
            finalPosition = new Vector2(900, 150);
            actualPosition = initialPosition;

        }


        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the entry.
        /// </summary>
        public virtual void Update(StoryScreen screen, bool isSelected,
                                                       GameTime gameTime)
        {

            
            // When the selection changes, entries gradually fade between
            // their selected and deselected appearance, rather than instantly
            // popping to the new state.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
            {
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);

                // The portrait moves 10 pixels per update, so 1280 to 900 takes 38 updates. Each
                // update adds 0.05/3.8 to scale, and 38 × 0.05/3.8 = 0.5, so scale rises from 0.5
                // to about 1.0 just as the slide ends.
                if (actualPosition.X > finalPosition.X)
                {
                    actualPosition.X -= 10;
                    
                    scale += 0.05f / 3.8f;
                }
            }
            else
            {
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
                scale = 0.5f;
                // Deselection snaps position and scale back at once, so selecting the entry again
                // replays the slide-in from the start.
                actualPosition = initialPosition;
            }

        }

        public void PlayChat(NanoSquad.SoundManager.SoundManager soundManager)
        {
            soundManager.soundPlayer.stopCat("Story");

            soundManager.PlaySound(sound);
        }



        /// <summary>
        /// Draws the entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(StoryScreen screen, Vector2 position,
                                bool isSelected, GameTime gameTime)
        {
            
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            ContentManager content = screenManager.Game.Content;

            Color color;
            color = isSelected ? Color.White : Color.White;
            box = content.Load<Texture2D>("blank");

            // Element 0 is the speaker name, or the whole string when it contains no colon.
            string[] talkingboxDetail = talkingbox.Split(':');
            // Each speaker is matched in both its Arabic and its English spelling, so either
            // language selects the same portrait.
            if (talkingboxDetail[0] == "حسام"
                || talkingboxDetail[0] == "Husam")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Husam");
            }
            else if (talkingboxDetail[0] == "أحمد" 
                || talkingboxDetail[0] == "Ahmad")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Ahmad");
            }
            else if (talkingboxDetail[0] == "صلاح" 
                || talkingboxDetail[0] == "Salah")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Salah");
            }
            else if (talkingboxDetail[0] == "ياسر"
                || talkingboxDetail[0] == "Yaser")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Yasser");
            }
            else if (talkingboxDetail[0] == "محمد"
                || talkingboxDetail[0] == "Mohammad")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Mohd");
            }

            else if (talkingboxDetail[0] == "سيف"
                || talkingboxDetail[0] == "Fentelor")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Fentelor");
            }

            else if (talkingboxDetail[0] == "سنان"
                || talkingboxDetail[0] == "Sinan")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Selnetec");
            }

            else if (talkingboxDetail[0] == "بدر"
                || talkingboxDetail[0] == "الشبح" || talkingboxDetail[0] == "Badir" || talkingboxDetail[0] == "Shadow")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Shadow");
            }

            else if (talkingboxDetail[0] == "هزاع"
                || talkingboxDetail[0] == "Hazza'a")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Hazza3");
            }

            else if (talkingboxDetail[0] == "ناصر"
                || talkingboxDetail[0] == "Naser")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Nasser");
            }

            else if (talkingboxDetail[0] == "عمران"
                || talkingboxDetail[0] == "Omran")
            {
                avatarTalkingBox = content.Load<Texture2D>("Story\\Omran");
            }

            else
            {
                // Unmatched speakers get the blank texture, so lines without a known speaker name
                // still draw.
                avatarTalkingBox = content.Load<Texture2D>(none);
            }

            // An empty listener name shows no listener portrait; any other value is loaded as an
            // asset name under Story.
            if (avatarListening == "")
            {
                avatarListeningBox = null;
            }
            else
            {
                string source = "Story\\" + avatarListening;
                avatarListeningBox = content.Load<Texture2D>(source);
            }

            // Modify the alpha to fade out during transitions.
            color = new Color(color.R, color.G, color.B,
                                       screen.TransitionAlpha);

                detailBox = content.Load<Texture2D>("Story\\TalkingBox");
                // The Xbox build replaces the talking box with a second texture.
                if (NanoSquad.GameData.forXbox)
                {
                    detailBox = content.Load<Texture2D>("Story\\TalkingBox2");
                }
               SpriteFont arabicFont = content.Load<SpriteFont>("Fonts\\ArabicFont");
               SpriteFont menuFont = content.Load<SpriteFont>("Fonts\\MenuFont");

                       // Both languages wrap at 730 pixels using the Arabic font's measurements,
                       // even though non-Arabic lines are drawn with the menu font.
                       List<string> lines = XNAArabicSupport.SplitString(talkingbox,
                 arabicFont,
                  730.0f);

            // The box and both portraits take the transition-faded color, while the text lines
            // below are drawn in plain white.
            spriteBatch.Draw(detailBox, new Vector2(100, 400), null, color, 0, Vector2.Zero, 1, SpriteEffects.None, 0);

            if (avatarListeningBox != null)
            {
                spriteBatch.Draw(avatarListeningBox, new Vector2(100, 100), null, color, 0,
                                                         Vector2.Zero, 0.75f, SpriteEffects.None, 0);
            }



            // Drawn at the position and scale that Update animates.
            spriteBatch.Draw(avatarTalkingBox, actualPosition, null, color, 0,
                                               Vector2.Zero, scale, SpriteEffects.None, 0);


            // Lines start at y=450 and step down 40 pixels each, so the third line sits at y=530.
            int y = 450;

            if (NanoSquad.GameData.language == "ar")
            {
                foreach (string line in lines)
                {
                    string processed = XNAArabicSupport.CorrectArabicString(line);

                    // Setting the origin to the line's measured width anchors its right edge at
                    // x=865, which right-aligns the Arabic text.
                    spriteBatch.DrawString(arabicFont, processed,
                                   new Vector2(865, y), Color.White, 0,
                                   new Vector2(arabicFont.MeasureString(processed).X, 0), 1.0f,
                                   SpriteEffects.None, 0);

                    y += 40;
                }

            }

            else
            {
                foreach (string line in lines)
                {
               
                    string processed = line;

                    // Non-Arabic lines are left-aligned at x=135.
                    spriteBatch.DrawString(menuFont, processed,
                                   new Vector2(135, y), Color.White, 0,
                                   new Vector2(0, 0), 1.0f,
                                   SpriteEffects.None, 0);

                    y += 40;
                }
            }
            
        }

        /// <summary>
        /// Queries how much space this entry requires.
        /// </summary>
        public virtual int GetHeight(StoryScreen screen)
        {
            // Reports the screen font's line spacing, not the height of the wrapped dialogue.
            return screen.ScreenManager.Font.LineSpacing;
        }

        #endregion
    }

}
