/*
 * Runs player one's aircraft through stage 1 on the game's own SpriteManager and checks flying,
 * firing, switching, hits, scoring, experience, death and respawn, shields, special-weapon prices
 * and particle lifetimes. Start fills GameData, builds a GameplayScreen, puts a Freeze popup over
 * it and returns the screen's private sprite manager, which every test then steps itself through
 * Run or Hold. Hold presses a key, runs the updates, releases the key in a finally block and runs
 * one more update so the release is seen before the next step. Game objects are read and changed
 * only inside host.Do calls, and xUnit runs the tests of the "game" collection one at a time.
 */
using System;
using System.Linq;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NanoSquad.AutomatedSprites;
using NanoSquad.ControlledSprites;
using NanoSquad.GameElements;
using NanoSquad.GameScreens;
using NanoSquad.Particles;
using NanoSquad.Stages;
using Xunit;
using SpriteManagerType = NanoSquad.SpriteManager.SpriteManager;

namespace NanoSquad.Tests
{
    /// <summary>
    /// Player one's aircraft, combat and death, on the SpriteManager and Stage that a
    /// GameplayScreen creates for stage 1. A popup over the screen stops its own updates, so each
    /// test runs the sprite manager's Update itself, frame by frame, while real key events are
    /// held; stage 1 sends no enemy before its 260th update.
    /// </summary>
    [Collection("game")]
    public class CombatTests
    {
        /// <summary>Takes the focus from the gameplay screen beneath and draws nothing.</summary>
        class Freeze : GameScreen
        {
            /// <summary>
            /// As a popup it goes on top without replacing the gameplay screen; it only takes that
            /// screen's focus.
            /// </summary>
            public Freeze() { IsPopup = true; }
        }

        /// <summary>
        /// One 60 Hz frame: each update gets 1/60 s, about 16.7 ms, of elapsed time, so timings in
        /// these tests count updates, e.g. 120 updates make two seconds.
        /// </summary>
        static readonly GameTime Tick = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

        /// <summary>
        /// Every test goes through this host, and each one rebuilds its game state in Start instead
        /// of relying on what an earlier test left.
        /// </summary>
        readonly GameHost host = GameHost.Instance;

        /// <summary>
        /// Starts stage 1 for player one alone, flying the given aircraft at the given level with
        /// the given shared lives, the way StageSelect's Stage 1 entry leads to a GameplayScreen.
        /// </summary>
        SpriteManagerType Start(Type aircraft, int level, int lives = 20)
        {
            // The whole setup runs inside one host.Do, and the sprite manager is read from the
            // screen's private spriteManager field by name through GameHost.Field.
            return host.Do(() =>
            {
                // clearAll goes first so selections and levels from an earlier test cannot carry
                // over; Difficulity2 takes the shared lives.
                GameData.clearAll();
                GameData.numberOfPlayers = 1;
                GameData.Difficulity = 1;
                GameData.Difficulity2 = lives;
                // Every aircraft is first given to player four; only the type asked for is then
                // marked selected and moved to player one. Only Attacker and Hunter have such a
                // branch, so any other type leaves all four on player four.
                GameData.AttakerPlayerIndex = GameData.DefenderPlayerIndex = PlayerIndex.Four;
                GameData.HunterPlayerIndex = GameData.SpeederPlayerIndex = PlayerIndex.Four;
                if (aircraft == typeof(Attacker)) { GameData.attakerSelected = true; GameData.AttakerPlayerIndex = PlayerIndex.One; }
                if (aircraft == typeof(Hunter)) { GameData.hunterSelected = true; GameData.HunterPlayerIndex = PlayerIndex.One; }
                // All four aircraft get the same level, which decides their weapons: at level 2
                // the attacker has a Laser alone, as ALevelUpUnlocksTheWeaponTheCodeNames checks.
                GameData.AttackerLevel = GameData.DefenderLevel = GameData.SpeedLevel = GameData.HunterLevel = level;
                GameData.stage = NanoSquadStages.Zero;

                // ShowOnly leaves the gameplay screen alone in the manager before the popup is
                // added, so the popup is the one on top; a null controlling player lets any player
                // drive the popup.
                GameplayScreen screen = new GameplayScreen();
                host.ShowOnly(screen);
                host.Screens.AddScreen(new Freeze(), null);
                return GameHost.Field<SpriteManagerType>(screen, "spriteManager");
            });
        }

        /// <summary>Lets the game read pending key events, then runs n sprite manager updates.</summary>
        void Run(SpriteManagerType sm, int n)
        {
            // The single real frame comes first; the n updates after it run back to back in one Do
            // call, with no frame between them.
            host.Frames(1);
            host.Do(() => { for (int i = 0; i < n; i++) sm.Update(Tick); });
        }

