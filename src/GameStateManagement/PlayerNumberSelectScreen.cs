/*
 * Shows a four-entry menu for choosing how many players take part. Each entry's handler writes its
 * count into the shared GameData.numberOfPlayers and then pushes an AircraftSelectScreen1 on top
 * of this screen, passing along the same SoundManager and the index of the player who made the
 * choice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using NanoSquad.SoundManager;
using NanoSquad;


namespace GameStateManagement
{
    /// <summary>
    /// Lets the players choose how many of them will play.
    /// </summary>
    internal class PlayerNumberSelectScreen : MenuScreen
    {
        /// <summary>
        /// Kept only so each handler can hand it to the aircraft selection screen.
        /// </summary>
        SoundManager soundManager;

        public PlayerNumberSelectScreen(SoundManager soundManager)
            : base("Menu\\PlayerNumber", soundManager)
        {
            this.soundManager = soundManager;

          
            // Create our menu entries.
            MenuEntryNew one = new MenuEntryNew("", "", "1");
            MenuEntryNew two = new MenuEntryNew("", "", "2");
            MenuEntryNew three = new MenuEntryNew("", "", "3");
            MenuEntryNew four = new MenuEntryNew("", "", "4");
           
            // Hook up menu event handlers.

            one.Selected += OneSelected;
            two.Selected += TwoSelected;
            three.Selected += ThreeSelected;
            four.Selected += FourSelected;
           

            // Add entries to the menu.
            MenuEntries.Add(one);
            MenuEntries.Add(two);
            MenuEntries.Add(three);
            MenuEntries.Add(four);
           
          
        }
        void OneSelected(object sender, PlayerIndexEventArgs e)
        {
            // The count is stored before AddScreen, so it is already in place by the time the next
            // screen is created.
            GameData.numberOfPlayers = 1;
            ScreenManager.AddScreen(new AircraftSelectScreen1(soundManager),e.PlayerIndex);
        }

        void TwoSelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.numberOfPlayers = 2;
            ScreenManager.AddScreen(new AircraftSelectScreen1(soundManager), e.PlayerIndex);
        }

        void ThreeSelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.numberOfPlayers = 3;
            ScreenManager.AddScreen(new AircraftSelectScreen1(soundManager), e.PlayerIndex);
        }

        void FourSelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.numberOfPlayers = 4;
            ScreenManager.AddScreen(new AircraftSelectScreen1(soundManager), e.PlayerIndex);
        }
        

    }
}
