/*
 * Draws one player's heads-up panel: health, nano and XP bars, an avatar and weapon frames, a
 * score, a level and a score multiplier. The constructor places the panel by player index above
 * the screen at Y -100. Update slides it down, fades it in, and steps each bar one pixel per frame
 * toward its target X. Callers set targets through setTargetHP/NP/XP as percentages, which map
 * onto a 125-pixel span between each bar's Min and Max X. Draw renders the bars from those X
 * positions and the text with one-pixel black outlines.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;

using NanoSquad.Particles;

namespace NanoSquad.GameScreens
{
    /// <summary>
    /// Extends Sprite, passing weaponSelection as the base texture, and uses the inherited
    /// position, opacity, rectangle and red/green/blue fields.
    /// </summary>
    public class HUD : Sprite
    {
        /// <summary>
        /// Max positions mark a full bar (the panel position); Min positions sit 125 pixels to the
        /// left and mark an empty bar.
        /// </summary>
        public Vector2 MaxHPposition;
        public Vector2 MaxNPposition;	
        public Vector2 MaxXPposition;
        public Vector2 MinHPposition;
        public Vector2 MinNPposition;
        public Vector2 MinXPposition;

        public SpriteFont font;

        
        /// <summary>
        /// Current drawn X of each bar, which moves one pixel per Update toward its target.
        /// </summary>
        public Vector2 HPposition;
		public Vector2 NPposition;
		public Vector2 XPposition;
        public Vector2 ScoreLevelPosition;
        /// <summary>
        /// Target X for each bar, computed from a percentage by the setTarget methods.
        /// </summary>
        public int targetHP;
		public int targetNP;
		public int targetXP;


        /// <summary>
        /// Score multiplier shown as "x" plus the number; it starts at 1.
        /// </summary>
        public int ScoreLevel;
        public int Score;
        public int Level;

        /// <summary>
        /// Opacity and scale of the growing, fading copy of the multiplier drawn while
        /// ScoreLevelChanged is true.
        /// </summary>
        public float scoreLevelOpacity;
        public float scoreLevelScale;

        public bool ScoreLevelChanged;

        public Texture2D bars;
        public Texture2D healthBar1, nanoBar1, XPbar1;
        public Texture2D healthBar2, nanoBar2, XPbar2;
        public Texture2D pictureBase;
        public Texture2D avatar;
        public Texture2D weaponSelection;
        public Texture2D bloodStrap;
        public Texture2D EquipedWeapon;

        public PlayerIndex index;

        public HUD(Texture2D bars, Texture2D healthBar1, Texture2D healthBar2, Texture2D nanoBar1, Texture2D nanoBar2, Texture2D XPbar1, Texture2D XPbar2, Texture2D pictureBase, Texture2D avatar, Texture2D weaponSelection, Texture2D EquipedWeapon, Texture2D bloodStrap, PlayerIndex index, SpriteFont font)
            : base(weaponSelection)
        {
            this.scoreLevelOpacity = 1.0f;
            this.scoreLevelScale = 0.7f;

            this.ScoreLevel = 1;
            this.bars = bars;

            this.healthBar1 = healthBar1;
            this.nanoBar1 = nanoBar1;
            this.XPbar1 = XPbar1;

            this.healthBar2 = healthBar2;
            this.nanoBar2 = nanoBar2;
            this.XPbar2 = XPbar2;

            this.pictureBase = pictureBase;
            this.avatar = avatar;
            this.weaponSelection = weaponSelection;
            this.EquipedWeapon = EquipedWeapon;
            this.bloodStrap = bloodStrap;

            this.index = index;

            this.ScoreLevelChanged = false;

            // Panels sit at X 50, 320, 750 or 1020 for players one to four. Each starts at Y -100,
            // off the top edge, and slides in during Update.
            if (index == PlayerIndex.One)
            {
                this.position = new Vector2(50, -100);
            }
            else if (index == PlayerIndex.Two)
            {
                this.position = new Vector2(320, -100);
            }
            else if (index == PlayerIndex.Three)
            {
                this.position = new Vector2(750, -100);
            }
            else if (index == PlayerIndex.Four)
            {
                this.position = new Vector2(1020, -100);
            }

            // Targets equal to position.X mean every bar starts full.
            this.targetHP = this.targetNP = this.targetXP = (int)this.position.X;
            this.HPposition = this.NPposition = this.XPposition = this.position;
            this.ScoreLevelPosition = this.position + new Vector2(65, 85);
            this.MaxHPposition = this.MaxNPposition = this.MaxXPposition = this.position;
            // The empty point is 125 pixels left of the panel. For player one that is -75, so a
            // bar at -75 reads as 0 percent.
            this.MinHPposition.X = this.MinNPposition.X = this.MinXPposition.X = this.position.X - 125;
            this.MinHPposition.Y = this.MinNPposition.Y = this.MinXPposition.Y = this.position.Y;

            this.Score = 0;
            this.Level = 1;
            this.font = font;
        }

        /// <summary>
        /// Re-derives every bar position, target and Min/Max from the current panel position. Any
        /// target set earlier is reset to full.
        /// </summary>
        private void SetPosition()
        {
            this.targetHP = this.targetNP = this.targetXP = (int)this.position.X;
            this.HPposition = this.NPposition = this.XPposition = this.position;
            this.ScoreLevelPosition = this.position + new Vector2(65, 85);
            this.MaxHPposition = this.MaxNPposition = this.MaxXPposition = this.position;
            this.MinHPposition.X = this.MinNPposition.X = this.MinXPposition.X = this.position.X - 125;
            this.MinHPposition.Y = this.MinNPposition.Y = this.MinXPposition.Y = this.position.Y;
        }

        /// <summary>
        /// Like SetPosition, but it leaves the targets and Min X values as they are; it still snaps
        /// the current bar X values back to position.X.
        /// </summary>
        private void SetYPosition()
        {
            this.HPposition = this.NPposition = this.XPposition = this.position;
            this.ScoreLevelPosition = this.position + new Vector2(65, 85);
            this.MaxHPposition = this.MaxNPposition = this.MaxXPposition = this.position;
            this.MinHPposition.Y = this.MinNPposition.Y = this.MinXPposition.Y = this.position.Y;
        }

        #region Draw

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The background frame is drawn first, so the bars and overlays that follow appear on
            // top of it.
            spriteBatch.Draw(this.bars, this.position, new Color(255, 255, 255) * this.opacity);

            // Each bar uses two textures: the "1" texture only once the bar is more than 63 of its
            // 125 pixels from empty, and the "2" texture whenever it is above empty. The nano and
            // XP checks both use MinXPposition, which always equals the nano Min X because the two
            // are set together.
            if (NPposition.X > MinXPposition.X + 63)
            {
                spriteBatch.Draw(this.nanoBar1, this.NPposition, new Color(255, 255, 255) * this.opacity);
            }
            if (XPposition.X > MinXPposition.X + 63)
            {
                spriteBatch.Draw(this.XPbar1, this.XPposition, new Color(255, 255, 255) * this.opacity);
            }

            // The current health position is drawn tinted red. The target position is then drawn
            // untinted on top, so after damage the red strip between the two shrinks as HPposition
            // catches up.
            if (HPposition.X > MinHPposition.X + 63)
            {
                spriteBatch.Draw(this.healthBar1, this.HPposition, new Color(255, 0, 0) * this.opacity);
            }
            if (HPposition.X > MinHPposition.X)
            {
                spriteBatch.Draw(this.healthBar2, this.HPposition, new Color(255, 0, 0) * this.opacity);
            }
            if (targetHP > MinHPposition.X + 63)
            {
                spriteBatch.Draw(this.healthBar1, new Vector2(this.targetHP, this.HPposition.Y), new Color(255, 255, 255) * this.opacity);
            }
            if (targetHP > MinHPposition.X)
            {
                spriteBatch.Draw(this.healthBar2, new Vector2(this.targetHP, this.HPposition.Y), new Color(255, 255, 255) * this.opacity);
            }

            // The nano and XP "2" textures are drawn without a threshold, even when the bar is
            // empty.
            spriteBatch.Draw(this.nanoBar2, this.NPposition, new Color(255, 255, 255) * opacity);
            spriteBatch.Draw(this.XPbar2, this.XPposition, new Color(255, 255, 255) * this.opacity);
            spriteBatch.Draw(this.pictureBase, this.position, new Color(255, 255, 255) * this.opacity);
            spriteBatch.Draw(this.avatar, this.position, new Color(255, 255, 255) * this.opacity);
            spriteBatch.Draw(this.weaponSelection, this.position, new Color(255, 255, 255) * this.opacity);
            spriteBatch.Draw(this.EquipedWeapon, this.position, new Color(255, 255, 255) * this.opacity);
            // The blood overlay appears only when the health target is exactly the empty X, which
            // is what setTargetHP(0) produces.
            if (this.targetHP == (int)MinHPposition.X)
            {
                spriteBatch.Draw(this.bloodStrap, this.position, new Color(255, 255, 255) * this.opacity);
            }

            // Each string is drawn four times in black, offset one pixel left, right, up and down,
            // then once in colour on top, which gives an outline. The origin is half the measured
            // size, so the multiplier is centred on position + (65, 60).
            if (font != null)
            {
                spriteBatch.DrawString(font, "x" + (this.ScoreLevel).ToString(), this.position + new Vector2(64, 60), new Color(0, 0, 0) * opacity, 0, (font.MeasureString("X" + ScoreLevel)) / 2, 0.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "x" + (this.ScoreLevel).ToString(), this.position + new Vector2(66, 60), new Color(0, 0, 0) * opacity, 0, (font.MeasureString("X" + ScoreLevel)) / 2, 0.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "x" + (this.ScoreLevel).ToString(), this.position + new Vector2(65, 59), new Color(0, 0, 0) * opacity, 0, (font.MeasureString("X" + ScoreLevel)) / 2, 0.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "x" + (this.ScoreLevel).ToString(), this.position + new Vector2(65, 61), new Color(0, 0, 0) * opacity, 0, (font.MeasureString("X" + ScoreLevel)) / 2, 0.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "x" + (this.ScoreLevel).ToString(), this.position + new Vector2(65, 60), new Color((int)this.red, (int)this.green, (int)this.blue) * opacity, 0, (font.MeasureString("X" + ScoreLevel)) / 2, 0.7f, SpriteEffects.None, 0);
                // While the flag is set, an extra copy grows (scale +0.04 in Update) and fades
                // (opacity −0.02 here). Starting from 1.0, it reaches the 0.04 reset in about 48
                // draws, assuming one Draw per Update.
                if (ScoreLevelChanged)
                {
                    spriteBatch.DrawString(font, "x" + (this.ScoreLevel).ToString(), this.position + new Vector2(65, 60), new Color((int)this.red, (int)this.green, (int)this.blue) * this.scoreLevelOpacity, 0, (font.MeasureString("X" + ScoreLevel)) / 2, this.scoreLevelScale, SpriteEffects.None, 0);
                    this.scoreLevelOpacity -= 0.02f;
                }
            }

            // Without a font, the score-level text above is skipped as well and the method ends
            // here.
            if (font == null)
                return;

            spriteBatch.DrawString(font, this.Score.ToString(), (this.position + new Vector2(134, 70)), new Color(0, 0, 0) * opacity, 0.0f, Vector2.Zero, 0.6f, SpriteEffects.None, 1);
            spriteBatch.DrawString(font, this.Score.ToString(), (this.position + new Vector2(136, 70)), new Color(0, 0, 0) * opacity, 0.0f, Vector2.Zero, 0.6f, SpriteEffects.None, 1);
            spriteBatch.DrawString(font, this.Score.ToString(), (this.position + new Vector2(135, 69)), new Color(0, 0, 0) * opacity, 0.0f, Vector2.Zero, 0.6f, SpriteEffects.None, 1);
            spriteBatch.DrawString(font, this.Score.ToString(), (this.position + new Vector2(135, 71)), new Color(0, 0, 0) * opacity, 0.0f, Vector2.Zero, 0.6f, SpriteEffects.None, 1);
            spriteBatch.DrawString(font, this.Score.ToString(), (this.position + new Vector2(135, 70)), new Color(255, 255, 255) * opacity, 0.0f, Vector2.Zero, 0.6f, SpriteEffects.None, 1);

            spriteBatch.DrawString(font, "Level " + this.Level.ToString(), this.position + new Vector2(129, 10), new Color(0, 0, 0) * opacity, 0, (font.MeasureString("Level " + Level)) / 2, 0.7f, SpriteEffects.None, 1);
            spriteBatch.DrawString(font, "Level " + this.Level.ToString(), this.position + new Vector2(131, 10), new Color(0, 0, 0) * opacity, 0, (font.MeasureString("Level " + Level)) / 2, 0.7f, SpriteEffects.None, 1);
            spriteBatch.DrawString(font, "Level " + this.Level.ToString(), this.position + new Vector2(130, 11), new Color(0, 0, 0) * opacity, 0, (font.MeasureString("Level " + Level)) / 2, 0.7f, SpriteEffects.None, 1);
            spriteBatch.DrawString(font, "Level " + this.Level.ToString(), this.position + new Vector2(130, 9), new Color(0, 0, 0) * opacity, 0, (font.MeasureString("Level " + Level)) / 2, 0.7f, SpriteEffects.None, 1);
            spriteBatch.DrawString(font, "Level " + this.Level.ToString(), this.position + new Vector2(130, 10), new Color(255, 255, 255) * opacity, 0, (font.MeasureString("Level " + Level)) / 2, 0.7f, SpriteEffects.None, 1);
        }
        #endregion

        #region Update

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            // The rectangle follows the panel position, with the health bar texture's size.
            this.rectangle = new Rectangle((int)this.position.X, (int)this.position.Y, healthBar1.Width, healthBar1.Height);

            // Fades in by 0.04 per frame and stops once opacity reaches 0.96 or more.
            if (this.opacity < .96)
            {
                this.opacity += .04f;
            }

            // The panel descends 4 pixels per frame from -100 and stops at Y 32, the first value
            // not below 30. Each step re-derives all bar positions, which resets the targets, and
            // empties XP.
            if (this.position.Y < 30)
            {
                this.position.Y += 4;
                this.SetPosition();
                this.setTargetXP(0);
            }


            // Step size: each bar moves one pixel per frame toward its target, so a full-to-empty
            // drop of 125 pixels takes 125 frames.
            int i = 1;

            if (this.HPposition.X > this.targetHP)
            {
                this.HPposition.X -= i;
            }

            if (this.HPposition.X < this.targetHP)
            {
                this.HPposition.X += i;
            }


            if (this.NPposition.X > this.targetNP)
            {
                this.NPposition.X -= i;
            }

            if (this.NPposition.X < this.targetNP)
            {
                this.NPposition.X += i;
            }

            if (this.XPposition.X > this.targetXP)
            {
                this.XPposition.X -= i;
            }

            if (this.XPposition.X < this.targetXP)
            {
                this.XPposition.X += i;
            }

            // The growth animation ends once its opacity has fallen to 0.04; opacity and scale are
            // restored for the next change.
            if (this.scoreLevelOpacity <= 0.04f)
            {
                this.scoreLevelOpacity = 1.0f;
                this.scoreLevelScale = 0.7f;
                ScoreLevelChanged = false;
            }

            if (ScoreLevelChanged)
            {
                this.scoreLevelScale += 0.04f;
            }

        }
        #endregion

        /// <summary>
        /// Maps a percentage onto the bar: value × 125 / 100 + Min X, using integer division. For
        /// player one, 50 gives 62 + (−75) = −13, 100 gives 50 (full) and 0 gives −75 (empty).
        /// </summary>
        public void setTargetHP(int value)
        {
            this.targetHP = value * 125 / 100 + (int)this.MinHPposition.X;
        }

        public void setTargetNP(int value)
        {
            this.targetNP = value * 125 / 100 + (int)this.MinNPposition.X;
        }

        public void setTargetXP(int value)
        {
            this.targetXP = value * 125 / 100 + (int)this.MinXPposition.X;
        }

        /// <summary>
        /// Starts the growth animation even when the value is unchanged. The animation's opacity
        /// and scale are not reset, so a change during an animation continues the current fade.
        /// </summary>
        public void setScoreLevel(int scoreLevel)
        {
            ScoreLevel = scoreLevel;
            ScoreLevelChanged = true;
        }

        /// <summary>
        /// Animates only when the multiplier was not already 1.
        /// </summary>
        public void resetScoreLevel()
        {
            if (ScoreLevel != 1)
            {
                ScoreLevel = 1;
                ScoreLevelChanged = true;
            }
        }

    }
}
