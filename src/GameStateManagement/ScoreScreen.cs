#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using NanoSquad.SoundManager;
#endregion

namespace GameStateManagement
{
    /// <summary>
    /// Shows each aircraft's score, deaths and kills.
    /// </summary>
    class ScoreScreen : ScoreMenuScreen
    {
        private SoundManager soundManager;
        #region Initialization

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public ScoreScreen(SoundManager soundManager, int ADeaths, int AKills, int DDeaths, int DKills, int HDeaths, int HKills, int SDeaths, int SKills)
            :
                base("Menu\\score_menu", soundManager)
        {
            this.soundManager = soundManager;
            // Arabic uses "Menu\\score"; any other language uses the English "Menu\\scoreE".
            string scorePlane = NanoSquad.GameData.language == "ar" ? "Menu\\score" : "Menu\\scoreE";
            // Create our menu entries.
            ScoreEntry score = new ScoreEntry(scorePlane, scorePlane, 
                                                NanoSquad.GameData.AttackerScore.ToString(), 
                                                AKills.ToString(),
                                                ADeaths.ToString(),
                                                NanoSquad.GameData.DefenderScore.ToString(),
                                                DKills.ToString(),
                                                DDeaths.ToString(),
                                                NanoSquad.GameData.SpeedScore.ToString(),
                                                SKills.ToString(),
                                                SDeaths.ToString(),
                                                NanoSquad.GameData.HunterScore.ToString(),
                                                HKills.ToString(),
                                                HDeaths.ToString());

            score.Selected += PlayGameMenuEntrySelected;

            // Add entries to the menu.
            ScoreEntries.Add(score);

            // Stops rumble on all four pads so none keeps vibrating from gameplay while the scores
            // are shown.
            GamePad.SetVibration(PlayerIndex.One, 0f, 0f);
            GamePad.SetVibration(PlayerIndex.Two, 0f, 0f);
            GamePad.SetVibration(PlayerIndex.Three, 0f, 0f);
            GamePad.SetVibration(PlayerIndex.Four, 0f, 0f);
            
        }


        #endregion

        #region Handle Input
        
        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Confirming the score moves on to the save screen for the pad that pressed it.
            this.ScreenManager.AddScreen(new SaveGameScreen(soundManager), e.PlayerIndex);
        }
        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Not attached to any entry here, so this handler is never used by the score screen.
            this.ScreenManager.AddScreen(new OptionsMenuScreen(soundManager), e.PlayerIndex);
        }

        #endregion
    }
}
