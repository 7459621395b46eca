/*
 * Checks NanoControls' input mapping on hand-built keyboard and pad states with no game running:
 * the keyboard steers and rotates player one only.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using NanoSquad;
using Xunit;

namespace NanoSquad.Tests
{
    public class NanoControlsTests
    {
        [Fact]
        public void PlayerOneSteersAndRotatesWithTheKeysAndOthersOnlyWithTheirPad()
        {
            KeyboardState upRight = new KeyboardState(Keys.Up, Keys.Right);

            // Up and Right together give a diagonal of unit length, with Y positive for Up.
            Vector2 one = NanoControls.Movement(PlayerIndex.One, new GamePadState(), upRight);
            Assert.Equal(1f, one.Length(), 3);
            Assert.True(one.X > 0 && one.Y > 0);

            // Player two gets no movement from the same keys.
            Assert.Equal(Vector2.Zero, NanoControls.Movement(PlayerIndex.Two, new GamePadState(), upRight));

            KeyboardState rotateKey = new KeyboardState(NanoControls.RotateRightKey);
            Assert.True(NanoControls.IsRotating(PlayerIndex.One, new GamePadState(), rotateKey));
            Assert.False(NanoControls.IsRotating(PlayerIndex.Two, new GamePadState(), rotateKey));
        }
    }
}
