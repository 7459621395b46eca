/*
 * Holds two built-in credit lists, one in Arabic and one in English, and scrolls them up the
 * screen as two columns with a closing image beneath. Each Update call lowers the shared offset
 * posY by one pixel and eases selectionFade toward the selection state. Draw reads posY to place
 * every line, so the scroll speed follows how often Update is called rather than elapsed time.
 * Draw loads its font and background through the game's content manager on each call, shapes the
 * Arabic lines before drawing them, and places the image at the last English line. Selection is
 * reported through the Selected event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ArabicLocalization;
using NanoSquad;


namespace GameStateManagement
{
    class CreditEntry
    {
        #region Events

        private string text;
        private Texture2D box, bg;
        private string boxReal,boxRoll;
        private string details;
        private Texture2D detailBox;
        /// <summary>
        /// Lines in display order: entries starting with an asterisk are headings drawn at full
        /// size, the rest are drawn at 0.65, and empty or single-space strings act as spacer rows
        /// that still take a 50-pixel step.
        /// </summary>
        List<String> cridetsA, cridetsE;
        private float rotation;

        private string none = "blank";
        /// <summary>
        /// Vertical position of the first Arabic line. It starts at the screen height, so the
        /// credits begin at the bottom edge, and each Update lowers it by one with no lower bound,
        /// so the text keeps climbing.
        /// </summary>
        private float posY = SystemSetting.HEIGHT_RES;

        SpriteFont font;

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

        /// <summary>
        /// Raises Selected with the given player index and does nothing when no handler is
        /// attached; it can be overridden to react before or instead of raising.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion

        /// <summary>
        /// Stores BoxReal and fills both lists one line at a time. Order matters because Draw
        /// renders each list top to bottom with a fixed 50-pixel step, so inserting a line pushes
        /// every later line, and the closing image, down by 50 pixels.
        /// </summary>
        public CreditEntry( string BoxReal)
        {
              boxReal = BoxReal;
            
              cridetsA = new List<string>();
              cridetsE = new List<string>();

              //General Credits
              cridetsA.Add("*فرقة النانو*");
              cridetsA.Add(" ");
              cridetsA.Add("*رئيس المبرمجين*");
              cridetsA.Add("سامي رحال");
              cridetsA.Add(" ");
              cridetsA.Add("*المبرمجين*");
              cridetsA.Add("نبيل حداد");
              cridetsA.Add("فادي منصور");
              cridetsA.Add("كريم زاهر");
              cridetsA.Add("");
              cridetsA.Add("*مصمم الواجهة الرسومية*");
              cridetsA.Add("كريم زاهر");
              cridetsA.Add("");
              cridetsA.Add("*القصة والسيناريو*");
              cridetsA.Add("هاني صابر");
              cridetsA.Add("رامي ناصر");
              cridetsA.Add("سامي رحال");
              cridetsA.Add("");
              cridetsA.Add("*التوثيق*");
              cridetsA.Add("ماجد فارس");
              cridetsA.Add("");
              cridetsA.Add("*الصوتيات*");
              cridetsA.Add("فادي منصور");
              cridetsA.Add("سامي رحال");
              cridetsA.Add("");
              cridetsA.Add("*الموسيقى*");
              cridetsA.Add("طارق صالح");
              cridetsA.Add("كازو");
              cridetsA.Add("");
              cridetsA.Add("*الرسامين*");
              cridetsA.Add("لينا نوفاك");
              cridetsA.Add("دانة خليل");
              cridetsA.Add("رنا خليل");
              cridetsA.Add("سلمى يوسف");
              cridetsA.Add("إيف و زوي");
              cridetsA.Add("");
              cridetsA.Add("*النشر*");
              cridetsA.Add("عمر لطيف");
              cridetsA.Add("سامي رحال");
              cridetsA.Add("");
              cridetsA.Add("*شكر خاص*");
              cridetsA.Add("شركة ساندلاين للتقنية");
              cridetsA.Add("شبكة ترو جيمنج");
              cridetsA.Add("مجموعة بي اس دي");
              cridetsA.Add("net.Z-Pad");
              cridetsA.Add("وكل المجربين والمشجعين!");
              cridetsE.Add("");

              cridetsA.Add("");
              cridetsA.Add("");
              cridetsA.Add("");
              cridetsA.Add("");
              cridetsA.Add("*منتج/ مخرج المشروع*");
              cridetsA.Add("سامي رحال");
              cridetsA.Add("");
              cridetsA.Add("");


              //General Credits
              cridetsE.Add("*Nano Squad*");
              cridetsE.Add(" ");
              cridetsE.Add("*Lead Programmer*");
              cridetsE.Add("Sami Rahal");
              cridetsE.Add(" ");
              cridetsE.Add("*Programmers*");
              cridetsE.Add("Nabil Haddad");
              cridetsE.Add("Fadi Mansour");
              cridetsE.Add("Karim Zaher");
              cridetsE.Add("");
              cridetsE.Add("*UI Designer*");
              cridetsE.Add("Karim Zaher");
              cridetsE.Add("");
              cridetsE.Add("*Story and Scenario*");
              cridetsE.Add("Hani Saber");
              cridetsE.Add("Rami Nasser");
              cridetsE.Add("Sami Rahal");
              cridetsE.Add("");
              cridetsE.Add("*Documentation*");
              cridetsE.Add("Majed Fares");
              cridetsE.Add("");
              cridetsE.Add("*Audio*");
              cridetsE.Add("Fadi Mansour");
              cridetsE.Add("Sami Rahal");
              cridetsE.Add("");
              cridetsE.Add("*Music*");
              cridetsE.Add("Tarek Saleh");
              cridetsE.Add("Kazu - http://music.example/kazu");
              cridetsE.Add("");
              cridetsE.Add("*Artists*");
              cridetsE.Add("Lina Novak");
              cridetsE.Add("Dana Khalil");
              cridetsE.Add("Rana Khalil");
              cridetsE.Add("Salma Yousef");
              cridetsE.Add("Eve+Zoe");
              cridetsE.Add("");
              cridetsE.Add("*Publishing*");
              cridetsE.Add("Omar Latif");
              cridetsE.Add("Sami Rahal");
              cridetsE.Add("");
              cridetsE.Add("*Special Thanks*");
              cridetsE.Add("Sandline Tech");
              cridetsE.Add("True-gaming.net");
              cridetsE.Add("PSD Groups");
              cridetsE.Add("Z-Pad.net");
              cridetsE.Add("And all testers and supporters!");
              cridetsE.Add("");

              cridetsE.Add("");
              cridetsE.Add("");
              cridetsE.Add("");
              cridetsE.Add("*Game Producer/Director*");
              cridetsE.Add("Sami Rahal");
              cridetsE.Add("");
              cridetsE.Add("");

          

        }

        /// <summary>
        /// Scrolls by exactly one pixel per call whatever gameTime says, then moves selectionFade
        /// toward 1 when selected or 0 when not.
        /// </summary>
        public virtual void Update(CreditScreen screen, bool isSelected, GameTime gameTime)
        {
            posY--;
            const float fadeSpeed = 4;
            // Fade rate is 4 units per second: with a 1/60 s frame, fadeDelta is about 0.067, so a
            // full fade from 0 to 1 takes 0.25 s. Min and Max keep the value within 0 to 1.
            float fadeDelta = (float)gameTime.ElapsedGameTime.TotalSeconds * fadeSpeed;

            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeDelta, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeDelta, 0);
       

        }
        private float selectionFade;


        
        /// <summary>
        /// Draws without calling Begin or End, so the caller must already have begun the
        /// SpriteBatch. Layout comes from posY and the list contents.
        /// </summary>
        public virtual void Draw(CreditScreen screen, Vector2 position,
                                 bool isSelected, GameTime gameTime)
        {
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
             ContentManager manager = screenManager.Game.Content;
         
             // The background is fetched on every call. On Xbox builds the logo texture replaces
             // the credits image.
             bg = manager.Load<Texture2D>(@"Menu\cridet");

             if (GameData.forXbox)

                 bg = manager.Load<Texture2D>(@"logo5");


             font = manager.Load<SpriteFont>(@"Fonts\ArabicFont");

                // The Arabic column is centred at x = 400, and its first line sits exactly at
                // posY.
                Vector2 zeroPos = new Vector2(400, posY);

                int y= 0;

                Vector2 pos = zeroPos + new Vector2(0, y);

                float scale = 1.00f;
             
                string shapedLine;

                // The Arabic column is drawn only on non-Xbox builds. The English column below is
                // drawn in both cases.
                if (!GameData.forXbox)
                {
                    foreach (string line in cridetsA)
                    {
                        // Joins and orders the Arabic letters for display before measuring and
                        // drawing. The heading test that follows checks the shaped string, not the
                        // raw one.
                        shapedLine = ArabicLocalization.XNAArabicSupport.CorrectArabicString(line);
                        pos = zeroPos + new Vector2(0, y);

                        if (shapedLine.StartsWith("*"))
                            scale = 1f;
                        else
                            scale = 0.65f;

                        // Glow pass: the same line is drawn ten times larger at 0.4 percent white
                        // opacity, centred on the same point, behind the sharp pass that follows.
                        spriteBatch.DrawString(font, shapedLine, pos,
                                 new Color(255, 255, 255) * 0.004f, 0,
    font.MeasureString(shapedLine) / 2, 10,
    SpriteEffects.None, 0);

                        // Using half the measured size as the origin centres each line on pos both
                        // horizontally and vertically, so lines of different length share one
                        // centre column.
                        spriteBatch.DrawString(font, shapedLine, pos,
                                Color.White, 0,
    font.MeasureString(shapedLine) / 2, scale,
   SpriteEffects.None, 0);

                        // Each row, spacer or not, advances 50 pixels.
                        y += 50;
                    }
                }

                // The English column is centred at x = 880 and scrolls with the same posY.
                zeroPos = new Vector2(880, posY);



                // Starting at -50 puts the English column one row higher than the Arabic one: with
                // posY at 720, the first English line is at 670 and the first Arabic line at 720.
                y = -50;

                pos = zeroPos + new Vector2(0, y);
                scale = 1;
                // English lines are drawn as they are, without shaping, using the same two passes
                // and heading rule as the Arabic column.
                foreach (string line in cridetsE)
                {
                    pos = zeroPos + new Vector2(0, y);

                    if (line.StartsWith("*"))
                        scale = 1f ;
                    else
                        scale = 0.65f ;


                    spriteBatch.DrawString(font, line, pos,
                             new Color(255,255,255)*0.004f, 0 ,
                       font.MeasureString(line) / 2, 10,
        SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, line, pos, 
                        Color.White, 0,
                        font.MeasureString(line) / 2, scale,
                        SpriteEffects.None, 0);

                    y += 50;
                }

                // After the loop, pos holds the last English line's position, so the image is
                // centred horizontally with its top edge on that line and scrolls up with the
                // text. With 10 English lines, for example, its top would be at posY - 50 + 9 × 50
                // = posY + 400.
                spriteBatch.Draw(bg,
           new Vector2(SystemSetting.WIDTH_RES / 2, pos.Y), null,
           Color.White, 0f,
           new Vector2(bg.Width / 2, 0), 1f,
           SpriteEffects.None, 0);


        }

        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        public virtual int GetHeight(CreditScreen screen)
        {
            // Returns the manager font's line spacing, which is unrelated to the 50-pixel row step
            // and to how many lines the lists hold.
            return screen.ScreenManager.Font.LineSpacing;
        }

    }
}
