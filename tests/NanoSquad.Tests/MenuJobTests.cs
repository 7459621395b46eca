/*
 * Drives the shared game the way a player would: most tests leave one screen up through Show,
 * press keys or virtual pad buttons, let time pass with Updates or host frames, and then assert on
 * the screen stack and GameData. Screens, GameData and audio are touched only inside host.Do,
 * because they belong to the game thread. Private menu entries and the XACT music volume are read
 * by reflection. Many tests put GameData, trial mode, sign-in, exit handling or visibility back in
 * finally, so the next test in the game collection starts from the defaults it expects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using NanoSquad.Stages;
using Xunit;

namespace NanoSquad.Tests
{
    /// <summary>
    /// The menu jobs as a player meets them: start, main menu, exit, buy, options, aircraft and
    /// stage select, cheat sheet and pause; then the rules they rest on.
    /// </summary>
    [Collection("game")]
    public class MenuJobTests
    {
        /// <summary>
        /// The one game of the run, started on first use and shared with every other test class.
        /// </summary>
        readonly GameHost host = GameHost.Instance;

        NanoSquad.SoundManager.SoundManager Sound { get { return host.NanoGame.soundManager; } }

        /// <summary>Leaves the given screen as the only one, controlled by the given player.</summary>
        T Show<T>(Func<T> create, PlayerIndex? controllingPlayer = null) where T : GameScreen
        {
            // ShowOnly adds the screen with no controlling player; when a player is given, the
            // screen is removed and added again under that player, so only that player's input
            // drives it.
            return host.Do(() =>
            {
                T screen = create();
                host.ShowOnly(screen);
                if (controllingPlayer.HasValue)
                {
                    host.Screens.RemoveScreen(screen);
                    host.Screens.AddScreen(screen, controllingPlayer);
                }
                return screen;
            });
        }

        /// <summary>
        /// The last screen in the manager's list is the one in front, and the assertions treat it
        /// as the screen on top.
        /// </summary>
        GameScreen Top()
        {
            return host.Do(() => host.Screens.GetScreens().Last());
        }

        bool Holds<T>()
        {
            return host.Do(() => host.Screens.GetScreens().OfType<T>().Any());
        }

        /// <summary>
        /// Runs the screen manager's own update this many times in one go (1/60 s each), so
        /// countdowns and transitions pass without drawing every frame.
        /// </summary>
        void Updates(int count)
        {
            host.Do(() =>
            {
                // Total time stays zero and each update reports 1/60 s elapsed; Updates(400)
                // therefore advances screens by about 6.7 s of game time.
                GameTime time = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));
                for (int i = 0; i < count; i++)
                    host.Screens.Update(time);
            });
        }

        static IList<MenuEntryNew> Entries(MenuScreen menu)
        {
            // MenuEntries is non-public, so it is fetched by reflection; the returned list is the
            // menu's own, so callers read it on the game thread.
            return (IList<MenuEntryNew>)typeof(MenuScreen)
                .GetProperty("MenuEntries", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
        }

        static IList<CraftEntry> Entries(CraftScreen screen)
        {
            return (IList<CraftEntry>)typeof(CraftScreen)
                .GetProperty("CraftEntries", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
        }

        string[] Texts(MenuScreen menu)
        {
            // The texts are copied into an array inside Do, so the list is never enumerated off
            // the game thread.
            return host.Do(() => Entries(menu).Select(e => e.Text).ToArray());
        }

        string[] Boxes(CraftScreen screen)
        {
            return host.Do(() => Entries(screen).Select(e => e.BoxReal).ToArray());
        }

        /// <summary>The volume the XACT engine holds for the Music category (on the game thread).</summary>
        float MusicVolume()
        {
            AudioCategory music = Sound.soundPlayer.audioEngine.GetCategory("Music");
            // AudioCategory keeps its volume in a private float array; element 0 is the value the
            // assertions compare.
            return ((float[])typeof(AudioCategory)
                .GetField("_volume", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(music))[0];
        }

        #region Jobs

        [Fact]
        public void StartOpensA1280x720WindowAndTheIntroLeadsToTheMainMenu()
        {
            // The back buffer size is read on the game thread, where the graphics device lives.
            Assert.Equal(new Point(1280, 720), host.Do(() => new Point(
                host.NanoGame.GraphicsDevice.PresentationParameters.BackBufferWidth,
                host.NanoGame.GraphicsDevice.PresentationParameters.BackBufferHeight)));

            Show(() => new IntroScreen(Sound));
            // 400 updates of 1/60 s give the intro about 6.7 s to finish and hand over.
            Updates(400);

            Assert.IsType<MainMenuScreen>(Top());
            Assert.False(Holds<IntroScreen>());
        }

        [Fact]
        public void MainMenuListsItsEntriesAndEnterOpensTheHighlightedOne()
        {
            MainMenuScreen menu = Show(() => new MainMenuScreen(Sound));
            Assert.Equal(new[] { "New Game", "Options", "Load Game", "Exit", "Buy Game" }, Texts(menu));

            // Starting on New Game, Down, Down, Up lands on index 1, Options, in the listed order.
            host.Press(Keys.Down);
            host.Press(Keys.Down);
            host.Press(Keys.Up);
            host.Press(Keys.Enter);

            Assert.IsType<OptionsMenuScreen>(Top());
        }

        [Fact]
        public void ExitAsksFirstEscapeKeepsTheMenuAndEnterQuits()
        {
            MainMenuScreen menu = Show(() => new MainMenuScreen(Sound));
            int exits = 0;
            // Cancelling every exit keeps the shared game alive for later tests, while the counter
            // shows whether Quit was confirmed.
            EventHandler<ExitingEventArgs> keepRunning = (sender, e) => { exits++; e.Cancel = true; };
            host.Do(() => host.NanoGame.Exiting += keepRunning);
            try
            {
                // Three Downs from New Game reach index 3, Exit.
                host.Press(Keys.Down);
                host.Press(Keys.Down);
                host.Press(Keys.Down);
                host.Press(Keys.Enter);
                Assert.IsType<MessageBoxScreen>(Top());

                host.Press(Keys.Escape);
                // Escape starts the box's exit transition, so the test waits until it has left the
                // stack before checking the top screen.
                host.Until(() => !host.Screens.GetScreens().OfType<MessageBoxScreen>().Any(), 60);
                Assert.Same(menu, Top());
                Assert.Equal(0, exits);

                // The highlight is still on Exit, so Enter opens the box again; confirming it
                // raises Exiting exactly once.
                host.Press(Keys.Enter);
                Assert.IsType<MessageBoxScreen>(Top());
                host.Press(Keys.Enter);
                Assert.Equal(1, exits);
            }
            finally
            {
                host.Do(() => host.NanoGame.Exiting -= keepRunning);
            }
        }

        [Fact]
        public void BuyGameWithAProfileNotOnLiveBuysNothingAndTheTrialGoesOn()
        {
            try
            {
                // A profile is signed in through the Guide so the purchase runs for that player.
                host.Do(() => Guide.ShowSignIn(4, false));

                MainMenuScreen menu = Show(() => new MainMenuScreen(Sound));
                // Up from the first entry wraps to the last one, Buy Game.
                host.Press(Keys.Up);
                host.Press(Keys.Enter);
                Assert.Same(menu, Top());
                Assert.Contains("Buy Game", Texts(menu));

                StageSelectScreen stages = Show(() => new StageSelectScreen(Sound));
                // Assuming the list starts on its first box, Up wraps to the last box, loadGame,
                // which is the buy entry here.
                host.Press(Keys.Up);
                host.Press(Keys.Enter);
                Assert.Same(stages, Top());
                Assert.Contains(@"Menu\loadGame", Boxes(stages));

                Assert.True(Guide.IsTrialMode);
            }
            finally
            {
                // Clearing the signed-in gamers leaves later tests with no profile.
                host.Do(() => Gamer.SignedInGamers.Clear());
            }
        }

        [Fact]
        public void OptionsCycleSoundAndDifficultyAndBackReturnsToTheMainMenu()
        {
            // Volume 2 and Difficulity2 20 are the Normal settings the first assertion expects.
            host.Do(() => { GameData.Volume = 2; GameData.Difficulity2 = 20; GameData.Difficulity = 1; });
            MainMenuScreen menu = Show(() => new MainMenuScreen(Sound));
            try
            {
                host.Press(Keys.Down);
                host.Press(Keys.Enter);
                OptionsMenuScreen options = Assert.IsType<OptionsMenuScreen>(Top());
                Assert.Equal(new[] { "Sound: Normal", "Difficulity: Normal", "Back" }, Texts(options));

                // Enter on Sound moves Normal to High; Down and Enter move difficulty Normal to
                // Hard.
                host.Press(Keys.Enter);
                host.Press(Keys.Down);
                host.Press(Keys.Enter);
                Assert.Equal(new[] { "Sound: High", "Difficulity: Hard", "Back" }, Texts(options));
                Assert.Equal(3, GameData.Volume);
                // At High the Music category volume is 1.
                Assert.Equal(1f, host.Do(() => MusicVolume()));
                Assert.Equal(2, GameData.Difficulity);

                // A second Down reaches Back; its exit transition is awaited before checking that
                // the main menu is on top again.
                host.Press(Keys.Down);
                host.Press(Keys.Enter);
                host.Until(() => !host.Screens.GetScreens().Contains(options), 60);
                Assert.Same(menu, Top());
            }
            finally
            {
                host.Do(() =>
                {
                    // Restores the Normal defaults and the matching music volume of 0.5.
                    GameData.Volume = 2; GameData.Difficulity2 = 20; GameData.Difficulity = 1;
                    Sound.soundPlayer.setMusicVolume(0.5f);
                });
            }
        }

        [Fact]
        public void AircraftSelectJoinsPicksConfirmsAndGoesOnToStageSelectWithThePick()
        {
            // Clears any picks left by earlier tests so only this player's choice is checked.
            host.Do(() => GameData.clearAll());
            Show(() => new AircraftSelectScreen0(Sound), PlayerIndex.One);

            // Enter joins, then Right, Right, Left makes a net one step right, which the
            // assertions expect to land on the Hunter; the second Enter confirms.
            host.Press(Keys.Enter);
            host.Press(Keys.Right);
            host.Press(Keys.Right);
            host.Press(Keys.Left);
            host.Press(Keys.Enter);
            // 130 updates, about 2.2 s, let the screen finish and open stage select.
            Updates(130);

            Assert.IsType<StageSelectScreen>(Top());
            Assert.False(Holds<AircraftSelectScreen0>());
            host.Do(() =>
            {
                Assert.True(GameData.hunterSelected);
                Assert.Equal(PlayerIndex.One, GameData.HunterPlayerIndex);
                Assert.False(GameData.attakerSelected || GameData.defenderSelected || GameData.speederSelected);
                Assert.Equal(1, GameData.numberOfPlayers);
            });
        }

        [Fact]
        public void StageSelectListsTutorialStageOneAndTheMenuBoxesAndEscapeGoesToTheMainMenu()
        {
            host.Do(() => GameData.clearAll());
            StageSelectScreen stages = Show(() => new StageSelectScreen(Sound), PlayerIndex.One);
            // With nothing completed, only the tutorial and stage one are offered, followed by
            // settings, cheats and the trial's loadGame box.
            Assert.Equal(new[] { @"Menu\stage0", @"Menu\stage1", @"Menu\settings", @"Menu\cheat1", @"Menu\loadGame" },
                Boxes(stages));

            host.Press(Keys.Escape);

            Assert.IsType<MainMenuScreen>(Top());
        }

        [Fact]
        public void CheatSheetOpensFromStageSelectAndClosesAgain()
        {
            host.Do(() => GameData.clearAll());
            StageSelectScreen stages = Show(() => new StageSelectScreen(Sound), PlayerIndex.One);

            // From the first box, one Up wraps to loadGame and a second Up reaches cheat1.
            host.Press(Keys.Up);
            host.Press(Keys.Up);
            host.Press(Keys.Enter);
            CheatSheetScreen sheet = Assert.IsType<CheatSheetScreen>(Top());

            host.Press(Keys.Escape);
            // The sheet closes through a transition, so the test waits for it to leave before
            // checking stage select.
            host.Until(() => !host.Screens.GetScreens().Contains(sheet), 60);
            Assert.Same(stages, Top());
        }

        [Fact]
        public void EscapeDuringPlayPausesResumeContinuesAndExitReturnsToTheMainMenu()
        {
            host.Do(() =>
            {
                // Play needs a stage, a player count and a selected craft bound to player one
                // before GameplayScreen is built.
                GameData.clearAll();
                GameData.stage = NanoSquadStages.Tutorial;
                GameData.numberOfPlayers = 1;
                GameData.attakerSelected = true;
                GameData.AttakerPlayerIndex = PlayerIndex.One;
            });
            GameplayScreen play = Show(() => new GameplayScreen(), PlayerIndex.One);

            // Pause opens on top and takes focus, so the gameplay screen reports itself inactive.
            host.Press(Keys.Escape);
            Assert.IsType<PauseMenuScreen>(Top());
            Assert.False(host.Do(() => play.IsActive));

            // Enter on the first pause entry resumes; 40 updates let the pause screen transition
            // out.
            host.Press(Keys.Enter);
            Updates(40);
            Assert.False(Holds<PauseMenuScreen>());
            Assert.True(host.Do(() => play.IsActive));

            // Down moves to the second pause entry, which asks for confirmation before leaving to
            // the main menu.
            host.Press(Keys.Escape);
            host.Press(Keys.Down);
            host.Press(Keys.Enter);
            Assert.IsType<MessageBoxScreen>(Top());
            host.Press(Keys.Enter);
            Updates(40);
            host.Until(() => host.Screens.GetScreens().OfType<MainMenuScreen>().Any(), 60);

            // After leaving play, only the background and the main menu remain.
            Assert.Equal(new[] { typeof(BackgroundScreen), typeof(MainMenuScreen) },
                host.Do(() => host.Screens.GetScreens().Select(s => s.GetType()).ToArray()));
        }

        #endregion

        #region Rules

        [Fact]
        public void AircraftSelectEscapeStepsBackUnconfirmThenLeaveThenMainMenu()
        {
            AircraftSelectScreen0 select = Show(() => new AircraftSelectScreen0(Sound), PlayerIndex.One);
            // The first Enter joins and the second confirms the pick.
            host.Press(Keys.Enter);
            host.Press(Keys.Enter);

            // One Escape after confirming only takes the confirmation back, so the same screen
            // stays in front and Enter can confirm again.
            host.Press(Keys.Escape);
            Assert.Same(select, Top());
            host.Press(Keys.Enter);
            Updates(130);
            Assert.IsType<StageSelectScreen>(Top());

            select = Show(() => new AircraftSelectScreen0(Sound), PlayerIndex.One);
            host.Press(Keys.Enter);
            host.Press(Keys.Enter);
            // Two Escapes undo both the confirmation and the join, so even after 130 updates
            // nothing moves on.
            host.Press(Keys.Escape);
            host.Press(Keys.Escape);
            Updates(130);
            Assert.Same(select, Top());

            // With nobody joined, Escape leaves for the main menu.
            host.Press(Keys.Escape);
            Assert.IsType<MainMenuScreen>(Top());
        }

        [Fact]
        public void BuyGameIsListedOnlyInTrialMode()
        {
            MainMenuScreen menu = Show(() => new MainMenuScreen(Sound));
            try
            {
                // A menu built outside trial mode has no Buy Game entry.
                host.Do(() => Guide.SimulateTrialMode = false);
                Assert.Equal(new[] { "New Game", "Options", "Load Game", "Exit" },
                    Texts(Show(() => new MainMenuScreen(Sound))));

                // The menu built in trial mode is shown again; after one frame its own update has
                // taken Buy Game out.
                host.Do(() => host.ShowOnly(menu));
                host.Frames(1);
                Assert.DoesNotContain("Buy Game", Texts(menu));
            }
            finally
            {
                // Trial mode is the default the other tests expect.
                host.Do(() => Guide.SimulateTrialMode = true);
            }
        }

        [Fact]
        public void StageTwoOpensAfterStageOneAndLaterStagesOnlyOutOfTrialMode()
        {
            try
            {
                // Completing stage one adds stage2, and the selection starts on index 2, the
                // newest open stage.
                host.Do(() => { GameData.clearAll(); GameData.stage1Completed = true; });
                StageSelectScreen stages = Show(() => new StageSelectScreen(Sound));
                Assert.Equal(new[] { @"Menu\stage0", @"Menu\stage1", @"Menu\stage2", @"Menu\settings", @"Menu\cheat1", @"Menu\loadGame" },
                    Boxes(stages));
                Assert.Equal(2, stages.selectedEntry);

                host.Do(() =>
                {
                    // Even with every stage done, trial mode keeps the list at six boxes, stopping
                    // at stage2.
                    GameData.stage2Completed = GameData.stage3Completed = GameData.stage4Completed = GameData.stage5Completed = true;
                });
                StageSelectScreen open = Show(() => new StageSelectScreen(Sound));
                Assert.Equal(6, Boxes(open).Length);

                // Bought while the list is open: Update inserts each stage whose predecessor is completed and takes Buy Game out.
                string[] all = { @"Menu\stage0", @"Menu\stage1", @"Menu\stage2", @"Menu\stage3", @"Menu\stage4", @"Menu\stage5", @"Menu\stage6", @"Menu\settings", @"Menu\cheat1" };
                host.Do(() => Guide.SimulateTrialMode = false);
                // Two frames give the open screen's Update time to react to the purchase.
                host.Frames(2);
                Assert.Equal(all, Boxes(open));
                Assert.Equal(all, Boxes(Show(() => new StageSelectScreen(Sound))));
            }
            finally
            {
                // Puts back trial mode and empty progress for the tests that follow.
                host.Do(() => { Guide.SimulateTrialMode = true; GameData.clearAll(); });
            }
        }

        [Fact]
        public void OptionsSoundCyclesMuteLowNormalHighAndDifficultyEasyNormalHardInsane()
        {
            // Starts both cycles from their first setting, Mute and Easy.
            host.Do(() => { GameData.Volume = 0; GameData.Difficulity2 = 24; });
            OptionsMenuScreen options = Show(() => new OptionsMenuScreen(Sound));
            try
            {
                List<string> sounds = new List<string>();
                List<string> difficulties = new List<string>();
                host.Do(() =>
                {
                    // Five rounds read each entry and then select it once, so the fifth reading
                    // shows that each cycle has wrapped back to its start.
                    for (int i = 0; i < 5; i++)
                    {
                        sounds.Add(Entries(options)[0].Text + " " + GameData.Volume + " " + MusicVolume().ToString(CultureInfo.InvariantCulture));
                        difficulties.Add(Entries(options)[1].Text + " " + GameData.Difficulity + "/" + GameData.Difficulity2);
                        Entries(options)[0].OnSelectEntry(PlayerIndex.One);
                        Entries(options)[1].OnSelectEntry(PlayerIndex.One);
                    }
                });

                // Each volume step pairs a level with a music volume: 0→0, 1→0.25, 2→0.5, 3→1, and
                // after 3 it wraps to 0.
                Assert.Equal(new[] { "Sound: Mute 0 0", "Sound: Low 1 0.25", "Sound: Normal 2 0.5", "Sound: High 3 1",
                    "Sound: Mute 0 0" }, sounds);
                // Difficulity2 steps 24, 20, 16, 8 while Difficulity steps 1, 1, 2, 4, then both
                // wrap back to Easy.
                Assert.Equal(new[] { "Difficulity: Easy 1/24", "Difficulity: Normal 1/20", "Difficulity: Hard 2/16",
                    "Difficulity: Insane 4/8", "Difficulity: Easy 1/24" }, difficulties);
            }
            finally
            {
                host.Do(() =>
                {
                    GameData.Volume = 2; GameData.Difficulity2 = 20; GameData.Difficulity = 1;
                    Sound.soundPlayer.setMusicVolume(0.5f);
                });
            }
        }

        [Fact]
        public void PadOnesBackCancelsOnlyTheAircraftSelectScreenInFront()
        {
            // The craft art of these screens has no placeholder, so they run undrawn.
            host.Do(() => host.Screens.Visible = false);
            try
            {
                // Four virtual pads stand in for four players; disposing them at the end of the
                // block ends their use.
                using (VirtualPads pads = new VirtualPads(host, 4))
                {
                    host.Do(() =>
                    {
                        GameData.clearAll();
                        GameData.numberOfPlayers = 4;
                        GameData.attakerSelected = true;
                        GameData.AttakerPlayerIndex = PlayerIndex.One;
                    });
                    // Player one's Attacker is already picked, so this test starts at the second
                    // player's screen with four players set.
                    Show(() => new AircraftSelectScreen2(Sound), PlayerIndex.Two);
                    pads.Press(PlayerIndex.Two, Buttons.A);
                    // Players two and three confirm in turn, which brings player four's screen to
                    // the front.
                    pads.Press(PlayerIndex.Three, Buttons.A);

                    // The fourth player's screen is in front: Back leaves it and frees player three's Hunter only.
                    pads.Press(PlayerIndex.One, Buttons.Back);
                    host.Until(() => !host.Screens.GetScreens().OfType<AircraftSelectScreen4>().Any(), 60);
                    Assert.IsType<AircraftSelectScreen3>(Top());
                    Assert.Equal(new[] { true, true, false },
                        host.Do(() => new[] { GameData.attakerSelected, GameData.defenderSelected, GameData.hunterSelected }));

                    // Stage select in front takes Back for itself; the aircraft screens and picks beneath stay.
                    pads.Press(PlayerIndex.Three, Buttons.A);
                    pads.Press(PlayerIndex.Four, Buttons.A);
                    Assert.IsType<StageSelectScreen>(Top());
                    pads.Press(PlayerIndex.One, Buttons.Back);
                    // The three aircraft screens under stage select stay up and none of them is
                    // exiting.
                    Assert.Equal(3, host.Do(() => host.Screens.GetScreens()
                        .Count(s => s.GetType().Name.StartsWith("AircraftSelectScreen") && !s.IsExiting)));
                    Assert.True(host.Do(() => GameData.attakerSelected && GameData.defenderSelected
                        && GameData.hunterSelected && GameData.speederSelected));
                }
            }
            finally
            {
                // Whatever this test leaves on the stack, the next test starts from a lone
                // background screen with drawing turned on again.
                host.Do(() => { host.ShowOnly(new BackgroundScreen()); host.Screens.Visible = true; });
            }
        }

        [Fact]
        public void StartHeldOnAStoryLoadsPlayOnce()
        {
            Show(() => new Story0(Sound), PlayerIndex.One);
            using (VirtualPads pads = new VirtualPads(host, 1))
            {
                pads.Down(PlayerIndex.One, Buttons.Start);
                // Holding Start on the story brings up a loading screen; the wait runs frame by
                // frame for up to 60 frames.
                host.Until(() => host.Screens.GetScreens().Last() is LoadingScreen, 60);
                GameScreen loading = Top();
                // Start stays held for 10 more updates; the same loading screen still on top after
                // release shows the hold did not load play a second time.
                Updates(10);
                pads.Up(PlayerIndex.One, Buttons.Start);
                Assert.Same(loading, Top());
                // The loading screen is replaced before the pads are disposed, so play never
                // starts for the later tests.
                host.Do(() => host.ShowOnly(new BackgroundScreen()));
            }
        }

        #endregion
    }
}
