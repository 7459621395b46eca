/*
 * Loads sprite and HUD textures through the game's ContentManager, with one method per asset path
 * under the content root. The loader holds only the game passed to its constructor, so it must be
 * built after that game exists and used once content can load. ContentManager caches assets by
 * name, so repeated calls return the same Texture2D instead of reloading it. A missing asset makes
 * Load throw a ContentLoadException.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameStateManagement;
using NanoSquad.ControlledSprites;
namespace NanoSquad
{
    public class SpriteTextureLoader
    {
       
        /// <summary>
        /// Supplies the Content manager used by every loader method.
        /// </summary>
        GameStateManagementGame NanoSquadGame;
        
        public SpriteTextureLoader(GameStateManagementGame game)
        {
            this.NanoSquadGame = game;
        }




        /// <summary>
        /// Paths use escaped backslashes, so "Sprites\\cannon" names the asset Sprites\cannon
        /// relative to Content.RootDirectory.
        /// </summary>
        public Texture2D cannon()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\cannon");
        }
        public Texture2D cannonball()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\cannonball");
        }
        public Texture2D F35D()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\F35D");
        }
        public Texture2D MiG()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\MiG");
        }
        public Texture2D HUD()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD");
        }
        /// <summary>
        /// HUD assets are kept in the HUD-Sprites subfolder of Sprites.
        /// </summary>
        public Texture2D Setsuna()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\Setsuna");
        }
        public Texture2D Bars()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\Bars");
        }
        public Texture2D ExpBar1()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\ExpBar1");
        }
        public Texture2D HealthBar1()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\HealthBar1");
        }
        public Texture2D NanoBar1()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\NanoBar1");
        }
        public Texture2D ExpBar2()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\ExpBar2");
        }
        public Texture2D HealthBar2()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\HealthBar2");
        }
        public Texture2D NanoBar2()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\NanoBar2");
        }
        public Texture2D PictureBase()
        {
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\PictureBase");
        }
        public Texture2D WeaponSelection()
        {
            // Returns the asset named WeaponSelected.
            return NanoSquadGame.Content.Load<Texture2D>("Sprites\\HUD-Sprites\\WeaponSelected");
        }
        

    }
}
