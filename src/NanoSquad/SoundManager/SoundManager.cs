/*
 * Gives the game one object for sound. Each method forwards to a single SoundPlayer created with
 * the manager: the named helpers play fixed cue names, and PlaySound takes any name. Music mute,
 * pause and the per-frame Update pass straight through as well, so all sound state lives in the
 * SoundPlayer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NanoSquad.SoundManager
{
    /// <summary>
    /// This class implements the sound manger
    /// </summary>
    public class SoundManager
    {

        /// <summary>
        /// The player is a public field, so callers can also reach it without going through these
        /// helpers.
        /// </summary>
        public SoundPlayer soundPlayer;
        public SoundManager()
        {
            soundPlayer = new SoundPlayer();
        }
        public void PlaySound(string name)
        {
            soundPlayer.Play(name);

        }
        public void SoundEffect_USR_SG_LASER()
        {
            soundPlayer.Play("usr_sg_laser");


        }
        public void SoundEffect_USPG_BOMB()
        {
            soundPlayer.Play("uspg_bomb");

        }
        public void MenuSound_CHIMES()
        {
            soundPlayer.Play("chimes");

        }
        public void Menu_SELECTED()
        {
            soundPlayer.Play("MenuSelected");

        }
        public void Menu_CHANGE_SELECTION()
        {
            soundPlayer.Play("changeSelection");

        }
        public void Menu_BACK()
        {
            soundPlayer.Play("MenuBack");

        }
        public void muteMusic()
        {
            soundPlayer.muteMusic();
        }
        public void unmuteMusic()
        {
            soundPlayer.unmuteMusic();
        }
        public void Pause()
        {
            soundPlayer.Pause();
        }

        /// <summary>
        /// Forwards the frame update to the player, which needs it to keep any playback state
        /// current.
        /// </summary>
        public void Update()
        {
            soundPlayer.Update();
        }
    }

}
