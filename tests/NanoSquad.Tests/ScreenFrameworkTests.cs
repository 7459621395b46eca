/*
 * Checks menu and popup behaviour from the GameStateManagement framework on a small ThreeEntryMenu
 * driven by keyboard presses through GameHost. ThreeEntryMenu records each Selected event, so
 * tests can see which entries fired and which player acted. ChosenBy starts at Four, so a result
 * of One proves that the event set it.
 */
using System.Collections.Generic;
using System.Linq;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace NanoSquad.Tests
{
    [Collection("game")]
    public class ScreenFrameworkTests
    {
        /// <summary>A menu of three entries that records which entry was chosen, and by whom.</summary>
        class ThreeEntryMenu : MenuScreen
        {
            public readonly List<string> Chosen = new List<string>();
            /// <summary>
            /// Starts at Four, which no keyboard press in these tests reports, so a later One can
            /// only come from a Selected event.
            /// </summary>
            public PlayerIndex ChosenBy = PlayerIndex.Four;

            public ThreeEntryMenu(NanoSquad.SoundManager.SoundManager soundManager)
                : base(@"Menu\main_menu", soundManager)
            {
                foreach (string name in new[] { "first", "second", "third" })
                {
                    MenuEntryNew entry = new MenuEntryNew(@"Menu\newGame", @"Menu\newGame2", name);
                    entry.Selected += (sender, e) => { Chosen.Add(name); ChosenBy = e.PlayerIndex; };
                    MenuEntries.Add(entry);
                }
            }
        }

        readonly GameHost host = GameHost.Instance;

        ThreeEntryMenu ShowMenu()
        {
            return host.Do(() =>
            {
                ThreeEntryMenu menu = new ThreeEntryMenu(host.NanoGame.soundManager);
                host.ShowOnly(menu);
                return menu;
            });
        }

        [Fact]
        public void MenuWrapsAroundAndEnterRaisesTheEntryWithTheActingPlayer()
        {
            ThreeEntryMenu menu = ShowMenu();

            // Up from the first entry wraps to the third; the two Downs that follow wrap from the
            // third through the first to the second.
            host.Press(Keys.Up);
            host.Press(Keys.Enter);
            host.Press(Keys.Down);
            host.Press(Keys.Down);
            host.Press(Keys.Enter);

            Assert.Equal(new[] { "third", "second" }, host.Do(() => menu.Chosen.ToArray()));
            Assert.Equal(PlayerIndex.One, menu.ChosenBy);
        }

        [Fact]
        public void PopupTakesTheInputWhileTheMenuBeneathGetsNone()
        {
            ThreeEntryMenu menu = ShowMenu();
            MessageBoxScreen box = host.Do(() =>
            {
                MessageBoxScreen messageBox = new MessageBoxScreen("Sure?", host.NanoGame.soundManager);
                // A null player lets the box take input from any player.
                host.Screens.AddScreen(messageBox, null);
                return messageBox;
            });
            bool cancelled = false;
            host.Do(() => box.Cancelled += (sender, e) => cancelled = true);

            // This Down goes to the popup; the later Enter picking "first" shows the menu's cursor
            // did not move.
            host.Press(Keys.Down);
            host.Press(Keys.Escape);
            host.Until(() => !host.Screens.GetScreens().Contains(box), 60);

            Assert.True(cancelled);
            Assert.True(host.Do(() => host.Screens.GetScreens().Contains(menu)));

            host.Press(Keys.Enter);
            Assert.Equal(new[] { "first" }, host.Do(() => menu.Chosen.ToArray()));
        }

        [Fact]
        public void EscapeExitsTheMenuWhichIsRemovedAfterItsTransition()
        {
            ThreeEntryMenu menu = ShowMenu();

            host.Press(Keys.Escape);
            Assert.True(host.Do(() => menu.IsExiting));

            // The menu stays in the list until its off transition ends; a TransitionPosition of 1
            // means it has fully left.
            host.Until(() => !host.Screens.GetScreens().Contains(menu), 90);
            Assert.Equal(1f, menu.TransitionPosition);
        }
    }
}