        /// <summary>
        /// Holds key through n updates, then releases it; the finally releases the key even when an
        /// update throws, so a failure cannot leave it down for later tests. Hold(key, 1) thus
        /// means one update with the key down and one with it up.
        /// </summary>
        void Hold(SpriteManagerType sm, Keys key, int n)
        {
            host.KeyDown(key);
            try
            {
                Run(sm, n);
            }
            finally
            {
                host.KeyUp(key);
            }
            // This extra update with the key up is what lets the game see the release before the
            // next Hold or check.
            Run(sm, 1);
        }

        /// <summary>An enemy of stage 1 placed at the given point.</summary>
        static Enemy AddEnemy(SpriteManagerType sm, Vector2 where)
        {
            // MaxHealthPoints is set to the starting health so tests can rely on the maximum, as
            // the enemy shield test does with MaxHealthPoints * 3. The enemy goes straight into
            // EnemySprites and takes part in the next update.
            Enemy enemy = new SREnemy(sm.spriteTexture.T_EnemyAircraft1);
            enemy.position = where;
            enemy.MaxHealthPoints = enemy.HealthPoints;
            sm.EnemySprites.Add(enemy);
            return enemy;
        }

        /// <summary>
        /// The shot goes to ToBeAddedSprites, and the tests expect its Owner to decide which side
        /// it hits: one owned by an enemy hurts players, one owned by the attacker hurts enemies.
        /// The attack argument is its damage, e.g. 3000 takes 3000 health off the enemy in the hit
        /// test.
        /// </summary>
        static Cannonball AddShot(SpriteManagerType sm, NanoSquad.SpriteManager.Sprite owner, int attack, Vector2 where)
        {
            Cannonball shot = new Cannonball(attack, sm.spriteTexture.T_smallLaser) { position = where, Owner = owner };
            sm.ToBeAddedSprites.Add(shot);
            return shot;
        }

        /// <summary>
        /// Counts the active entries of the system's private particles array, read by name; one
        /// explosion is expected to leave 3 to 5 of them.
        /// </summary>
        static int LiveParticles(ParticleSystem system)
        {
            Particle[] particles = GameHost.Field<Particle[]>(system, "particles");
            return particles.Count(p => p.Active);
        }

        #region Jobs through the game

        [Fact]
        public void PlayerOneFliesFiresAndSwitchesWeaponAndAircraftWithTheKeys()
        {
            // At level 3 the attacker carries a Laser and a Saber, so the X key below has a Saber
            // to move to.
            SpriteManagerType sm = Start(typeof(Attacker), 3);
            Run(sm, 2);
            Attacker attacker = host.Do(() => sm.attcker);
            Vector2 start = host.Do(() => attacker.position);

            // Ten held updates plus the release update must carry the attacker more than 60 px
            // right, over 5.5 px per update on average.
            Hold(sm, Keys.Right, 10);
            Assert.True(host.Do(() => attacker.position.X) > start.X + 60);

            // Space must add a Cannonball owned by the attacker; Left Shift then fires the weapon
            // equipped at the start, expected to put a Laser in PlayerShots.
            Hold(sm, Keys.Space, 1);
            Assert.Contains(host.Do(() => sm.PlayerShots.ToList()), s => s is Cannonball && ((Cannonball)s).Owner == attacker);

            Hold(sm, Keys.LeftShift, 1);
            Assert.Contains(host.Do(() => sm.PlayerShots.ToList()), s => s is Laser);

            // X must equip the Saber, and the HUD must show the very texture object T_SaberAvatar,
            // hence Assert.Same rather than Equal.
            Hold(sm, Keys.X, 1);
            Assert.IsType<Saber>(host.Do(() => attacker.shots[attacker.equippedWeapon]));
            Assert.Same(host.Do(() => sm.spriteTexture.T_SaberAvatar), host.Do(() => attacker.hud.EquipedWeapon));

            // D3 must make the Speed the only player sprite and put it exactly where the attacker
            // was.
            Hold(sm, Keys.D3, 1);
            Speed speed = host.Do(() => sm.speed);
            Assert.Equal(new PlayerAircraft[] { speed }, host.Do(() => sm.PlayerSprites.Cast<PlayerAircraft>().ToArray()));
            Assert.Equal(host.Do(() => attacker.position), host.Do(() => speed.position));

            // W on the Speed must raise its rotation past 0.4 rad within these 11 updates.
            Hold(sm, Keys.W, 10);
            Assert.True(host.Do(() => speed.rotation) > 0.4f);
        }

