/*
 * Drives the running game through the shared GameHost to check play with two to four players:
 * player one uses the keyboard and the others use VirtualPads. Every read or write of game state
 * goes inside host.Do, and time moves on only through Frames, Press, KeyDown/Up or Until, so each
 * test sets state, steps frames and then asserts. Play writes a player selection into the static
 * GameData, shows a lone GameplayScreen and pulls its spriteManager field out by name; the tests
 * then move, merge, shoot down or unplug aircraft through that manager. Being in the "game"
 * collection, these tests do not run in parallel with the other classes that share the one game.
 */
using System.Linq;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using NanoSquad.AutomatedSprites;
using NanoSquad.ControlledSprites;
using NanoSquad.Stages;
using Xunit;
using SpriteManagerClass = NanoSquad.SpriteManager.SpriteManager;

namespace NanoSquad.Tests
{
    /// <summary>
    /// Players two to four on virtual pads: joining in the aircraft select screen, duo and quad
    /// merges in play, and the pause when a pad is pulled out.
    /// </summary>
    [Collection("game")]
    public class MultiplayerTests
    {
        /// <summary>
        /// The one shared game instance; state left behind by an earlier test is still there, which
        /// is why Play clears the selection first.
        /// </summary>
        readonly GameHost host = GameHost.Instance;

        /// <summary>
        /// Opens the tutorial stage (level 5 aircraft, quad meter full) with the given players,
        /// player one on the Attacker and the others on the Defender, Speed and Hunter in turn.
        /// </summary>
        SpriteManagerClass Play(int players)
        {
            // All of the setup runs in one Do, so no game frame runs between writing GameData and
            // building the screen.
            return host.Do(() =>
            {
                // Clears any selection an earlier test left before the flags below are written.
                GameData.clearPlayerSelection();
                GameData.numberOfPlayers = players;
                GameData.stage = NanoSquadStages.Tutorial;
                GameData.attakerSelected = true;
                GameData.AttakerPlayerIndex = PlayerIndex.One;
                // Only the selected flags depend on the count; the indexes are always written. For
                // example, Play(3) selects Attacker, Defender and Speed for players One to Three
                // and leaves the Hunter unselected.
                GameData.defenderSelected = players > 1;
                GameData.DefenderPlayerIndex = PlayerIndex.Two;
                GameData.speederSelected = players > 2;
                GameData.SpeederPlayerIndex = PlayerIndex.Three;
                GameData.hunterSelected = players > 3;
                GameData.HunterPlayerIndex = PlayerIndex.Four;
                GameplayScreen screen = new GameplayScreen();
                // ShowOnly drops every screen earlier tests left, so the gameplay screen is alone.
                host.ShowOnly(screen);
                // The manager is read by field name, so renaming the spriteManager field in
                // GameplayScreen breaks every test here.
                return GameHost.Field<SpriteManagerClass>(screen, "spriteManager");
            });
        }

        /// <summary>
        /// Opens the tutorial for two players and puts the Attacker and the Defender side by side.
        /// </summary>
        SpriteManagerClass PlayTwoSideBySide()
        {
            SpriteManagerClass sm = Play(2);
            // Two frames run before the positions are overridden, so the stage's own first updates
            // come before the move.
            host.Frames(2);
            host.Do(() =>
            {
                // The 20-pixel gap keeps the pair side by side for the duo merge tests.
                sm.attcker.position = new Vector2(400, 300);
                sm.defender.position = new Vector2(420, 300);
            });
            return sm;
        }

        /// <summary>Puts an enemy shot on the aircraft, strong enough to finish it.</summary>
        void ShootDown(SpriteManagerClass sm, PlayerAircraft aircraft)
        {
            // The shot sits on the aircraft's own position, and its first argument is one more
            // than the aircraft's current health. Its owner is a new Enemy, so it goes in
            // EnemyShots as an enemy's shot.
            host.Do(() => sm.EnemyShots.Add(new Cannonball(aircraft.HealthPoints + 1, sm.spriteTexture.T_smallLaser)
            {
                position = aircraft.position,
                Owner = new Enemy(sm.spriteTexture.T_smallLaser)
            }));
        }

