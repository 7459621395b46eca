/*
 * Wraps an XACT audio engine with the sound bank and wave bank loaded from the three file paths
 * given. It exposes cue playback, per-category volume and stop, and a pass-through to the engine's
 * Update.
 */
using System;
using Microsoft.Xna.Framework.Audio;

namespace NanoSquad.SoundManager
{
    public class GenericSoundPlayer
    {
        public AudioEngine audioEngine;
        public SoundBank soundBank;
        public WaveBank waveBank;

        /// <summary>
        /// The engine is created first because both bank constructors take it; Update runs once at
        /// the end of construction.
        /// </summary>
        public GenericSoundPlayer(String settingFile, String soundBankFile, String waveBankFile)
        {
            audioEngine = new AudioEngine(settingFile);
            soundBank = new SoundBank(audioEngine, soundBankFile);
            // Wave bank loaded in memory: MonoGame's desktop build cannot play streaming wave banks.
            waveBank = new WaveBank(audioEngine, waveBankFile);
            Update();
        }

        public void Play(String cueName)
        {
            soundBank.PlayCue(cueName);
        }

        /// <summary>
        /// Clamps volume to the range 0 to 1 before applying it to the named category: 1.5 becomes
        /// 1 and -0.2 becomes 0.
        /// </summary>
        public void setVolume(String catName, float volume)
        {
            AudioCategory cat = audioEngine.GetCategory(catName);

            if (volume > 1.0f) cat.SetVolume(1.0f);
            else if (volume < 0.0f) cat.SetVolume(0.0f);
            else cat.SetVolume(volume);
        }

        public void stopCat(String catName)
        {
            // Stops every sound in the category at once instead of letting it play out.
            audioEngine.GetCategory(catName).Stop(AudioStopOptions.Immediate);
        }

        public void Update()
        {
            audioEngine.Update();
        }


    }
}