        [Fact]
        public void AShotThatKillsAnEnemyScoresExplodesAndGivesExperience()
        {
            // The enemy and a 20000-power shot sit on the same point after 40 updates, so the shot
            // meets the enemy at once and far exceeds its health.
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            Run(sm, 40);
            Attacker attacker = host.Do(() => sm.attcker);
            Enemy enemy = host.Do(() => AddEnemy(sm, new Vector2(700, 400)));
            host.Do(() => AddShot(sm, attacker, 20000, enemy.position));

            Run(sm, 1);
            // The particle count is taken in the same Do call as the second update, so no frame
            // runs between the explosion and the count.
            int particles = host.Do(() => { sm.Update(Tick); return LiveParticles(sm.explosion); });

            Assert.InRange(particles, 3, 5);
            Assert.DoesNotContain(enemy, host.Do(() => sm.EnemySprites.ToList()));
            // Written as 250 / 100, the expected score is 2 in integer division.
            Assert.Equal(250 / 100, host.Do(() => attacker.hud.Score));
            Assert.Equal(1, host.Do(() => attacker.NumberOfKills));
            Assert.Equal(1000, host.Do(() => attacker.EXP));
            // 1000 EXP of the level-1 threshold of 10000 is 10 % of the 125 px bar: 125 * 10 / 100
            // = 12 px past MinXPposition.X.
            Assert.Equal(125 * 10 / 100, host.Do(() => attacker.hud.targetXP - (int)attacker.hud.MinXPposition.X));
            Assert.Contains(host.Do(() => sm.ScoreList.ToList()), s => s is Score);
        }

        [Fact]
        public void ALevelUpUnlocksTheWeaponTheCodeNames()
        {
            // Level 2 starts with a Laser alone; EXP is set 1000 short of MaxEXP, and a kill gives
            // 1000 EXP as the test above shows, so the kill reaches the threshold.
            SpriteManagerType sm = Start(typeof(Attacker), 2);
            Run(sm, 2);
            Attacker attacker = host.Do(() => sm.attcker);
            Assert.Equal(new[] { typeof(Laser) }, host.Do(() => attacker.shots.Select(s => s.GetType()).ToArray()));
            host.Do(() => attacker.EXP = attacker.MaxEXP - 1000);
            Enemy enemy = host.Do(() => AddEnemy(sm, new Vector2(700, 400)));
            host.Do(() => AddShot(sm, attacker, 20000, enemy.position));

            // Two updates bring the shot in and let it land.
            Run(sm, 2);

            Assert.Equal(3, host.Do(() => attacker.Level));
            Assert.Equal(3, host.Do(() => attacker.hud.Level));
            // The level-up must raise the HUD's level in step and append the Saber after the
            // Laser.
            Assert.Equal(new[] { typeof(Laser), typeof(Saber) }, host.Do(() => attacker.shots.Select(s => s.GetType()).ToArray()));
        }

        [Fact]
        public void ADestroyedAircraftLeavesPlayAndComesBackAfterTheAllDeadWaitOrOnEnterWhileLivesLast()
        {
            // Two lives here. The enemy at (1100, 1000) stays away from the aircraft and only owns
            // the killing shots; shootDown clears JustSpawned first because shots pass through a
            // just-spawned aircraft, as the hit test checks.
            SpriteManagerType sm = Start(typeof(Attacker), 1, 2);
            Run(sm, 2);
            Attacker attacker = host.Do(() => sm.attcker);
            Enemy enemy = host.Do(() => AddEnemy(sm, new Vector2(1100, 1000)));
            Action shootDown = () => { attacker.JustSpawned = false; AddShot(sm, enemy, 100000, attacker.position); };

            // Moving the attacker to (600, 300) before the hit makes its return to (100, 200)
            // visible later.
            host.Do(() => { attacker.position = new Vector2(600, 300); shootDown(); });
            Run(sm, 2);
            Assert.DoesNotContain(attacker, host.Do(() => sm.PlayerSprites.ToList()));
            Assert.Contains(attacker, host.Do(() => sm.DeadPlayerAircraft.ToList()));
            Assert.Equal(1, host.Do(() => attacker.NumberOfDeaths));

            // Counting the two updates of the hit, the respawn comes on update 2 + 119 + 1 = 122
            // and not one update earlier.
            Run(sm, 119);
            Assert.DoesNotContain(attacker, host.Do(() => sm.PlayerSprites.ToList()));
            Run(sm, 1);
            Assert.Contains(attacker, host.Do(() => sm.PlayerSprites.ToList()));
            // It comes back with full health, at (100, 200), marked JustSpawned.
            Assert.Equal(host.Do(() => attacker.MaxHealthPoints), host.Do(() => attacker.HealthPoints));
            Assert.Equal(new Vector2(100, 200), host.Do(() => attacker.position));
            Assert.True(host.Do(() => attacker.JustSpawned));

            // After the second death Enter, held for one update, brings the aircraft back without
            // the wait.
            host.Do(shootDown);
            Run(sm, 2);
            Assert.Contains(attacker, host.Do(() => sm.DeadPlayerAircraft.ToList()));
            Hold(sm, Keys.Enter, 1);
            Assert.Contains(attacker, host.Do(() => sm.PlayerSprites.ToList()));

            // With no life left the aircraft stays down and the stage fades out to the save screen.
            host.Do(shootDown);
            // 130 updates are more than the 122 that brought it back the first time, so still
            // finding it in DeadPlayerAircraft shows no respawn came.
            Run(sm, 130);
            Assert.Contains(attacker, host.Do(() => sm.DeadPlayerAircraft.ToList()));
            Assert.True(host.Do(() => sm.goToStageSelection));
        }

