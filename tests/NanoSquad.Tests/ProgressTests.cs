/*
 * Runs the score, save, load and end-of-game flows through the menus with keyboard and pad presses
 * on the shared GameHost. The static constructor points XDG_DATA_HOME at a temp directory named
 * for this process before any test here runs, so saves land at saveFile, which tests delete or
 * check directly. Save goes through SaveGameScreen and load goes through the main menu's third
 * entry. The loaded values are then read back from the static GameData, so finally blocks put the
 * language and trial mode back for later tests.
 */
using System;
using System.IO;
using System.Linq;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using NanoSquad.Stages;
using Xunit;

namespace NanoSquad.Tests
{
    [Collection("game")]
    public class ProgressTests
    {
        /// <summary>The storage stand-in keeps its containers under here for this test run.</summary>
        static readonly string dataHome = Path.Combine(Path.GetTempPath(), "nanosquad-progress-" + Environment.ProcessId);

        /// <summary>
        /// The save file's place below dataHome; the tests check and delete this path directly, so
        /// it has to match where the game writes.
        /// </summary>
        static readonly string saveFile = Path.Combine(dataHome, "NanoSquad", "NanoSquad", "savegame.sav");

        /// <summary>
        /// A static constructor runs before the first instance is made, so the variable is set
        /// before any test here touches storage; it changes the environment of the whole test
        /// process.
        /// </summary>
        static ProgressTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
        }

        readonly GameHost host = GameHost.Instance;

        /// <summary>
        /// The last screen in the list is the topmost one.
        /// </summary>
        GameScreen Top()
        {
            return host.Do(() => host.Screens.GetScreens().Last());
        }

        /// <summary>The save prompt as the score screen adds it: over a background, for player one.</summary>
        SaveGameScreen ShowSavePrompt()
        {
            return host.Do(() =>
            {
                SaveGameScreen save = new SaveGameScreen(host.NanoGame.soundManager);
                host.ShowOnly(new BackgroundScreen());
                // The prompt is added for player one, as the score screen does.
                host.Screens.AddScreen(save, PlayerIndex.One);
                return save;
            });
        }

        /// <summary>A fresh main menu with Load Game chosen; the menu is built before the state is set.</summary>
        void ChooseLoadGame(Action setUp)
        {
            host.Do(() =>
            {
                host.ShowOnly(new MainMenuScreen(host.NanoGame.soundManager));
                setUp();
            });
            // Two Downs then Enter pick the third menu entry, which these tests use as Load Game.
            host.Press(Keys.Down);
            host.Press(Keys.Down);
            host.Press(Keys.Enter);
        }

        [Fact]
        public void ScoreScreenShowsEachAircraftsFiguresThenEnterAsksToSave()
        {
            // Added as GameplayScreen's boss-dead branch adds it: deaths then kills of the attacker,
            // defender, hunter and speed aircraft.
            host.Do(() =>
            {
                GameData.AttackerScore = 10; GameData.DefenderScore = 30; GameData.HunterScore = 50; GameData.SpeedScore = 70;
                host.ShowOnly(new BackgroundScreen());
                // The eight numbers go in pairs of deaths then kills: 1 and 2 for the Attacker, 3
                // and 4 for the Defender, 5 and 6 for the Hunter, 7 and 8 for the Speed. The
                // scores come from GameData.
                host.Screens.AddScreen(new ScoreScreen(host.NanoGame.soundManager, 1, 2, 3, 4, 5, 6, 7, 8), PlayerIndex.One);
            });
            host.Until(() => host.Screens.GetScreens().Last() is ScoreScreen, 60);

            // The first score entry is read by field name, so these field names must stay as
            // listed.
            object entry = host.Do(() =>
                GameHost.Field<System.Collections.IList>(host.Screens.GetScreens().Last(), "scoreEntries")[0]);
            string[] shown = new[] { "attackerScore", "attackerDeaths", "attackerKills", "defenderScore", "defenderDeaths", "defenderKills",
                                     "hunterScore", "hunterDeaths", "hunterKills", "speederScore", "speederDeaths", "speederKills" }
                .Select(name => GameHost.Field<string>(entry, name)).ToArray();
            // Each aircraft shows its score, deaths and kills in turn.
            Assert.Equal(new[] { "10", "1", "2", "30", "3", "4", "50", "5", "6", "70", "7", "8" }, shown);

            // Enter on the score screen brings up the save prompt.
            host.Press(Keys.Enter);
            Assert.IsType<SaveGameScreen>(Top());
        }

