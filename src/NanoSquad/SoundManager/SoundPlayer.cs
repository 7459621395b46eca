/*
 * Sound player bound to the game's bundled audio files, adding music-volume helpers on top of the
 * category controls from GenericSoundPlayer.
 */
using System;

using Microsoft.Xna.Framework.Audio;

namespace NanoSquad.SoundManager
{
    public class SoundPlayer : GenericSoundPlayer
    {
        /// <summary>
        /// Loads the default files through the three-argument constructor, then sets Voice and
        /// Story to full volume and Music to half.
        /// </summary>
        public SoundPlayer()
            : this(@"Content\Audio\NanoSquadSounds.xgs", @"Content\Audio\SoundBank.xsb", @"Content\Audio\WaveBank.xwb")
        {
            setVolume("Voice", 1f);
            setVolume("Music", 0.5f);
            setVolume("Story", 1f);
        }

        public SoundPlayer(String settingFile, String soundBank, String waveBank)
            : base(settingFile, soundBank, waveBank) { }

        public void setMusicVolume(float volume)
        {
            setVolume("Music", volume);
        }

        public void muteMusic()
        {
            // Muting sets Music to 0 and unmuting sets it to 1, so the 0.5 music level from the
            // default constructor is not restored.
            setMusicVolume(0);
        }

        public void unmuteMusic()
        {
            setMusicVolume(1.0f);
        }

        /// <summary>
        /// Pausing only lowers the Music category; other categories are not touched.
        /// </summary>
        public void Pause()
        {
            this.muteMusic();
        }

        public new void Update()
        {
            base.Update();
        }
    }
}