        #endregion

        #region Rules

        [Fact]
        public void CollisionsUseTheSpritesTrianglesTurnedWithThemAndTakeACannonballAsAPoint()
        {
            // No updates run here; each sprite's collision shape only follows a move or turn after
            // UpdateTriangles, while the cannonball is moved without it because it is checked as
            // its position alone.
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            host.Do(() =>
            {
                Attacker a = sm.attcker;
                Defender b = sm.defender;
                Cannonball ball = new Cannonball(1, sm.spriteTexture.T_smallLaser);

                a.position = new Vector2(400, 400);
                a.rotation = 0;
                a.UpdateTriangles();
                // At rotation 0, 40 px ahead along x is inside the attacker and 40 px below is
                // not; both argument orders are used, so the order must not matter.
                ball.position = a.position + new Vector2(40, 0);
                Assert.True(SpriteManagerType.IntersectionDetection(a, ball));
                ball.position = a.position + new Vector2(0, 40);
                Assert.False(SpriteManagerType.IntersectionDetection(ball, a));

                // After a quarter turn the shape covers the point 40 px below, so the triangles
                // turn with the sprite.
                a.rotation = MathHelper.PiOver2;
                a.UpdateTriangles();
                Assert.True(SpriteManagerType.IntersectionDetection(ball, a));

                // Two aircraft 60 px apart overlap; 200 px apart they do not.
                b.rotation = 0;
                b.position = a.position + new Vector2(60, 0);
                b.UpdateTriangles();
                Assert.True(SpriteManagerType.IntersectionDetection(a, b));
                b.position = a.position + new Vector2(200, 0);
                b.UpdateTriangles();
                Assert.False(SpriteManagerType.IntersectionDetection(a, b));

                // The final boss's machine gun, turned one radian, is hit inside its first triangle
                // (at (100, 40) before its scale of 0.2), which its second does not cover.
                FinalBossMachineGun gun = new FinalBossMachineGun(sm.spriteTexture.T_FinalBossMachineGun) { position = new Vector2(800, 300), rotation = 1 };
                gun.UpdateTriangles();
                // The offset is (20, 8) turned by one radian, about (4.1, 21.2) from the gun's
                // position.
                ball.position = gun.position + new Vector2(20 * (float)Math.Cos(1) - 8 * (float)Math.Sin(1), 20 * (float)Math.Sin(1) + 8 * (float)Math.Cos(1));
                Assert.True(SpriteManagerType.IntersectionDetection(gun, ball));

                // A rocket launcher at rest (rotation pi) has a vertical first edge: it is hit inside
                // its first triangle, but not 300 px past the far edge in the same column.
                FinalBossRocketLauncher launcher = new FinalBossRocketLauncher(sm.spriteTexture.T_FinalBossRocketLauncher) { position = new Vector2(1000, 300) };
                launcher.UpdateTriangles();
                ball.position = launcher.position + new Vector2(-10, -6);
                Assert.True(SpriteManagerType.IntersectionDetection(launcher, ball));
                ball.position = launcher.position + new Vector2(0, -300);
                Assert.False(SpriteManagerType.IntersectionDetection(launcher, ball));

                // A saber part is hit inside its blade segment, 60 px long at its scale of 5.
                SaberParts part = new SaberParts(1, sm.spriteTexture.T_laser) { position = new Vector2(600, 300) };
                part.UpdateTriangles();
                // 30 px along x is the middle of the 60 px blade.
                ball.position = part.position + new Vector2(30, 0);
                Assert.True(SpriteManagerType.IntersectionDetection(part, ball));
            });
        }

