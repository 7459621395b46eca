/*
 * Draws a boss health bar with a frame and boss portrait. Each Update reads the assigned boss's
 * health as a percentage and turns it into a target width. It then moves the displayed width one
 * unit toward that target. The HUD fades in while the displayed value is above zero and fades out
 * once it reaches zero. Draw layers the lagging yellow bar, the red target bar, the frame and the
 * avatar.
 */
using NanoSquad.SpriteManager;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;



using NanoSquad.AutomatedSprites;
using NanoSquad.ControlledSprites;

namespace NanoSquad.GameScreens
{
    public class BossHUD : Sprite
    {
        public Enemy boss;
        public Texture2D bar;
        public Texture2D Frame;
        public Texture2D bossAvatar;

        Vector2 barCenter;

        /// <summary>
        /// Both values are in bar units, where 388 is full health. targetHP follows the boss at
        /// once, while displayedHP trails it by one unit per Update. targetHP is always a whole
        /// number, and displayedHP starts at 0 and steps by 1, so displayedHP lands on it exactly
        /// instead of overshooting.
        /// </summary>
        private float displayedHP;
        private float targetHP;

        private Vector2 layerScale;

        public BossHUD(Texture2D bar, Texture2D Frame, Texture2D bossAvatar):base(Frame)
        {
            this.bar = bar;
            this.Frame = Frame;
            this.bossAvatar = bossAvatar;

            barCenter = new Vector2(71, Frame.Height / 2);

            targetHP = displayedHP = 0;
            vectorScale.X = (displayedHP) / 388f;
            layerScale = new Vector2(targetHP / 388f,1);

            position = new Vector2(SystemSetting.WIDTH_RES / 2, 660);

            // Starts invisible. With no boss assigned, nothing raises displayedHP, so the HUD
            // stays hidden.
            opacity = 0;
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The yellow bar is drawn first, so the red target bar on top covers it except where
            // displayedHP exceeds targetHP, which shows recent damage. The yellow bar appears only
            // at full opacity.
            if (opacity >= 1f)
            {
                spriteBatch.Draw(bar, position - new Vector2(166, 0), null, new Color(1f, 1f, 0f) * opacity, rotation, barCenter, scale * vectorScale, spriteEffect, 0f);

            }

            spriteBatch.Draw(bar, position - new Vector2(166, 0), null, new Color(1f, 0f, 0f) * opacity, rotation, barCenter, scale * layerScale, spriteEffect, 0f);

            spriteBatch.Draw(Frame, position , null, new Color(red, green, blue) * opacity, rotation, center, scale * Vector2.One, spriteEffect, 0f);
            spriteBatch.Draw(bossAvatar, position, null, new Color(red, green, blue) * opacity, rotation, center, scale * Vector2.One, spriteEffect, 0f);

        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, NanoSquad.SoundManager.SoundManager soundManager)
        {
            rectangle = new Rectangle((int)(position.X - center.X),
                                      (int)(position.Y - center.Y),
                                      texture.Width, texture.Height);

            if (boss != null)
            {
                if (boss is Fentelor)
                {
                    // For Fentelor the bar covers its own health plus selnetec's, using integer
                    // math. For example, (300 + 200) * 100 / (600 + 400) = 50.
                    setTargetHP(((((Fentelor)boss).HealthPoints + ((Fentelor)boss).selnetec.HealthPoints) * 100) / (((Fentelor)boss).MaxHealthPoints + ((Fentelor)boss).selnetec.MaxHealthPoints));
                }
                else
                {
                    setTargetHP((boss.HealthPoints * 100) / boss.MaxHealthPoints);
                }
            }

            // Opacity moves by 0.02 per Update, so a full fade in or out takes about 50 updates.
            if (displayedHP <= 0)
            {
                if (opacity > 0)
                    opacity = opacity - 0.02f;
            }
            else
            {
                if (opacity < 1)
                {
                    opacity = opacity + 0.02f;
                }
            }

            vectorScale.X = (displayedHP) / 388f;
            layerScale.X = (targetHP) / 388f;

            int step = 1;

            if (displayedHP > targetHP)
            {
                displayedHP = displayedHP - step;
            }

            if (displayedHP < targetHP)
            {
                displayedHP = displayedHP + step;
            }

        }

        public void setTargetHP(int value)
        {
            // Integer math converts a percentage to bar units. For example, 50 gives 50 * 388 /
            // 100 = 194, so layerScale.X becomes 0.5, and 33 gives 12804 / 100 = 128.
            targetHP = (value*388/100);
        }

        public override Sprite Clone()
        {
            return new BossHUD(bar, Frame, bossAvatar);
        }
    }
}
