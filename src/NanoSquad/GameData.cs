/*
 * Holds game-wide state in static fields shared by screens and sprites: which player controls each
 * aircraft, which aircraft are taken, and stage progress. It also keeps each aircraft's level,
 * experience and score, plus settings such as language and volume. The two language methods switch
 * the language string and the culture of each stage text class together. The two clear methods
 * reset either full progress or only the aircraft picks.
 */
using NanoSquad.Stages;
using Microsoft.Xna.Framework;
using System.Globalization;

namespace NanoSquad
{
    class GameData
    {
        /// <summary>
        /// Owner index for each aircraft, Four by default. Selection screens write these, and
        /// clearing the selected flags leaves them unchanged.
        /// </summary>
        public static PlayerIndex AttakerPlayerIndex = PlayerIndex.Four;
        public static PlayerIndex DefenderPlayerIndex = PlayerIndex.Four;
        public static PlayerIndex HunterPlayerIndex = PlayerIndex.Four;
        public static PlayerIndex SpeederPlayerIndex = PlayerIndex.Four;


        /// <summary>
        /// Set once a player has claimed that aircraft. Selection screens read these to hide taken
        /// aircraft and to ignore a repeat pick.
        /// </summary>
        public static bool attakerSelected = false;
        public static bool defenderSelected = false;
        public static bool hunterSelected = false;
        public static bool speederSelected = false;

        public static bool stage1Completed = false;
        public static bool stage2Completed = false;
        public static bool stage3Completed = false;
        public static bool stage4Completed = false;
        public static bool stage5Completed = false;
        public static bool stage6Completed = false;

        public static bool stage6finished = false;

        public static bool forXbox = true;

        public static NanoSquadStages stage = NanoSquadStages.One;
        public static int AttackerLevel = 1, DefenderLevel = 1, SpeedLevel = 1, HunterLevel = 1;
        public static int AttackerEXP = 0, AttackerScore = 0, DefenderEXP = 0, DefenderScore = 0, SpeedEXP = 0, SpeedScore = 0, HunterEXP = 0, HunterScore = 0;

        public static int Difficulity = 1;
        public static int Difficulity2 = 20;
        public static int Volume = 2;
        public static bool isDemo = false;

        public static int numberOfPlayers = 2;

        /// <summary>
        /// Compared against "en" to pick English image names and against "ar" for Arabic ones. The
        /// language methods keep it in step with the text cultures.
        /// </summary>
        public static string language = "en";

        /// <summary>
        /// Sets the same "ar" culture on all eight text classes, LastScene and Stage0 to Stage6, so
        /// they match language.
        /// </summary>
        public static void ChangeLanguageToArabic()
        {
            language = "ar";
            NanoSquad.Text.LastScene.Culture = new CultureInfo("ar");
            NanoSquad.Text.Stage0.Culture = new CultureInfo("ar");
            NanoSquad.Text.Stage1.Culture = new CultureInfo("ar");
            NanoSquad.Text.Stage2.Culture = new CultureInfo("ar");
            NanoSquad.Text.Stage3.Culture = new CultureInfo("ar");
            NanoSquad.Text.Stage4.Culture = new CultureInfo("ar");
            NanoSquad.Text.Stage5.Culture = new CultureInfo("ar");
            NanoSquad.Text.Stage6.Culture = new CultureInfo("ar");
        }

        public static void ChangeLanguageToEnglish()
        {
            language = "en";
            NanoSquad.Text.LastScene.Culture = new CultureInfo("en");
            NanoSquad.Text.Stage0.Culture = new CultureInfo("en");
            NanoSquad.Text.Stage1.Culture = new CultureInfo("en");
            NanoSquad.Text.Stage2.Culture = new CultureInfo("en");
            NanoSquad.Text.Stage3.Culture = new CultureInfo("en");
            NanoSquad.Text.Stage4.Culture = new CultureInfo("en");
            NanoSquad.Text.Stage5.Culture = new CultureInfo("en");
            NanoSquad.Text.Stage6.Culture = new CultureInfo("en");
        }

        /// <summary>
        /// Resets picks, levels to 1, experience and scores to 0, and the six stage flags. Owner
        /// indices, current stage, stage6finished, difficulty, volume and language are kept.
        /// </summary>
        public static void clearAll()
        {
            attakerSelected = false;
            defenderSelected = false;
            hunterSelected = false;
            speederSelected = false;

            AttackerLevel = 1;
            DefenderLevel = 1;
            SpeedLevel = 1;
            HunterLevel = 1;
            AttackerEXP = 0;
            AttackerScore = 0;
            DefenderEXP = 0;
            DefenderScore = 0;
            SpeedEXP = 0;
            SpeedScore = 0;
            HunterEXP = 0;
            HunterScore = 0;

            stage1Completed = false;
            stage2Completed = false;
            stage3Completed = false;
            stage4Completed = false;
            stage5Completed = false;
            stage6Completed = false;
        }

        public static void clearPlayerSelection()
        {
            attakerSelected = false;
            defenderSelected = false;
            hunterSelected = false;
            speederSelected = false;
        }
    }
}