        [Fact]
        public void PadPlayersJoinPickTheirAircraftAndPlayTheStageTogether()
        {
            // stage1Completed is static game data that this test overwrites, so it is saved here
            // and written back in the finally block.
            bool stage1Completed = host.Do(() => GameData.stage1Completed);
            try
            {
                using (VirtualPads pads = new VirtualPads(host, 3))
                {
                    // With stage 1 not yet completed the stage list preselects the tutorial.
                    host.Do(() =>
                    {
                        // Forcing the stage to not completed makes the tutorial the preselected
                        // stage that the later Enter on the stage list accepts.
                        GameData.stage1Completed = false;
                        host.ShowOnly(new AircraftSelectScreen0(host.NanoGame.soundManager));
                    });
                    host.Frames(2);

                    // Player one takes the Attacker on the keyboard; player two moves from the
                    // Hunter to the Defender on the D-pad; player three's cursor skips the taken
                    // Defender to the Speed, and the thumbstick takes it past the taken Attacker
                    // to the Hunter.
                    host.Press(Keys.Enter);
                    host.Press(Keys.Enter);
                    pads.Press(PlayerIndex.Two, Buttons.A);
                    pads.Press(PlayerIndex.Two, Buttons.DPadRight);
                    pads.Press(PlayerIndex.Two, Buttons.A);
                    pads.Press(PlayerIndex.Three, Buttons.A);
                    // The stick is held right for two frames and then centred, so it acts as one
                    // cursor move before player three presses A.
                    pads.LeftStick(PlayerIndex.Three, 1, 0);
                    host.Frames(2);
                    pads.LeftStick(PlayerIndex.Three, 0, 0);
                    host.Frames(2);
                    pads.Press(PlayerIndex.Three, Buttons.A);

                    // The select screen hands over to the stage list only after every joined
                    // player has picked; up to 400 frames are allowed for the transitions.
                    host.Until(() => host.Screens.GetScreens().Any(s => s is StageSelectScreen), 400);
                    Assert.Equal(3, host.Do(() => GameData.numberOfPlayers));
                    // Speed stays unselected because player three's cursor passed over it to the
                    // Hunter.
                    Assert.True(host.Do(() => GameData.attakerSelected && GameData.defenderSelected
                        && GameData.hunterSelected && !GameData.speederSelected));
                    Assert.Equal(new[] { PlayerIndex.One, PlayerIndex.Two, PlayerIndex.Three },
                        host.Do(() => new[] { GameData.AttakerPlayerIndex, GameData.DefenderPlayerIndex,
                            GameData.HunterPlayerIndex }));

                    // Enter on the stage list accepts the preselected tutorial.
                    host.Press(Keys.Enter);
                    host.Until(() => host.Screens.GetScreens().Any(s => s is GameplayScreen), 600);
                    SpriteManagerClass sm = host.Do(() =>
                        GameHost.Field<SpriteManagerClass>(host.Screens.GetScreens().OfType<GameplayScreen>().Single(), "spriteManager"));
                    // PlayerSprites is expected in player order, One to Three.
                    Assert.Equal(new[] { PlayerIndex.One, PlayerIndex.Two, PlayerIndex.Three },
                        host.Do(() => sm.PlayerSprites.Select(s => s.playerIndex).ToArray()));
                    // Three distinct HUDs mean no two aircraft share one.
                    Assert.Equal(3, host.Do(() =>
                        sm.PlayerSprites.Cast<PlayerAircraft>().Select(p => p.hud).Distinct().Count()));

                    // Player two's stick flies the Defender and nobody else's aircraft.
                    float defenderX = host.Do(() => sm.defender.position.X);
                    // The Hunter's X is saved so the exact comparison after the move proves pad
                    // two's stick did not move it at all.
                    float hunterX = host.Do(() => sm.hunter.position.X);
                    pads.LeftStick(PlayerIndex.Two, 1, 0);
                    // The Defender must gain more than 50 pixels within 120 frames.
                    host.Until(() => sm.defender.position.X > defenderX + 50, 120);
                    pads.LeftStick(PlayerIndex.Two, 0, 0);
                    Assert.Equal(hunterX, host.Do(() => sm.hunter.position.X));
                }
            }
            finally
            {
                // Restores the saved flag even if an assertion above failed.
                host.Do(() => { GameData.stage1Completed = stage1Completed; });
            }
        }

