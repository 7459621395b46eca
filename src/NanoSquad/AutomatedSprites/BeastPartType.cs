/*
 * Lists three part kinds, Head, Body and Tail, in that order, so Head has underlying value 0 and
 * Tail 2.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace NanoSquad.AutomatedSprites
{
    public enum BeastPartType
    {
        Head,
        Body,
        Tail
    }
}