        [Fact]
        public void SaveThenLoadGameRestoresTheProgressAndEasyInArabic()
        {
            try
            {
                SaveGameScreen save = ShowSavePrompt();
                host.Do(() =>
                {
                    // Nobody is signed in, so the first Yes has to sign in instead of saving.
                    Gamer.SignedInGamers.Clear();
                    GameData.ChangeLanguageToEnglish();
                    // English is set first, and then only the language string is set to Arabic;
                    // the check on LastScene's culture shows that loading applies it.
                    GameData.language = "ar";
                    GameData.stage = NanoSquadStages.Three;
                    GameData.stage1Completed = true; GameData.stage2Completed = true; GameData.stage3Completed = false;
                    GameData.stage4Completed = true; GameData.stage5Completed = false; GameData.stage6Completed = false;
                    GameData.AttackerLevel = 2; GameData.AttackerEXP = 21; GameData.AttackerScore = 201;
                    GameData.DefenderLevel = 3; GameData.DefenderEXP = 31; GameData.DefenderScore = 301;
                    GameData.SpeedLevel = 4; GameData.SpeedEXP = 41; GameData.SpeedScore = 401;
                    GameData.HunterLevel = 5; GameData.HunterEXP = 51; GameData.HunterScore = 501;
                    GameData.Difficulity = 1; GameData.Difficulity2 = 24; GameData.Volume = 3;
                });
                // The old save is deleted so the existence check below proves this test wrote the
                // file.
                if (File.Exists(saveFile))
                    File.Delete(saveFile);

                // Yes with nobody signed in signs player one in and saves nothing.
                host.Press(Keys.Enter);
                Assert.True(host.Do(() => Gamer.SignedInGamers[PlayerIndex.One] != null));
                Assert.False(File.Exists(saveFile));
                // The prompt stays on top, so the next Enter answers it again.
                Assert.Same(save, Top());

                // The second Yes, now with player one signed in, writes the save and moves on to
                // the stage list.
                host.Press(Keys.Enter);
                host.Until(() => host.Screens.GetScreens().Last() is StageSelectScreen, 60);
                Assert.True(File.Exists(saveFile));

                // Every value is set differently from what was saved, so each assertion below can
                // only pass through the load.
                ChooseLoadGame(() =>
                {
                    GameData.ChangeLanguageToEnglish();
                    GameData.clearAll();
                    GameData.stage = NanoSquadStages.Zero;
                    GameData.Difficulity = 2; GameData.Difficulity2 = 16; GameData.Volume = 1;
                });
                host.Until(() => host.Screens.GetScreens().Last() is AircraftSelectScreen0, 60);

                Assert.Equal(NanoSquadStages.Three, host.Do(() => GameData.stage));
                Assert.Equal(new[] { true, true, false, true, false, false }, host.Do(() =>
                    new[] { GameData.stage1Completed, GameData.stage2Completed, GameData.stage3Completed,
                            GameData.stage4Completed, GameData.stage5Completed, GameData.stage6Completed }));
                // Levels, experience and scores for the Attacker, Defender, Speed and Hunter, then
                // the two difficulty values and the volume.
                Assert.Equal(new[] { 2, 21, 201, 3, 31, 301, 4, 41, 401, 5, 51, 501, 1, 24, 3 }, host.Do(() =>
                    new[] { GameData.AttackerLevel, GameData.AttackerEXP, GameData.AttackerScore,
                            GameData.DefenderLevel, GameData.DefenderEXP, GameData.DefenderScore,
                            GameData.SpeedLevel, GameData.SpeedEXP, GameData.SpeedScore,
                            GameData.HunterLevel, GameData.HunterEXP, GameData.HunterScore,
                            GameData.Difficulity, GameData.Difficulity2, GameData.Volume }));

                Assert.Equal("ar", host.Do(() => GameData.language));
                Assert.Equal("ar", host.Do(() => NanoSquad.Text.LastScene.Culture.Name));
                Assert.Equal("Menu\\score", host.Do(() =>
                    ((ScoreEntry)GameHost.Field<System.Collections.IList>(new ScoreScreen(host.NanoGame.soundManager, 0, 0, 0, 0, 0, 0, 0, 0),
                        "scoreEntries")[0]).BoxReal));

                // Stage select lists the successors of the completed stages once the game is bought.
                Guide.SimulateTrialMode = false;
                // Only the BoxReal names that start with Menu\stage are kept, so other entries in
                // the list do not affect the comparison.
                string[] stages = host.Do(() =>
                    GameHost.Field<System.Collections.Generic.IList<CraftEntry>>(new StageSelectScreen(host.NanoGame.soundManager), "craftEntries")
                    .Select(entry => entry.BoxReal).Where(name => name.StartsWith("Menu\\stage")).ToArray());
                Assert.Equal(new[] { "Menu\\stage0", "Menu\\stage1", "Menu\\stage2", "Menu\\stage3", "Menu\\stage5" }, stages);
            }
            finally
            {
                // Trial mode is switched back on for the tests that follow.
                Guide.SimulateTrialMode = true;
                host.Do(() => GameData.ChangeLanguageToEnglish());
            }
        }