        [Fact]
        public void TwoPlayersHoldingMergeBecomeOneDuoThatBothFlyAndFireAndThatDiesForBoth()
        {
            using (VirtualPads pads = new VirtualPads(host, 2))
            {
                SpriteManagerClass sm = PlayTwoSideBySide();

                // The A key for player one and X on pad two are held together; either one alone
                // gives no duo, as the last test shows.
                host.KeyDown(Keys.A);
                pads.Down(PlayerIndex.Two, Buttons.X);
                host.Until(() => sm.PlayerSprites.Any(s => s is DuoMergeAircraft), 60);
                // Both inputs are released once the duo appears.
                host.KeyUp(Keys.A);
                pads.Up(PlayerIndex.Two, Buttons.X);

                DuoMergeAircraft duo = host.Do(() => sm.PlayerSprites.OfType<DuoMergeAircraft>().Single());
                // A single sprite means both pilots left PlayerSprites and only the duo remains.
                Assert.Single(host.Do(() => sm.PlayerSprites.ToArray()));
                Assert.Same(host.Do(() => sm.spriteTexture.T_AttackerDefender), host.Do(() => duo.texture));
                // Each pilot's nano is exactly 600 below its maximum after the merge, so the merge
                // took 600 from each full meter.
                Assert.True(host.Do(() => sm.attcker.NanoPoints == sm.attcker.MaxNanoPoints - 600
                    && sm.defender.NanoPoints == sm.defender.MaxNanoPoints - 600));

                // Player two's stick moves the pair; each player's trigger or key fires their own
                // pilot's guns.
                float x = host.Do(() => duo.position.X);
                pads.LeftStick(PlayerIndex.Two, 1, 0);
                host.Until(() => duo.position.X > x + 50, 120);
                pads.LeftStick(PlayerIndex.Two, 0, 0);
                pads.Down(PlayerIndex.Two, Buttons.RightTrigger);
                host.KeyDown(Keys.Space);
                // Shots are matched by Owner against the pilots, not the duo, so each player's
                // fire is still credited to their own aircraft.
                host.Until(() => sm.PlayerShots.Any(s => ((Shots)s).Owner == sm.defender)
                    && sm.PlayerShots.Any(s => ((Shots)s).Owner == sm.attcker), 60);
                pads.Up(PlayerIndex.Two, Buttons.RightTrigger);
                host.KeyUp(Keys.Space);

                ShootDown(sm, duo);
                host.Until(() => !sm.PlayerSprites.Contains(duo), 60);
                // SequenceEqual checks order too: the Attacker must come before the Defender on
                // the dead list.
                Assert.True(host.Do(() =>
                    sm.DeadPlayerAircraft.SequenceEqual(new PlayerAircraft[] { sm.attcker, sm.defender })));
                // Each pilot is counted one death for the duo's single death.
                Assert.Equal(new[] { 1, 1 },
                    host.Do(() => new[] { sm.attcker.NumberOfDeaths, sm.defender.NumberOfDeaths }));

                // With every player dead, both come back together after 120 frames.
                host.Until(() => sm.PlayerSprites.Count == 2, 400);
                // The respawned pilots are no longer merged and the Defender is back at full
                // health.
                Assert.True(host.Do(() => !sm.attcker.merged && !sm.defender.merged
                    && sm.defender.HealthPoints == sm.defender.MaxHealthPoints));
            }
        }

        [Fact]
        public void FourPlayersHoldingQuadMergeBecomeTheQuadWithItsSuperWeaponUntilItSplits()
        {
            using (VirtualPads pads = new VirtualPads(host, 4))
            {
                SpriteManagerClass sm = Play(4);
                host.Frames(2);
                host.Do(() =>
                {
                    // The four aircraft sit within a 10-pixel square so all of them are beside one
                    // another for the quad merge.
                    sm.attcker.position = new Vector2(400, 300);
                    sm.defender.position = new Vector2(410, 300);
                    sm.speed.position = new Vector2(400, 310);
                    sm.hunter.position = new Vector2(410, 310);
                });

                // The S key for player one and Y on pads two to four are held at the same time.
                host.KeyDown(Keys.S);
                for (PlayerIndex p = PlayerIndex.Two; p <= PlayerIndex.Four; p++)
                    pads.Down(p, Buttons.Y);
                host.Until(() => sm.PlayerSprites.Any(s => s is QuadAircraft), 60);
                host.KeyUp(Keys.S);
                for (PlayerIndex p = PlayerIndex.Two; p <= PlayerIndex.Four; p++)
                    pads.Up(p, Buttons.Y);

                QuadAircraft quad = host.Do(() => sm.PlayerSprites.OfType<QuadAircraft>().Single());
                // Two frames pass before the checks, so the quad's first updates have run.
                host.Frames(2);
                Assert.Single(host.Do(() => sm.PlayerSprites.ToArray()));
                // The shared quad HUD starts its score at zero.
                Assert.Equal(0, host.Do(() => sm.quadHud.Score));
                // The super weapon is put in PlayerShots while the quad lives and is taken out
                // when it splits, as the last assertion shows.
                Assert.True(host.Do(() => sm.PlayerShots.Contains(quad.superWeapon)));
                // The quad's maximum health is the sum of the four pilots' maximums.
                Assert.Equal(host.Do(() => sm.attcker.MaxHealthPoints + sm.defender.MaxHealthPoints
                    + sm.speed.MaxHealthPoints + sm.hunter.MaxHealthPoints), host.Do(() => quad.MaxHealthPoints));

                // The fusion lasts 600 frames; the pilots then come back with empty nano.
                host.Do(() => { quad.counter = 598; });
                // With the counter set to 598, the split comes within a few frames instead of
                // after the full 600.
                host.Until(() => !sm.PlayerSprites.Contains(quad), 60);
                host.Frames(2);
                // All four pilots must be back, unmerged, and below their full nano after the
                // split.
                Assert.Equal(4, host.Do(() => sm.PlayerSprites.Cast<PlayerAircraft>()
                    .Count(p => !p.merged && p.NanoPoints < p.MaxNanoPoints)));
                Assert.False(host.Do(() => sm.PlayerShots.Contains(quad.superWeapon)));
            }
        }

