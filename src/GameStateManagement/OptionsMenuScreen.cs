/*
 * Builds the options menu with three cycling settings (sound, difficulty and language) plus a back
 * entry. The three indices are static, so every instance shares them, and each one indexes a pair
 * of parallel arrays: texture names and labels. The constructor and SetLoadAttributes both derive
 * the indices from GameData, write normalized values back to GameData, and then refresh the
 * entries. Selecting a setting advances its index modulo the array length and reapplies it. The
 * Set* methods also apply volume and language, not just update text.
 */
using Microsoft.Xna.Framework;
using NanoSquad;
using NanoSquad.GameElements;

namespace GameStateManagement
{
    class OptionsMenuScreen : MenuScreen
    {
        /// <summary>
        /// Sounds and SoundsText are parallel; currentSound indexes both and equals
        /// GameData.Volume, 0 to 3.
        /// </summary>
        private static string[] Sounds = new string[] { "Menu\\soundM", "Menu\\soundL", "Menu\\soundN", "Menu\\soundH" };
        private static string[] SoundsText = new string[] { "Sound: Mute", "Sound: Low", "Sound: Normal", "Sound: High" };

        /// <summary>
        /// difficulity and DifficulityText are parallel and indexed by currentDiff, 0 (Easy) to 3
        /// (Insane).
        /// </summary>
        private static string[] difficulity = new string[] { "Menu\\DiffEasy", "Menu\\DiffNormal", "Menu\\DiffHard", "Menu\\DiffInsane" };
        private static string[] DifficulityText = new string[] { "Difficulity: Easy", "Difficulity: Normal", "Difficulity: Hard", "Difficulity: Insane" };

        /// <summary>
        /// Index 0 is Arabic and 1 is English in both language arrays.
        /// </summary>
        private static string[] language = new string[] { "Menu\\languageArabic", "Menu\\languageEnglish" };
        private static string[] languageE = new string[] { "Language: Arabic", "Language: English"};
 
        MenuEntryNew SoundMenuEntry;
        MenuEntryNew DifficulityMenuEntry;
        MenuEntryNew LanguageMenyEntry;

        /// <summary>
        /// Static fields keep their last value across instances, which matters when GameData holds
        /// an unrecognized value and the mapping below leaves an index unchanged.
        /// </summary>
        private static int currentSound = 2;
        private static int currentDiff = 0;
        private static int currentLang = 0;
        
        NanoSquad.SoundManager.SoundManager soundManager;
        public OptionsMenuScreen(NanoSquad.SoundManager.SoundManager soundManager)
            : base("Menu\\settings_title", soundManager)
        {
            this.soundManager = soundManager;
            MenuEntryNew backMenuEntry;
            // These initial names and labels are overwritten by the Set* calls further down, once
            // the indices are known.
            SoundMenuEntry = new MenuEntryNew("Menu\\soundN", "Menu\\soundN", "Sound: Normal");
            DifficulityMenuEntry = new MenuEntryNew("Menu\\easy", "Menu\\easy", "Difficulity: Easy");
            LanguageMenyEntry = new MenuEntryNew("Menu\\languageArabic", "Menu\\languageArabic2", "Language: Arabic");

            // Maps Difficulity2 back to an index: 24→0, 20→1, 16→2, 8→3. Any other value keeps
            // currentDiff's previous static value, and the block below then rewrites GameData to
            // match it.
            if (GameData.Difficulity2 == 24) { currentDiff = 0; }
            if (GameData.Difficulity2 == 20) { currentDiff = 1; }
            if (GameData.Difficulity2 == 16) { currentDiff = 2; }
            if (GameData.Difficulity2 == 8) { currentDiff = 3; }
            // Writes both difficulty fields for the index. Easy and Normal both set Difficulity to
            // 1 and differ only in Difficulity2 (24 vs 20).
            if (currentDiff == 0)
            {
                GameData.Difficulity2 = 24;
                GameData.Difficulity = 1;
            }
            else if (currentDiff == 1)
            {
                GameData.Difficulity2 = 20;
                GameData.Difficulity = 1;
            }
            else if (currentDiff == 2)
            {
                GameData.Difficulity2 = 16;
                GameData.Difficulity = 2;
            }
            else if (currentDiff == 3)
            {
                GameData.Difficulity2 = 8;
                GameData.Difficulity = 4;
            }

            // A Volume outside 0 to 3 leaves currentSound unchanged; SetMenuEntryText then stores
            // that index back into GameData.Volume.
            if (GameData.Volume == 0) { currentSound = 0; }
            if (GameData.Volume == 1) { currentSound = 1; }
            if (GameData.Volume == 2) { currentSound = 2; }
            if (GameData.Volume == 3) { currentSound = 3; }

            // Any language code other than "ar" is treated as English.
            if (GameData.language == "ar") { currentLang = 0; }else { currentLang = 1; }

            // These calls set the entry visuals and also push the music volume to the sound player
            // and the language to GameData, so opening the screen reapplies all three settings.
            SetDifficulityMenuEntrytext();
            SetMenuEntryText();
            SetLanguage();


            // Create our menu entries.
            backMenuEntry = new MenuEntryNew("Menu\\back", "Menu\\back2", "Back");

            // Hook up menu event handlers.
            SoundMenuEntry.Selected += SoundMenuEntrySelected;
            DifficulityMenuEntry.Selected += DifficulityMenuEntrySelected;
            LanguageMenyEntry.Selected += LanguageMenuEntrySelected;
            // The back entry reuses the OnCancel handler rather than a dedicated one.
            backMenuEntry.Selected += OnCancel;

            // Add entries to the menu.
            MenuEntries.Add(SoundMenuEntry);
            MenuEntries.Add(DifficulityMenuEntry);
            // The language entry is shown only when not building for Xbox, but SetLanguage has
            // already run regardless.
            if (!GameData.forXbox)
            {
                MenuEntries.Add(LanguageMenyEntry);
            }

            MenuEntries.Add(backMenuEntry);
        }
        /// <summary>
        /// Re-syncs the static indices and entries after a load, keying difficulty on Difficulity
        /// instead of Difficulity2. Values other than 0, 1, 2 or 4 leave currentDiff as it was.
        /// </summary>
        public void SetLoadAttributes()
        {
            // A save stores Easy as Difficulity 0 (SaveGameScreen), so 0 is Easy and 1 is Normal.
            if(GameData.Difficulity == 0)
            {
                currentDiff = 0;
            }
            if (GameData.Difficulity == 1)
            {
                currentDiff = 1;
            }
            if (GameData.Difficulity == 2)
            {
                currentDiff = 2;
            }
            if (GameData.Difficulity == 4)
            {
                currentDiff = 3;
            }
            // Example: a loaded Difficulity of 2 gives currentDiff 2, so Difficulity2 becomes 16
            // and Difficulity stays 2; a loaded 0 becomes Difficulity 1 with Difficulity2 24.
            if (currentDiff == 0)
            {
                GameData.Difficulity2 = 24;
                GameData.Difficulity = 1;
            }
            else if (currentDiff == 1)
            {
                GameData.Difficulity2 = 20;
                GameData.Difficulity = 1;
            }
            else if (currentDiff == 2)
            {
                GameData.Difficulity2 = 16;
                GameData.Difficulity = 2;
            }
            else if (currentDiff == 3)
            {
                GameData.Difficulity2 = 8;
                GameData.Difficulity = 4;
            }

            if (GameData.Volume == 0) { currentSound = 0; }
            if (GameData.Volume == 1) { currentSound = 1; }
            if (GameData.Volume == 2) { currentSound = 2; }
            if (GameData.Volume == 3) { currentSound = 3; }

            if (GameData.language == "ar") { currentLang = 0; } else { currentLang = 1; }

            SetDifficulityMenuEntrytext();
            SetMenuEntryText();
            SetLanguage();
        
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The sound manager is pumped every frame while this screen is active, before the base
            // menu update.
            soundManager.Update();
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            
        }
        

