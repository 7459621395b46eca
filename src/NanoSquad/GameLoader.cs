/*
 * Keeps the game instance and creates a SpriteTextureLoader for it when constructed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using NanoSquad;

namespace NanoSquad
{
    class GameLoader
    {
        GameStateManagement.GameStateManagementGame NanoSquadGame;
        SpriteTextureLoader spriteTexture;

        public GameLoader(GameStateManagement.GameStateManagementGame NanoSquadGame)
        {
            this.NanoSquadGame = NanoSquadGame;
            // One texture loader is built per GameLoader, from the same game instance.
            spriteTexture = new SpriteTextureLoader(NanoSquadGame);
        }

        public void LoadContent()
        {

        }
    }
}
