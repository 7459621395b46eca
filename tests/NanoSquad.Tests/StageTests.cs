/*
 * Plays stages of the running game and checks what they do: scenery scrolling, wave timing, the
 * boss-death path to the score screen, tutorial paging from a pad, SR squad formations,
 * stage-select entries and enemy cloning. Each test drives the single shared GameHost, doing game
 * work inside host.Do so it runs on the game thread. Play resets GameData and puts a fresh
 * GameplayScreen on the screen manager. Tests then either call SpriteManager.Update by hand with a
 * fixed 60 Hz frame, or let the host run real frames and read results back through host.Do.
 * Private fields such as spriteManager and the score entries are read by name through
 * GameHost.Field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using NanoSquad.AutomatedSprites;
using NanoSquad.ControlledSprites;
using NanoSquad.SpriteManager;
using NanoSquad.Stages;
using Xunit;

namespace NanoSquad.Tests
{
    /// <summary>
    /// xUnit runs tests in one collection one after another, so these tests never touch the shared
    /// host and static GameData at the same time.
    /// </summary>
    [Collection("game")]
    public class StageTests
    {
        /// <summary>
        /// One host and its game live for the whole run, so every test starts by resetting the
        /// state it relies on.
        /// </summary>
        readonly GameHost host = GameHost.Instance;

        /// <summary>
        /// Total time zero and elapsed 1/60 s, so each manual Update is exactly one 60 Hz frame,
        /// and frame counts below are counts of these calls.
        /// </summary>
        static readonly GameTime oneFrame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

        /// <summary>
        /// Starts the stage as the loading screen does, a GameplayScreen added to the screen
        /// manager, with player one alone in the attacker; returns the screen and the sprite
        /// manager it made. Runs on the game thread.
        /// </summary>
        SpriteManager.SpriteManager Play(NanoSquadStages stage, out GameplayScreen screen)
        {
            // Clears whatever an earlier test left in the static game data before the new stage
            // reads it.
            GameData.clearAll();
            GameData.attakerSelected = true;
            GameData.AttakerPlayerIndex = PlayerIndex.One;
            GameData.numberOfPlayers = 1;
            GameData.stage = stage;
            screen = new GameplayScreen();
            host.ShowOnly(screen);
            // The sprite manager is a private field of the screen, found by this exact name.
            return GameHost.Field<SpriteManager.SpriteManager>(screen, "spriteManager");
        }

        #region Jobs

        [Fact]
        public void StageScrollsItsSceneryAndSendsItsWavesOnTheFrameClock()
        {
            host.Do(() =>
            {
                // Stage five: two empty lead-in waves, with SR squads between them, then BossCells
                // 900 + 640 frames after the start.
                GameplayScreen screen;
                SpriteManager.SpriteManager sprites = Play(NanoSquadStages.Four, out screen);

                // 1540 frames is 900 + 640, one frame short of the boss wave, so no BossCell may
                // exist yet while SR squads already do.
                for (int i = 0; i < 1540; i++)
                    sprites.Update(oneFrame);
                Assert.Empty(sprites.EnemySprites.OfType<BossCell>());
                Assert.NotEmpty(sprites.EnemySprites.OfType<SREnemy>());

                // Frame 1541 must bring the BossCells in.
                sprites.Update(oneFrame);
                Assert.NotEmpty(sprites.EnemySprites.OfType<BossCell>());

                // The first tile went off the left edge at frame 1280 and came back on the right
                // with the third tile.
                Assert.Equal(1280 - 261, sprites.Stage.bg1.position.X);
                // The tile's texture name shows which image it carries after wrapping.
                Assert.EndsWith("GoodToBad", sprites.Stage.bg1.texture.Name);
                // Stops the stage music the screen started; the other tests do the same before
                // leaving the game thread.
                sprites.soundManager.soundPlayer.stopCat("Music");
            });
        }

        [Fact]
        public void BossDeathMarksTheStageCompletedAndOpensTheScoreScreenWithDeathsAndKills()
        {
            // Declared outside the lambda so the wait below can look for this screen after the
            // game-thread work ends.
            GameplayScreen screen = null;
            host.Do(() =>
            {
                SpriteManager.SpriteManager sprites = Play(NanoSquadStages.Two, out screen);
                // Queues the boss wave; the two updates after it move the queued sprites into
                // EnemySprites.
                Shadow.GenerateEnemyUnits(sprites, 1, 1);
                sprites.Update(oneFrame);
                sprites.Update(oneFrame);
                // The boss HUD holds the boss it tracks, which must be the same object as the live
                // enemy.
                Enemy boss = (Enemy)sprites.bossHUD.boss;
                Assert.Contains(boss, sprites.EnemySprites);

                // Two deaths and one kill owned by the attacker give the expected score strings
                // "2" and "1", with the hunter at "0".
                sprites.attcker.NumberOfDeaths = 2;
                Cannonball shot = new Cannonball(10, sprites.spriteTexture.T_smallLaser);
                shot.Owner = sprites.attcker;
                // Health is set to zero so the kill is a real defeat.
                boss.HealthPoints = 0;
                sprites.KillEnemy(boss, shot);

                // The screen fades to black before the stage ends.
                for (int i = 0; i < 300 && !sprites.BossIsDead; i++)
                    sprites.Update(oneFrame);
                // Fails if the fade did not finish within 300 frames.
                Assert.True(sprites.BossIsDead);
                sprites.soundManager.soundPlayer.stopCat("Music");
            });

            // The gameplay screen removes itself after the fade; this waits for that with a limit
            // of 120.
            host.Until(() => !host.Screens.GetScreens().Contains(screen), 120);

            // Playing NanoSquadStages.Two sets stage3Completed and leaves the next flag false.
            Assert.True(GameData.stage3Completed);
            Assert.False(GameData.stage4Completed);
            // The screen list is read on the game thread, and Single requires exactly one score
            // screen.
            ScoreScreen scores = host.Do(() => host.Screens.GetScreens().OfType<ScoreScreen>().Single());
            // With one player, the score screen holds a single entry.
            ScoreEntry entry = GameHost.Field<IList<ScoreEntry>>(scores, "scoreEntries").Single();
            Assert.Equal("1", GameHost.Field<string>(entry, "attackerKills"));
            Assert.Equal("2", GameHost.Field<string>(entry, "attackerDeaths"));
            Assert.Equal("0", GameHost.Field<string>(entry, "hunterKills"));
        }

        [Fact]
        public void TutorialPagesCrossFadeAsThePadTurnsThemAndUpSendsASquadToPractiseOn()
        {
            // One virtual pad becomes PlayerIndex.One; disposing it at the end unplugs it so later
            // tests are not paused.
            using (VirtualPads pads = new VirtualPads(host, 1))
            {
                Stage stage = host.Do(() =>
                {
                    GameplayScreen screen;
                    return Play(NanoSquadStages.Tutorial, out screen).Stage;
                });
                // Sixty real frames are enough for the first page to fade fully in on the first
                // layer.
                host.Frames(60);
                Assert.EndsWith("00Tutorial00", host.Do(() => stage.bg1.texture.Name));
                Assert.True(host.Do(() => stage.bg1.opacity) >= 1);

                // The next page fades in on the second layer while the first fades out, so both
                // opacities are checked.
                pads.Press(PlayerIndex.One, Buttons.DPadRight);
                host.Frames(60);
                Assert.EndsWith("00Tutorial01", host.Do(() => stage.bg2.texture.Name));
                Assert.True(host.Do(() => stage.bg2.opacity) >= 1);
                Assert.True(host.Do(() => stage.bg1.opacity) <= 0);

                pads.Press(PlayerIndex.One, Buttons.DPadLeft);
                // Three frames are enough for page 00 to be loaded back onto the first layer,
                // though the fade need not be finished.
                host.Frames(3);
                Assert.EndsWith("00Tutorial00", host.Do(() => stage.bg1.texture.Name));

                // Fetched from whatever GameplayScreen is current, found through the screen
                // manager rather than the Play call.
                SpriteManager.SpriteManager sprites = host.Do(() => GameHost.Field<SpriteManager.SpriteManager>(host.Screens.GetScreens().OfType<GameplayScreen>().Single(), "spriteManager"));
                pads.Press(PlayerIndex.One, Buttons.DPadUp);
                // ToArray copies the enemy list on the game thread, so the check runs on a
                // snapshot.
                Assert.Contains(host.Do(() => sprites.EnemySprites.ToArray()), enemy => enemy is SREnemy);
                host.Do(() => sprites.soundManager.soundPlayer.stopCat("Music"));
            }
        }


        #endregion

        #region Rules

        [Fact]
        public void EachStageEntrySetsItsStageAndOpensItsStory()
        {
            var expected = new[]
            {
                Tuple.Create(NanoSquadStages.Tutorial, typeof(LoadingScreen)),
                Tuple.Create(NanoSquadStages.Zero, typeof(Story0)),
                Tuple.Create(NanoSquadStages.One, typeof(Story1)),
                Tuple.Create(NanoSquadStages.Two, typeof(Story2)),
                Tuple.Create(NanoSquadStages.Three, typeof(Story3)),
                Tuple.Create(NanoSquadStages.Four, typeof(Story5)),
                Tuple.Create(NanoSquadStages.Five, typeof(Story6)),
            };
            // Trial mode is turned off for the loop and set back to true in finally, even if an
            // assertion fails.
            Guide.SimulateTrialMode = false;
            try
            {
                for (int entry = 0; entry < expected.Length; entry++)
                {
                    host.Do(() =>
                    {
                        GameData.clearAll();
                        // Every completion flag is set so the entries' behaviour here does not
                        // depend on earlier progress.
                        GameData.stage1Completed = GameData.stage2Completed = GameData.stage3Completed =
                            GameData.stage4Completed = GameData.stage5Completed = GameData.stage6Completed = true;
                        // Starts from a stage other than the entry's own, so the assertion below
                        // proves the key press changed it.
                        GameData.stage = NanoSquadStages.Tutorial == expected[entry].Item1 ? NanoSquadStages.Five : NanoSquadStages.Tutorial;
                        StageSelectScreen select = new StageSelectScreen(host.NanoGame.soundManager);
                        host.ShowOnly(select);
                        select.selectedEntry = entry;
                    });
                    // Enter picks the entry set above; the press runs outside host.Do so the game
                    // can process it over real frames.
                    host.Press(Keys.Enter);

                    Assert.Equal(expected[entry].Item1, GameData.stage);
                    Assert.Contains(host.Do(() => host.Screens.GetScreens()), screen => screen.GetType() == expected[entry].Item2);
                }
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void SRSquadsSpawnTheirFormationsIntoTheQueueAtTheirLevel()
        {
            host.Do(() =>
            {
                GameplayScreen screen;
                SpriteManager.SpriteManager sprites = Play(NanoSquadStages.Zero, out screen);
                sprites.soundManager.soundPlayer.stopCat("Music");

                SREnemy.GenerateEnemyUnits(sprites, 1, 2);
                // Formation 1 at level 2 queues six SREnemies, three rows (Y 210, 360, 510) in
                // each of two columns (X 1340 and 1700), all of them still queued rather than
                // live.
                Assert.Equal(6, sprites.ToBeAddedSprites.Count);
                Assert.All(sprites.ToBeAddedSprites, sprite => Assert.IsType<SREnemy>(sprite));
                Assert.Equal(new[] { "1340,210", "1340,360", "1340,510", "1700,210", "1700,360", "1700,510" },
                    sprites.ToBeAddedSprites.Select(s => s.position.X + "," + s.position.Y).OrderBy(p => p).ToArray());
                Assert.All(sprites.ToBeAddedSprites, sprite => Assert.Equal(2, ((Enemy)sprite).Level));
                sprites.ToBeAddedSprites.Clear();

                SREnemy.GenerateEnemyUnits(sprites, 2, 1);
                // Formation 2 is one column of four at X 1300, Y 200 to 500 in steps of 100,
                // queued in that order.
                Assert.Equal(new[] { 200f, 300f, 400f, 500f }, sprites.ToBeAddedSprites.Select(s => s.position.Y).ToArray());
                Assert.All(sprites.ToBeAddedSprites, sprite => Assert.Equal(1300f, sprite.position.X));
                sprites.ToBeAddedSprites.Clear();

                SREnemy.GenerateEnemyUnits(sprites, 3, 1);
                // Formation 3 queues a FollowerEnemy followed by an SREnemy.
                Assert.Equal(new[] { typeof(FollowerEnemy), typeof(SREnemy) }, sprites.ToBeAddedSprites.Select(s => s.GetType()).ToArray());
                sprites.ToBeAddedSprites.Clear();

                // Past stage two, and not on Easy, a follower is sometimes mirrored to enter from the left; it then faces right.
                GameData.stage = NanoSquadStages.Two;
                GameData.Difficulity2 = 20;
                List<Sprite> mirrored = new List<Sprite>();
                // The mirroring is random, so up to 64 tries are made; Single then fails if none
                // or more than one was mirrored in the try that found one.
                for (int i = 0; i < 64 && mirrored.Count == 0; i++)
                {
                    SREnemy.GenerateEnemyUnits(sprites, 3, 1);
                    mirrored.AddRange(sprites.ToBeAddedSprites.OfType<FollowerEnemy>().Where(f => f.position.X < 0));
                    sprites.ToBeAddedSprites.Clear();
                }
                Assert.Equal(0f, mirrored.Single().rotation);
                GameData.stage = NanoSquadStages.Zero;

                // The squads join the enemies at the end of the frame.
                SREnemy.GenerateEnemyUnits(sprites, 2, 1);
                // One update moves the four queued SREnemies into EnemySprites.
                sprites.Update(oneFrame);
                Assert.Equal(4, sprites.EnemySprites.OfType<SREnemy>().Count());
            });
        }

        [Fact]
        public void EachEnemyClonesToANewSpriteOfItsOwnType()
        {
            host.Do(() =>
            {
                // One loaded texture fills every texture argument, since only each Clone's type is
                // checked.
                var t = host.NanoGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Clouds");
                // Selnetec and Fentelor are built first because later constructors take them as
                // arguments.
                Selnetec selnetec = new Selnetec(t, t, t);
                Fentelor fentelor = new Fentelor(t, t, selnetec);
                Sprite[] enemies =
                {
                    new Wings(t), new RocketLauncher(t), new Cell(t), new Kamikaze(t), new FinalBoss(t, t, t, t, t),
                    new FinalBoss2(t, t, t, t, t), selnetec, fentelor, new TwinBlades(t, t, selnetec, fentelor),
                    new FinalBossCanon(t), new Shadow(t), new ArmoredTank(t, t), new MonsterTankCannon(t), new Boss1(t),
                    new Boss2(t, t, t, t), new TankRifle(t), new TankCannon(t), new Helicopter(t, t), new MonsterTank(t, t),
                    new BossCell(t), new FinalBossMachineGun(t), new FinalBossCarpet(t), new FinalBossRocketLauncher(t),
                    new ArmoredTankCannon(t), new FollowerEnemy(t),
                };
                // Each class supplies its own Clone, a fresh copy built through its own constructor.
                foreach (Sprite enemy in enemies)
                {
                    Sprite clone = enemy.Clone();
                    Assert.NotSame(enemy, clone);
                    // IsType needs the exact runtime type, so a subclass whose Clone came from its
                    // base class would fail here.
                    Assert.IsType(enemy.GetType(), clone);
                }
            });
        }

        #endregion
    }
}