        [Fact]
        public void HitsTakeTheShotsPowerUseUpTheShotAndPassShieldedOrJustSpawnedAircraft()
        {
            // The attacker is moved to (300, 600), away from the enemy at (700, 400), so each shot
            // can meet only its own target.
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            Run(sm, 40);
            Attacker attacker = host.Do(() => sm.attcker);
            Enemy enemy = host.Do(() => AddEnemy(sm, new Vector2(700, 400)));
            int enemyHP = host.Do(() => enemy.HealthPoints);

            Cannonball playerShot = host.Do(() => AddShot(sm, attacker, 3000, enemy.position));
            host.Do(() => attacker.position = new Vector2(300, 600));
            Cannonball enemyShot = host.Do(() => AddShot(sm, enemy, 600, attacker.position));
            Run(sm, 2);

            // Each hit takes exactly the shot's power and removes the shot. 600 off the level-1
            // maximum of 6000 leaves 90 %, so the HP bar target sits 125 * 90 / 100 = 112 px past
            // MinHPposition.X.
            Assert.Equal(enemyHP - 3000, host.Do(() => enemy.HealthPoints));
            Assert.DoesNotContain(playerShot, host.Do(() => sm.PlayerShots.ToList()));
            Assert.Equal(6000 - 600, host.Do(() => attacker.HealthPoints));
            Assert.Equal(125 * 90 / 100, host.Do(() => attacker.hud.targetHP - (int)attacker.hud.MinHPposition.X));
            Assert.DoesNotContain(enemyShot, host.Do(() => sm.EnemyShots.ToList()));

            // With JustSpawned set and SpawnCounter back at 0, a third 600 shot must leave health
            // at 5400.
            host.Do(() => { attacker.JustSpawned = true; attacker.SpawnCounter = 0; AddShot(sm, enemy, 600, attacker.position); });
            Run(sm, 2);
            Assert.Equal(6000 - 600, host.Do(() => attacker.HealthPoints));

            // SetHP keeps health within range: -5 becomes 0 and twice the maximum becomes 6000.
            host.Do(() => { attacker.SetHP(-5); });
            Assert.Equal(0, host.Do(() => attacker.HealthPoints));
            host.Do(() => { attacker.SetHP(attacker.MaxHealthPoints * 2); });
            Assert.Equal(6000, host.Do(() => attacker.HealthPoints));
        }

        [Fact]
        public void ExperienceLevelsUpAtTheThresholdWhichThenDoublesAndLevelsStopAtTen()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            Run(sm, 2);
            host.Do(() =>
            {
                Attacker a = sm.attcker;
                Assert.Equal(10000, a.MaxEXP);

                // 12000 EXP crosses the 10000 threshold once: 2000 carries over, the threshold
                // doubles to 20000, and attack 1100 and maximum health 11000 are expected at level
                // 2, with health refilled to the new maximum.
                a.IncreaseEXP(12000, sm);
                Assert.Equal(2, a.Level);
                Assert.Equal(2000, a.EXP);
                Assert.Equal(20000, a.MaxEXP);
                Assert.Equal(1100, a.Attack);
                Assert.Equal(11000, a.MaxHealthPoints);
                Assert.Equal(11000, a.HealthPoints);

                // Twenty grants of a full threshold would pass level 10 many times; the level and
                // the HUD must both stop at 10.
                for (int i = 0; i < 20; i++)
                    a.IncreaseEXP(a.MaxEXP, sm);
                Assert.Equal(10, a.Level);
                Assert.Equal(10, a.hud.Level);
            });
        }