        [Fact]
        public void OnePlayersQuadHealsAHurtPilotBesideAFullAttackerAndAfterItsDeathThePlayerComesBack()
        {
            SpriteManagerClass sm = Play(1);
            host.Frames(2);
            // With only one player, holding S alone is enough to form the quad.
            host.KeyDown(Keys.S);
            host.Until(() => sm.PlayerSprites.Any(s => s is QuadAircraft), 60);
            host.KeyUp(Keys.S);
            QuadAircraft quad = host.Do(() => sm.PlayerSprites.OfType<QuadAircraft>().Single());

            // The heal every 120 frames gives the only hurt pilot a tenth of the quad's health.
            host.Do(() => { sm.defender.HealthPoints = 1; quad.counter = 119; });
            // The counter set to 119 brings the 120-frame heal within the next two frames. The
            // Defender is at 1 health and the Attacker is full, so the Defender is the only hurt
            // pilot. If the quad's maximum were 2000, the Defender would have to reach at least
            // 200.
            host.Frames(2);
            Assert.True(host.Do(() => sm.defender.HealthPoints >= quad.MaxHealthPoints / 10));

            // Only the pilot in play goes on the dead list, so the lone player respawns.
            ShootDown(sm, quad);
            host.Until(() => !sm.PlayerSprites.Contains(quad), 60);
            // Only the Attacker, the lone player's pilot, goes on the dead list even though the
            // quad held all four.
            Assert.True(host.Do(() => sm.DeadPlayerAircraft.SequenceEqual(new PlayerAircraft[] { sm.attcker })));
            // The lone player respawns within 400 frames.
            host.Until(() => sm.PlayerSprites.Contains(sm.attcker), 400);
        }

        [Fact]
        public void UnpluggingAPadInPlayPausesWithItsNumber()
        {
            using (VirtualPads pads = new VirtualPads(host, 2))
            {
                try
                {
                    Play(2);
                    host.Frames(2);
                    // Only pad two is unplugged; pad one stays connected.
                    pads.Unplug(PlayerIndex.Two);
                    host.Until(() => host.Screens.GetScreens().Any(s => s is PauseMenuScreen), 60);
                    // info is a static field that the pause menu shows, carrying the pad's number.
                    Assert.Equal("Gamepad 2 is disconnected.", PauseMenuScreen.info);
                }
                finally
                {
                    // info is static, so it is cleared for the tests that follow.
                    host.Do(() => PauseMenuScreen.info = "");
                }
            }
        }

        [Fact]
        public void NoDuoMergeWithoutBothHoldingOrWithAtMost600NanoPoints()
        {
            using (VirtualPads pads = new VirtualPads(host, 2))
            {
                SpriteManagerClass sm = PlayTwoSideBySide();

                // The Attacker's key is held alone for ten frames and must not merge.
                host.KeyDown(Keys.A);
                host.Frames(10);
                Assert.False(host.Do(() => sm.PlayerSprites.Any(s => s is DuoMergeAircraft)));

                // Kept at 600 so that nano regeneration cannot lift it.
                host.Do(() => { sm.defender.MaxNanoPoints = 600; sm.defender.SetNP(600); });
                // The Defender now holds at exactly 600 nano, and the merge must still be refused
                // even with both players holding.
                pads.Down(PlayerIndex.Two, Buttons.X);
                host.Frames(10);
                Assert.False(host.Do(() => sm.PlayerSprites.Any(s => s is DuoMergeAircraft)));
                host.KeyUp(Keys.A);
                pads.Up(PlayerIndex.Two, Buttons.X);
            }
        }
    }
}
