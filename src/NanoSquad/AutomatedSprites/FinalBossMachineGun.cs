/*
 * An enemy turret that fires a cannon ball every tenth update, turns toward the nearest player
 * aircraft, and moves by its velocity before the Enemy base update runs. Its collision shape is
 * two triangles given relative to the sprite.
 */
using System;

using NanoSquad.ControlledSprites;
using NanoSquad.SpriteManager;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;




namespace NanoSquad.AutomatedSprites
{
    public class FinalBossMachineGun:Enemy
    {
        public FinalBossMachineGun(Texture2D texture):base(texture)
        {
            center.X = texture.Width / 2;
            rotationSpeed = 0.02f;
            rotation = (float)Math.PI;
            scale = 0.2f;
            alive = true;
            MaxHealthPoints = HealthPoints = 100000;
            Attack = 700;
            // counter starts at 1 and rises after each update. The first shot therefore comes on
            // the tenth update, and one follows every ten updates after that.
            counter = 1;
            this.Score = 10000;

            // Each relative triangle is paired with a zeroed array of the same length in
            // listOfTriangles, added in the same order, so index i in one list matches index i in
            // the other.
            Vector2[] rel1 = { new Vector2(144, 0), new Vector2(144, 70), new Vector2(-144, 70) };
            Vector2[] rel2 = { new Vector2(-144, 0), new Vector2(-144, 70), new Vector2(144, -70) };
            Vector2[] rot1 = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            Vector2[] rot2 = { Vector2.Zero, Vector2.Zero, Vector2.Zero };

            listOfRelativeTriangles.Add(rel1);
            listOfTriangles.Add(rot1);
            listOfRelativeTriangles.Add(rel2);
            listOfTriangles.Add(rot2);

        }

        public override Sprite Clone()
        {
            return new FinalBossMachineGun(texture);
        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, NanoSquad.SoundManager.SoundManager soundManager)
        {
            if (counter % 10 == 0)
            {
                FireCannonBall(spriteManager, soundManager, true, 10f);
            }
            // When no aircraft is returned, targeting is skipped and the turret only moves.
            PlayerAircraft a = GetTheNearestAircraft(spriteManager.PlayerSprites);
            if (a != null)
            {
                float distance = Vector2.Distance(position, a.position);
                AutoTargetSprite(a, distance);
            }
            position = position + velocity;
            base.Update(gameTime, spriteManager, soundManager);
            counter++;
        }


    }
}