        [Fact]
        public void TheBossHudFillsWithTheBossAndFollowsItsHealth()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            host.Do(() =>
            {
                // The boss must be in bossHUD.boss; 400 updates, about 6.7 s at the fixed tick,
                // must fill the bar to a scale of 1 and bring opacity to at least 1.
                Boss1.GenerateEnemyUnits(sm, 1, 2);
                Enemy boss = sm.bossHUD.boss;
                for (int i = 0; i < 400; i++)
                    sm.Update(Tick);
                Assert.Equal(1f, sm.bossHUD.vectorScale.X, 2);
                Assert.True(sm.bossHUD.opacity >= 1f);

                // Halving the boss's health must bring the bar to 0.5 within 200 updates, checked
                // to two decimals.
                boss.HealthPoints = boss.MaxHealthPoints / 2;
                for (int i = 0; i < 200; i++)
                    sm.Update(Tick);
                Assert.Equal(0.5f, sm.bossHUD.vectorScale.X, 2);
            });
        }

        [Fact]
        public void TheAttackersSideBarrelsCarryItsAttack()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            Run(sm, 2);
            Attacker attacker = host.Do(() => sm.attcker);
            // Two score-level increases before firing; one Space press must then give six attacker
            // cannonballs, four of which carry exactly the attacker's Attack.
            host.Do(() => { attacker.IncreaseScoreLevel(); attacker.IncreaseScoreLevel(); });

            Hold(sm, Keys.Space, 1);
            int[] powers = host.Do(() => sm.PlayerShots.OfType<Cannonball>().Where(s => s.Owner == attacker).Select(s => s.AttackPower).ToArray());
            Assert.Equal(6, powers.Length);
            Assert.Equal(4, powers.Count(power => power == host.Do(() => attacker.Attack)));
        }

        [Fact]
        public void TheTankCannonsTwinShotsLeaveSideBySideAtADiagonalAim()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            host.Do(() =>
            {
                // PlayerSprites is cleared and counter set to 100, and this one Update call is
                // expected to fire a pair.
                ArmoredTankCannon cannon = new ArmoredTankCannon(sm.spriteTexture.T_TankCannon) { position = new Vector2(800, 300), rotation = MathHelper.PiOver4 };
                sm.PlayerSprites.Clear();
                cannon.counter = 100;
                cannon.Update(Tick, sm, sm.soundManager);

                Cannonball[] pair = sm.ToBeAddedSprites.OfType<Cannonball>().ToArray();
                Assert.Equal(2, pair.Length);
                // The two shots must be 20 px apart, and the line between them square to their
                // flight: zero dot product with the unit velocity.
                Vector2 across = pair[0].position - pair[1].position;
                Assert.Equal(20f, across.Length(), 2);
                Assert.Equal(0f, Vector2.Dot(across, Vector2.Normalize(pair[0].velocity)), 2);
            });
        }

        [Fact]
        public void AShieldBlockGivesItsOwnerAndEachMergedPartnerATenthOfTheShot()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            Run(sm, 2);
            Attacker attacker = host.Do(() => sm.attcker);
            Defender partner = host.Do(() => sm.defender);
            Enemy enemy = host.Do(() => AddEnemy(sm, new Vector2(1100, 1000)));
            host.Do(() =>
            {
                // The attacker is merged with the defender and kept JustSpawned with SpawnCounter
                // 0; one update brings the MetalShield in before the scores are read as a
                // baseline.
                attacker.merged = true;
                attacker.mergedWith.Add(partner);
                attacker.JustSpawned = true;
                attacker.SpawnCounter = 0;
                sm.ToBeAddedSprites.Add(new MetalShield(sm.spriteTexture.T_metalShield) { Owner = attacker });
            });
            Run(sm, 1);
            int ownerScore = host.Do(() => attacker.hud.Score), partnerScore = host.Do(() => partner.hud.Score);

            // A 600 shot 60 px ahead of the attacker meets the shield, and owner and partner must
            // each gain 600 / 10 = 60 score.
            host.Do(() => AddShot(sm, enemy, 600, attacker.position + new Vector2(60, 0)));
            Run(sm, 2);
            Assert.Equal(60, host.Do(() => attacker.hud.Score) - ownerScore);
            Assert.Equal(60, host.Do(() => partner.hud.Score) - partnerScore);
        }

        /// <summary>
        /// Each special weapon's price when Left Shift is pressed: a shot or bomb costs its
        /// NanoCost, a held shield, blade or hide costs five times its NanoCost to raise. With
        /// too few points nothing fires and nothing is paid.
        /// </summary>
        [Fact]
        public void EachSpecialWeaponCostsItsNanoPointsAndNeedsThem()
        {
            // At level 5 every weapon in the table is expected to be there; each entry's number
            // key first switches player one to the aircraft that carries that weapon.
            SpriteManagerType sm = Start(typeof(Attacker), 5);
            Run(sm, 2);
            var prices = new[]
            {
                new { Key = Keys.D2, Weapon = typeof(Laser), Cost = 2000 },
                new { Key = Keys.D2, Weapon = typeof(Saber), Cost = 30 },
                new { Key = Keys.D1, Weapon = typeof(MetalShieldGenerator), Cost = 50 },
                new { Key = Keys.D1, Weapon = typeof(BubbleShieldGenerator), Cost = 100 },
                new { Key = Keys.D1, Weapon = typeof(RepelShieldGenerator), Cost = 125 },
                new { Key = Keys.D3, Weapon = typeof(CarpetBomb), Cost = 2000 },
                new { Key = Keys.D3, Weapon = typeof(DashAttack), Cost = 1200 },
                new { Key = Keys.D3, Weapon = typeof(MOAB), Cost = 3000 },
                new { Key = Keys.D4, Weapon = typeof(Claws), Cost = 800 },
                new { Key = Keys.D4, Weapon = typeof(AutoFollowMissile), Cost = 4000 },
                new { Key = Keys.D4, Weapon = typeof(GuidedMissile), Cost = 3000 },
            };
            foreach (var price in prices)
            {
                Hold(sm, price.Key, 1);
                // Single also checks that exactly one player aircraft is in play after the switch.
                PlayerAircraft aircraft = host.Do(() => (PlayerAircraft)sm.PlayerSprites.Single());
                // Each weapon is tried twice: with MaxNanoPoints, where the whole Cost must be
                // paid, and with Cost - 1, where nothing may be paid.
                foreach (int points in new[] { host.Do(() => aircraft.MaxNanoPoints), price.Cost - 1 })
                {
                    host.Do(() =>
                    {
                        aircraft.equippedWeapon = aircraft.shots.FindIndex(s => s.GetType() == price.Weapon);
                        aircraft.SetNP(points);
                        aircraft.counter = 1;
                    });
                    Hold(sm, Keys.LeftShift, 1);
                    int paid = points - host.Do(() => aircraft.NanoPoints);
                    Assert.True(paid == (points == price.Cost - 1 ? 0 : price.Cost), price.Weapon.Name + " cost " + paid + " from " + points);
                    // Clearing shots and game elements keeps one attempt's shots and shields from
                    // affecting the next.
                    host.Do(() => { sm.PlayerShots.Clear(); sm.GameElements.Clear(); });
                }
            }
        }

        [Fact]
        public void AtScoreLevelTwoTheChargingRiflesTwoCannonsFireTogetherForItsNanoCost()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 5);
            Run(sm, 2);
            Attacker attacker = host.Do(() => sm.attcker);
            host.Do(() =>
            {
                // With the ChargingRifle equipped and one score-level increase, holding Left Shift
                // for 120 updates plus the release must leave two charges above scale 1, and 1000
                // points are paid for the pair.
                attacker.equippedWeapon = attacker.shots.FindIndex(s => s is ChargingRifle);
                attacker.IncreaseScoreLevel();
            });

            // Released after 120 updates, both charges have grown to a scale of about 1.25.
            Hold(sm, Keys.LeftShift, 120);
            Assert.Equal(2, host.Do(() => sm.PlayerShots.OfType<ChargingRifle>().Count(s => s.scale > 1)));
            Assert.Equal(1000, host.Do(() => attacker.MaxNanoPoints - attacker.NanoPoints));
        }

        [Fact]
        public void AnEnemyShieldTakesThePlayersShotsUntilItBreaksAndThenTheEnemyIsHit()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            Run(sm, 2);
            Attacker attacker = host.Do(() => sm.attcker);
            Enemy enemy = host.Do(() => AddEnemy(sm, new Vector2(900, 300)));
            // EnemyFire with the enemy as Owner raises a bubble shield; twelve updates pass before
            // the enemy's health is read.
            host.Do(() => new BubbleShieldGenerator(1, sm.spriteTexture.T_bubbleShield) { Owner = enemy }.EnemyFire(sm, sm.soundManager));
            Run(sm, 12);
            int enemyHP = host.Do(() => enemy.HealthPoints);

            // A shot of three times the enemy's maximum health must leave its health unchanged,
            // and the broken shield must leave GameElements empty; a 100 shot after that then
            // takes exactly 100.
            host.Do(() => AddShot(sm, attacker, enemy.MaxHealthPoints * 3, enemy.position));
            Run(sm, 2);
            Assert.Equal(enemyHP, host.Do(() => enemy.HealthPoints));
            Assert.Empty(host.Do(() => sm.GameElements.ToList()));

            host.Do(() => AddShot(sm, attacker, 100, enemy.position));
            Run(sm, 2);
            Assert.Equal(enemyHP - 100, host.Do(() => enemy.HealthPoints));
        }

        [Fact]
        public void ASelnetecMergesWithOneFentelorIntoOneTwinBladesWhileASecondFentelorWaits()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            host.Do(() =>
            {
                // Both Fentelors request a merge with the same Selnetec; after one update exactly
                // one TwinBlades exists and one Fentelor is left.
                Selnetec selnetec = new Selnetec(sm.spriteTexture.T_SelnetecBody, sm.spriteTexture.T_QuadSuperWeapon, sm.spriteTexture.T_SelnetecWings);
                sm.EnemySprites.Add(selnetec);
                for (int i = 0; i < 2; i++)
                    sm.EnemySprites.Add(new Fentelor(sm.spriteTexture.T_FentelorBody, sm.spriteTexture.T_FentelorWings, selnetec) { requestMerge = true });
                sm.Update(Tick);
                Assert.Single(sm.EnemySprites.OfType<TwinBlades>());
                Assert.Single(sm.EnemySprites.OfType<Fentelor>());
            });
        }

        [Fact]
        public void APlayersPanelWithoutAFontDrawsItsBarsAndNoText()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            host.Do(() =>
            {
                HUD h = sm.hud1;
                // The copy reuses every texture of player one's HUD but passes null where the font
                // goes; drawing it between Begin and End without throwing is the whole check.
                HUD bare = new HUD(h.bars, h.healthBar1, h.healthBar2, h.nanoBar1, h.nanoBar2, h.XPbar1, h.XPbar2, h.pictureBase,
                    h.avatar, h.weaponSelection, h.EquipedWeapon, h.bloodStrap, PlayerIndex.One, null);
                SpriteBatch batch = new SpriteBatch(host.GraphicsDevice);
                batch.Begin();
                bare.Draw(batch, Tick);
                batch.End();
            });
        }

        #endregion

        #region Particles, cannonballs and hiding (issue 6)

        [Fact]
        public void AnExplosionBurstLivesOutItsLifetimeAndEnds()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            host.Do(() =>
            {
                ParticleSystem explosion = sm.explosion;
                // A 5 s step first clears anything left. One burst then survives a 0.4 s step and
                // is gone after a further 0.7 s step, so with time summed across updates the
                // particles last more than 0.4 s and at most 1.1 s.
                explosion.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(5)));
                Assert.Equal(0, LiveParticles(explosion));

                explosion.AddParticles(new Vector2(300, 300));
                Assert.InRange(LiveParticles(explosion), 3, 5);

                explosion.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.4)));
                Assert.InRange(LiveParticles(explosion), 3, 5);

                explosion.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.7)));
                Assert.Equal(0, LiveParticles(explosion));
            });
        }

        [Fact]
        public void AnEnemyCannonballFliesAlongItsRotationAndHitsTheAircraftItEnters()
        {
            SpriteManagerType sm = Start(typeof(Attacker), 1);
            Run(sm, 2);
            Attacker attacker = host.Do(() => sm.attcker);
            host.Do(() => attacker.position = new Vector2(300, 400));
            // The enemy at (700, 400) is on the attacker's row, and one update brings its first
            // cannonball.
            host.Do(() => AddEnemy(sm, new Vector2(700, 400)));
            Run(sm, 1);

            Cannonball ball = host.Do(() => sm.EnemyShots.OfType<Cannonball>().First());
            Vector2 from = host.Do(() => ball.position);
            // Over 10 updates the ball must move 50 px toward smaller x, 5 px per update, with no
            // drift in y.
            Run(sm, 10);
            Vector2 to = host.Do(() => ball.position);
            Assert.Equal(-50f, to.X - from.X, 1);
            Assert.Equal(0f, to.Y - from.Y, 1);

            // Until keeps updating, at most 200 times, until the ball leaves EnemyShots; it must
            // have hit for 600 and stopped within 49 px of the attacker's x of 300.
            host.Until(() => { sm.Update(Tick); return !sm.EnemyShots.Contains(ball); }, 200);
            Assert.Equal(6000 - 600, host.Do(() => attacker.HealthPoints));
            Assert.InRange(host.Do(() => ball.position.X), 300 - 49, 300 + 49);
        }

        [Fact]
        public void HunterHidesWhileLeftCtrlIsHeldAndComesBackOnReleaseOrOutOfPoints()
        {
            SpriteManagerType sm = Start(typeof(Hunter), 1);
            Run(sm, 2);
            Hunter hunter = host.Do(() => sm.hunter);
            Enemy enemy = host.Do(() => AddEnemy(sm, new Vector2(1100, 1000)));
            host.Do(() => { hunter.SetNP(1000); hunter.counter = 1; });

            try
            {
                // Hiding costs 100 when it starts and 20 per further held update: after 10 updates
                // 1000 - 100 - 9 * 20 = 720 points remain.
                host.KeyDown(Keys.LeftControl);
                Run(sm, 10);
                Assert.True(host.Do(() => hunter.isDashed));
                Assert.True(host.Do(() => hunter.opacity) < 0.85f);
                Assert.Equal(1000 - 100 - 9 * 20, host.Do(() => hunter.NanoPoints));

                // While hidden, a 600 shot must leave the hunter at full health; the leftover shot
                // is then cleared.
                host.Do(() => AddShot(sm, enemy, 600, hunter.position));
                Run(sm, 2);
                Assert.Equal(host.Do(() => hunter.MaxHealthPoints), host.Do(() => hunter.HealthPoints));
                host.Do(() => sm.EnemyShots.Clear());

                // The release ends hiding on the next update, and 60 more updates bring opacity
                // back to exactly 1.
                host.KeyUp(Keys.LeftControl);
                Run(sm, 1);
                Assert.False(host.Do(() => hunter.isDashed));
                Run(sm, 60);
                Assert.Equal(1f, host.Do(() => hunter.opacity));

                // 200 points pay for the press (100) and one held frame (20); the next frame has
                // fewer than 100 and brings the hunter back though the key is still held.
                host.Do(() => { hunter.SetNP(200); hunter.counter = 1; });
                host.KeyDown(Keys.LeftControl);
                Run(sm, 2);
                Assert.True(host.Do(() => hunter.isDashed));
                Run(sm, 1);
                Assert.False(host.Do(() => hunter.isDashed));
                // 80 is 200 - 100 - 20, so nothing more was paid on the update that ended hiding.
                Assert.Equal(80, host.Do(() => hunter.NanoPoints));
            }
            finally
            {
                // Releasing the key and running a frame here keeps a failed check from leaving
                // Left Ctrl held for the next test.
                host.KeyUp(Keys.LeftControl);
                host.Frames(1);
            }
        }

        #endregion
    }
}
