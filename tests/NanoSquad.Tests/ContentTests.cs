/*
 * Smoke-tests game content on the shared game thread: it builds the sprite texture set and one
 * Stage per NanoSquadStages value, then plays every listed cue and each menu sound. A test fails
 * if any step throws inside host.Do, which rethrows on the test thread, or if the boss HUD texture
 * comes back null.
 */
using System;
using NanoSquad.SpriteManager;
using NanoSquad.Stages;
using Xunit;

namespace NanoSquad.Tests
{
    /// <summary>
    /// Both test classes share the one GameHost game, and xUnit runs tests in the same collection
    /// one after another, never in parallel.
    /// </summary>
    [Collection("game")]
    public class ContentTests
    {
        readonly GameHost host = GameHost.Instance;

        [Fact]
        public void SpriteTextureAndEveryStageFindTheirArt()
        {
            host.Do(() =>
            {
                SpriteTexture textures = new SpriteTexture(host.NanoGame);
                Assert.NotNull(textures.T_BossHUDSollatro);

                // Each enum value builds a Stage, so adding a stage value without its art makes
                // this loop throw.
                foreach (NanoSquadStages stage in Enum.GetValues(typeof(NanoSquadStages)))
                    new Stage(host.NanoGame, stage);

                // Stops the Music category so no track started here keeps playing into later
                // tests.
                host.NanoGame.soundManager.soundPlayer.stopCat("Music");
            });
        }

        [Fact]
        public void EveryCueTheGameNamesPlaysThroughItsSoundManager()
        {
            string[] cues =
            {
                "encounter", "my_mission_sn76489", "lone_fighter", "run_under_fire_sn76489",
                "InGame-Hazza3Battle", "enm_shot_simple", "engun_orangeshell", "usr_sg_laser",
                "usr_sg_hmis", "uspg_bomb", "energy_charge_gun", "exp_user", "exp_small", "exp_hit2",
                "bon_shield", "usr_shield_off", "bon_armor_re", "bon_life_old", "bon_money", "pause",
                "Attacker-Win", "Attacker-01", "Attacker-02", "Attacker-03", "Defender-Win",
                "Defender-01", "Defender-02", "Defender-03", "Hunter-Win", "Hunter-01", "Hunter-02",
                "Hunter-03", "Speed-Win", "Speed-01", "Speed-02"
            };
            host.Do(() =>
            {
                NanoSquad.SoundManager.SoundManager sound = host.NanoGame.soundManager;
                foreach (string cue in cues)
                    sound.PlaySound(cue);
                sound.Menu_SELECTED();
                sound.Menu_CHANGE_SELECTION();
                sound.Menu_BACK();
                sound.MenuSound_CHIMES();
                // One Update after the plays lets the manager's per-frame step run with these cues
                // in flight.
                sound.Update();
                sound.soundPlayer.stopCat("Music");
            });
        }
    }
}