        /// <summary>
        /// Fills in the latest values for the options screen menu text.
        /// </summary>
        private void SetMenuEntryText()
        {
            // BoxRoll takes the base texture name with "2" appended; for index 2 that gives
            // "Menu\\soundN2", while BoxReal stays "Menu\\soundN".
            SoundMenuEntry.BoxRoll = Sounds[currentSound] + "2";
            SoundMenuEntry.BoxReal = Sounds[currentSound];
            SoundMenuEntry.Text = SoundsText[currentSound];
            // Music volume is 0, 0.25, 0.5 or 1.0 for indices 0 to 3, and the index is stored in
            // GameData.Volume.
            if (currentSound == 0)
            {
                soundManager.soundPlayer.setMusicVolume(0.0f);
                GameData.Volume = 0;
            }
            if (currentSound == 1)
            {
                soundManager.soundPlayer.setMusicVolume(0.25f);
                GameData.Volume = 1;
            }
            if (currentSound == 2)
            {
                soundManager.soundPlayer.setMusicVolume(0.50f);
                GameData.Volume = 2;
            }
            if (currentSound == 3)
            {
                soundManager.soundPlayer.setMusicVolume(1.0f);
                GameData.Volume = 3;
            }
        }
        void LanguageMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // With two languages this toggles 0→1→0.
            currentLang = (currentLang + 1) % language.Length;
            SetLanguage();
        }
        private void SetLanguage()
        {
            LanguageMenyEntry.BoxRoll = language[currentLang] + "2";
            LanguageMenyEntry.BoxReal = language[currentLang];
            LanguageMenyEntry.Text =languageE[currentLang];
            // The language is applied every time the entry is refreshed, including from the
            // constructor and SetLoadAttributes.
            if (currentLang == 0)
            {
                GameData.ChangeLanguageToArabic();
            }
            else
            {
                GameData.ChangeLanguageToEnglish();
            }
        }

        void SoundMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Cycles Mute→Low→Normal→High and wraps, e.g. 3 becomes (3+1)%4 = 0, which mutes the
            // music.
            currentSound = (currentSound + 1) % Sounds.Length;
            SetMenuEntryText();
        }
        void DifficulityMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Wraps Insane back to Easy. GameData is written before the entry visuals are
            // refreshed.
            currentDiff = (currentDiff + 1) % difficulity.Length;
            if (currentDiff == 0)
            {
                GameData.Difficulity2 = 24;
                GameData.Difficulity = 1;
            }
            else if (currentDiff == 1)
            {
                GameData.Difficulity2 = 20;
                GameData.Difficulity = 1;
            }
            else if (currentDiff == 2)
            {
                GameData.Difficulity2 = 16;
                GameData.Difficulity = 2;
            }
            else if (currentDiff == 3)
            {
                GameData.Difficulity2 = 8;
                GameData.Difficulity = 4;
            }
            SetDifficulityMenuEntrytext();
        }

        private void SetDifficulityMenuEntrytext()
        {
            DifficulityMenuEntry.BoxRoll = difficulity[currentDiff] + "2";
            DifficulityMenuEntry.BoxReal = difficulity[currentDiff];
            DifficulityMenuEntry.Text = DifficulityText[currentDiff];
        }


    }
}