        [Fact]
        public void LoadGameSignsInFirstAndWithoutASaveStartsFromClearedData()
        {
            // With no save file, loading must fall back to cleared data.
            if (File.Exists(saveFile))
                File.Delete(saveFile);

            ChooseLoadGame(() =>
            {
                // The level and stage flag are set to non-default values so the later reset is
                // visible.
                Gamer.SignedInGamers.Clear();
                GameData.AttackerLevel = 7; GameData.stage2Completed = true;
            });
            // The first Load Game with nobody signed in only signs player one in; the main menu
            // stays on top and the data is untouched.
            Assert.True(host.Do(() => Gamer.SignedInGamers[PlayerIndex.One] != null));
            Assert.IsType<MainMenuScreen>(Top());
            Assert.Equal(7, host.Do(() => GameData.AttackerLevel));

            // The second Load Game, now signed in, finds no save and clears GameData, so the
            // Attacker's level goes from 7 to 1.
            host.Press(Keys.Enter);
            host.Until(() => host.Screens.GetScreens().Last() is AircraftSelectScreen0, 60);
            Assert.Equal(1, host.Do(() => GameData.AttackerLevel));
            Assert.False(host.Do(() => GameData.stage2Completed));
        }

        [Fact]
        public void AfterStageSixTheFinalStoryLeadsToCreditsThatScrollAndReturnToTheMainMenu()
        {
            ShowSavePrompt();
            host.Do(() => { GameData.stage = NanoSquadStages.Five; GameData.stage6finished = true; });
            // Down moves to No; with stage Five and stage6finished set, No goes on to the final
            // story.
            host.Press(Keys.Down);
            host.Press(Keys.Enter);
            Assert.IsType<StoryFinal>(Top());

            // Start on the pad skips a stage's story into play, but here it only turns a line.
            using (VirtualPads pads = new VirtualPads(host, 1))
            {
                // A single press of Start must leave the final story on top.
                pads.Press(PlayerIndex.One, Buttons.Start);
                Assert.IsType<StoryFinal>(Top());
            }
            // Eighteen Enter presses step through the remaining story lines.
            for (int line = 1; line < 19; line++)
                host.Press(Keys.Enter);
            host.Until(() => host.Screens.GetScreens().Last() is CreditMenuScreen, 240);

            CreditEntry credits = host.Do(() =>
                GameHost.Field<System.Collections.Generic.IList<CreditEntry>>(host.Screens.GetScreens().Last(), "creditEntries")[0]);
            // posY is read by field name; a smaller value after ten frames means the credits
            // scroll upward.
            float start = host.Do(() => GameHost.Field<float>(credits, "posY"));
            host.Frames(10);
            Assert.True(host.Do(() => GameHost.Field<float>(credits, "posY")) < start);

            // Enter leaves the credits for the main menu.
            host.Press(Keys.Enter);
            Assert.IsType<MainMenuScreen>(Top());
        }

        [Fact]
        public void NoAfterALostStageSixGoesBackToStageSelect()
        {
            ShowSavePrompt();
            // With stage6finished false, the same No goes back to the stage list.
            host.Do(() => { GameData.stage = NanoSquadStages.Five; GameData.stage6finished = false; });
            host.Press(Keys.Down);
            host.Press(Keys.Enter);
            Assert.IsType<StageSelectScreen>(Top());
        }
    }
}
