/*
 * Empty AI type with only a parameterless constructor and no state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.SpriteManager;

namespace NanoSquad.AI
{
    public class TwinBladesAI
    {
        public TwinBladesAI()
        {
        }
    }
}
