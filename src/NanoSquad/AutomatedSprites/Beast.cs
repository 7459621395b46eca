/*
 * Builds and drives a segmented boss made of a head, a chain of body parts and a tail. Each part
 * is a separate BeastPart sprite queued with the sprite manager, and the Beast's own Draw does
 * nothing. Each Update moves the head backward along its rotation and wraps it around the screen
 * edges. It then steers the head toward the nearest player aircraft and makes each following part
 * take the last recorded position and rotation of the part in front of it. Parts whose alive flag
 * is false are taken out of the chain, and the Beast queues itself for removal once one part
 * remains. GenerateEnemyUnits spawns bosses in pairs, and LevelUp scales each part's stats.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;
using NanoSquad.AI;

namespace NanoSquad.AutomatedSprites
{
    public class Beast : Enemy
    {
        Vector2 direction;
        /// <summary>
        /// Ordered chain: index 0 is the head, then the body segments, with the tail as the last
        /// entry. Update relies on this order, since each part copies the one before it.
        /// </summary>
        List<BeastPart> bodyPart;
        Texture2D head, body, tail;
        int count;

        #region constructor

        /// <summary>
        /// Creates length body parts between head and tail, all starting at (1280, 500) with scale
        /// 0.3, so length 30 gives 32 parts. Centers are in texture pixels: the head pivots at x
        /// 140, body and tail at x 20, each centered vertically.
        /// </summary>
        public Beast(Texture2D head, Texture2D body, Texture2D tail, int length, SpriteManager.SpriteManager spriteManager)
            : base(head)
        {
            this.head = head;
            this.body = body;
            this.tail = tail;
            rotationSpeed = 0.01f;
            this.tail = tail;

            direction = Vector2.Zero;
            targetRotation = 0f;

            // Capacity length + 2 makes room for the head and tail as well as the body segments.
            bodyPart = new List<BeastPart>(length + 2);
            BeastPart tempBP = new BeastPart(head);
            tempBP.position = new Vector2(1280, 500);
            tempBP.center = new Vector2(140, tempBP.texture.Height / 2);
            tempBP.scale = 0.3f;
            tempBP.type = BeastPartType.Head;
            bodyPart.Add(tempBP);

            // Keeps the head so it can be queued after the body and tail; the head is the last
            // part handed to the sprite manager.
            BeastPart tempHead = tempBP;
            for (int i = 0; i < length; i++)
            {
                tempBP = new BeastPart(body);
                tempBP.position = new Vector2(1280, 500);
                tempBP.center = new Vector2(20, tempBP.texture.Height / 2);
                tempBP.scale = 0.3f;
                bodyPart.Add(tempBP);

                spriteManager.ToBeAddedSprites.Add(tempBP);
            }
            tempBP = new BeastPart(tail);
            tempBP.position = new Vector2(1280, 500);
            tempBP.center = new Vector2(20, tempBP.texture.Height / 2);
            tempBP.scale = 0.3f;
            bodyPart.Add(tempBP);
            spriteManager.ToBeAddedSprites.Add(tempBP);


            spriteManager.ToBeAddedSprites.Add(tempHead);
        }

        #endregion

        #region high level functions

        /// <summary>
        /// Re-asserts the head's texture, center and type, moves and steers the head, then drags
        /// the rest of the chain behind it. The Beast's own position is copied from the head before
        /// this frame's movement, so it lags the head by one update.
        /// </summary>
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            position = bodyPart[0].position;
            bodyPart[0].texture = head;
            bodyPart[0].center = new Vector2(140, head.Height / 2);
            bodyPart[0].type = BeastPartType.Head;

            if (bodyPart.Count > 0)
            {
                // Moves 4 pixels per update opposite to the head's facing: with rotation 0 the
                // offset is (-4, 0), so the head travels left.
                bodyPart[0].position += new Vector2((float)Math.Cos(bodyPart[0].rotation), (float)Math.Sin(bodyPart[0].rotation)) * -4f;

                #region wrapAround
                // 30 to let the beast head leave the screen for a while before wrapping.
                if (bodyPart[0].position.X < -30) bodyPart[0].position.X = SystemSetting.WIDTH_RES;
                else if (bodyPart[0].position.X > SystemSetting.WIDTH_RES + 30) bodyPart[0].position.X = 0;

                // Same wrap on Y: at Y = -31 the head jumps to HEIGHT_RES, and past HEIGHT_RES +
                // 30 it jumps to 0.
                if (bodyPart[0].position.Y < -30) bodyPart[0].position.Y = SystemSetting.HEIGHT_RES;
                else if (bodyPart[0].position.Y > SystemSetting.HEIGHT_RES + 30) bodyPart[0].position.Y = 0;
                #endregion
                // Measured from the head part's own position, as it stands after this frame's
                // move. When no aircraft is found the target rotation is left as it was.
                var TargetSprite = bodyPart[0].GetTheNearestAircraft(spriteManager.PlayerSprites);
                if (TargetSprite != null)
                {
                    direction = TargetSprite.position - bodyPart[0].position;
                    direction.Normalize();
                    // Atan only covers half the circle; adding π when X >= 0 flips it to match the
                    // backward movement. At X = 0, Y/X is ±infinity (Atan ±π/2); NaN if Y is 0 too.
                    targetRotation = (float)Math.Atan(direction.Y / direction.X);
                    // Example: a target straight to the right gives direction (1, 0) and Atan 0,
                    // plus π gives π; the backward move of -4 along π then carries the head right,
                    // toward the target.
                    if (direction.X >= 0)
                        targetRotation += (float)Math.PI;
                    bodyPart[0].SetTargetRotation(targetRotation);
                }
            }

            // Each part takes the last entry of its predecessor's positions and rotations lists,
            // so it trails the part ahead of it; index 0, the head, is skipped.
            for (int i = bodyPart.Count - 1; i >= 0; i--)
                if (i != 0)
                {
                    bodyPart[i].position = bodyPart[i - 1].positions[bodyPart[i - 1].positions.Count - 1];
                    bodyPart[i].rotation = bodyPart[i - 1].rotations[bodyPart[i - 1].rotations.Count - 1];
                }

            // The loop stops before the last index, so the final entry is never removed by this
            // step.
            for (int i = 0; i < bodyPart.Count - 1; i++)
                if (bodyPart[i].alive == false)
                    bodyPart.RemoveAt(i);
            // Only the Beast itself is queued here; its remaining part is a separate sprite and is
            // not removed by this line.
            if (bodyPart.Count == 1) spriteManager.ToBeRemovedSprites.Add(this);

            count++;
            base.Update(gameTime, spriteManager, soundManager);

        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {  }

        #endregion

        #region Generating Enemy Units

        /// <summary>
        /// Type 1 spawns two levelled beasts at (1300, 200) and (1300, 520). Type 2 spawns two at
        /// (800, 0) and (800, 720) without calling LevelUp. Any other type spawns nothing. Each
        /// beast has 30 body segments. Declared with new, so it hides Enemy.GenerateEnemyUnits and
        /// is only reached through Beast.
        /// </summary>
        public static new void GenerateEnemyUnits(SpriteManager.SpriteManager spriteManager, int type, int level)
        {
            if (type == 1)
            {
                //Adding Beast 1
                Beast boss = new Beast(spriteManager.spriteTexture.T_bossHead, spriteManager.spriteTexture.T_bossBody,
                    spriteManager.spriteTexture.T_bossTail, 30, spriteManager);
                // Moves only the head; the other parts start at (1280, 500) and then take
                // positions from the part ahead.
                boss.bodyPart[0].position = new Vector2(1300, 200);
                boss.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(boss);

                //Adding Beast 2
                boss = new Beast(spriteManager.spriteTexture.T_bossHead, spriteManager.spriteTexture.T_bossBody,
                    spriteManager.spriteTexture.T_bossTail, 30, spriteManager);
                boss.bodyPart[0].position = new Vector2(1300, 520);
                boss.LevelUp(level);
                spriteManager.ToBeAddedSprites.Add(boss);
            }

            if (type == 2)
            {
                //Adding Beast 1
                Beast boss = new Beast(spriteManager.spriteTexture.T_bossHead, spriteManager.spriteTexture.T_bossBody,
                    spriteManager.spriteTexture.T_bossTail, 30, spriteManager);
                boss.bodyPart[0].position = new Vector2(800, 0);

                spriteManager.ToBeAddedSprites.Add(boss);

                //Adding Beast 2
                boss = new Beast(spriteManager.spriteTexture.T_bossHead, spriteManager.spriteTexture.T_bossBody,
                    spriteManager.spriteTexture.T_bossTail, 30, spriteManager);
                boss.bodyPart[0].position = new Vector2(800, 720);

                spriteManager.ToBeAddedSprites.Add(boss);
            }
        }
        #endregion

        #region LevelUp

        /// <summary>
        /// Multiplies each part's current HealthPoints and Attack by level and sets MaxHealthPoints
        /// to the new health; a part with 100 HP at level 3 gets 300 for both. Enemy.LevelUp is not
        /// called, so the Beast's own stats stay as they are.
        /// </summary>
        public override void LevelUp(int level)
        {
            foreach (BeastPart bp in bodyPart)
            {
                bp.HealthPoints = bp.MaxHealthPoints = bp.HealthPoints *level;
                bp.Attack *= level;
                bp.Level = level;
            }
        }
        #endregion
    }
}
