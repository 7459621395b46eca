/*
 * A segmented saber weapon held on the B button of a player aircraft. On a fresh B press, Fire
 * spawns six SaberParts, registers them and itself as player shots, and charges nano points. It
 * keeps charging every frame that B stays held. It removes all parts when B is released, when the
 * right shoulder or Y is held, or when nano points fall below five times the cost. Update lays the
 * parts out along the owner's facing, turns the outermost one into the laser head, and cuts the
 * saber back at the first part found not alive. Owner is cast to PlayerAircraft throughout.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using NanoSquad.SoundManager;
using NanoSquad.SpriteManager;
using NanoSquad.AutomatedSprites;
using NanoSquad;

#endregion

namespace NanoSquad.ControlledSprites
{
    public class TestSaber : Shots
    {
        private Saber storedSaber;

        /// <summary>
        /// The initial capacity of 7 drives the spawn loop in Fire, which adds Capacity - 1 parts,
        /// so six.
        /// </summary>
        private List<SaberParts> sabers;


        public TestSaber(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            scale = 1f;
            rotationSpeed = 0.05f;
            counter = 400;
            ShotVelocity = 3;
            AttackMultiplier = 3;
            AttackPower = (int)(attackPower * AttackMultiplier);
            NanoCost = 2;
            center = new Vector2(0, texture.Height / 2); 
            sabers = new List<SaberParts>(7);
        }
        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {


            // With no parts, the saber queues itself for removal, but the rest of Update still
            // runs this frame.
            if(sabers.Count == 0)
                spriteManager.ToBeRemovedSprites.Add(this);

            // Whenever parts exist, the last one is given the laser head texture, so after a cut
            // the new end shows the head.
            if (sabers.Count != 0 && !sabers[sabers.Count - 1].texture.Equals(spriteManager.spriteTexture.T_LaserHead))
                sabers[sabers.Count - 1].texture = spriteManager.spriteTexture.T_LaserHead;

            for (int i = 0; i < sabers.Count; i++)
            {
                // Part i sits i times 12 times its scale along the owner's facing, so with a part
                // scale of 1 the parts lie at 0, 12, 24, 36, 48 and 60 pixels from the owner.
                sabers[i].position = Owner.position + i * 12 * sabers[i].scale * new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation));
                sabers[i].rotation = Owner.rotation;

                // A part that is no longer alive is revived as the new head, and every part beyond
                // it is queued for removal and dropped from the list, which ends the loop at it.
                // For example, if part 3 of parts 0 to 5 dies, parts 4 and 5 go and the saber
                // keeps four parts.
                if (!sabers[i].alive)
                {
                    sabers[i].alive = true;
                    sabers[i].texture = spriteManager.spriteTexture.T_LaserHead;

                    for (int j = i + 1; j < sabers.Count; j++)
                        spriteManager.ToBeRemovedSprites.Add(sabers[j]);

                    sabers.RemoveRange(i + 1, sabers.Count - i - 1);
                }
            }

            if (!Owner.alive)  
                spriteManager.ToBeRemovedSprites.Add(this);

            base.Update(gameTime, spriteManager, soundManager);

            position = Owner.position;
            rotation = Owner.rotation;
        }

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            
        }

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            float offset = 0.5f * Owner.texture.Width * scale / ShotVelocity;
            // Holding the right shoulder or Y, or having fewer than NanoCost*5 = 10 nano points,
            // sends control to the else branch, which removes the whole saber.
            if (((PlayerAircraft)Owner).gamePadState.IsButtonUp(Buttons.RightShoulder) && ((PlayerAircraft)Owner).gamePadState.IsButtonUp(Buttons.Y) && ((PlayerAircraft)Owner).NanoPoints >= NanoCost*5)
            {
               
                    // A fresh press means B was up in the previous state and is down now.
                    if (Owner.gamePadState.IsButtonDown(Buttons.B) && Owner.previousGamePadState.IsButtonUp(Buttons.B))
                    {
                        ((PlayerAircraft)Owner).isFiring = true;
                        if (((PlayerAircraft)Owner).NanoPoints >= NanoCost)
                        {
                            // sabers[i] addresses the part just added only when the list starts
                            // empty; the release and cancel paths leave it empty by clearing it.
                            for (int i = 0; i < sabers.Capacity - 1; i++)
                            {
                                sabers.Add(new SaberParts(AttackPower, texture));
                                sabers[i].position = Owner.position + i * 12 * sabers[i].scale * new Vector2((float)Math.Cos(Owner.rotation), (float)Math.Sin(Owner.rotation));
                                sabers[i].Owner = Owner;
                                sabers[i].rotation = Owner.rotation;
                                spriteManager.PlayerShots.Add(sabers[i]);

                            }

                            spriteManager.PlayerShots.Add(this);
                            ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);

                        }
                    }
                    else
                    {
                        // While B stays held, NanoCost (2) is charged every frame and the owner
                        // counts as firing.
                        if (((PlayerAircraft)Owner).gamePadState.IsButtonDown(Buttons.B))
                        {
                            ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);
                            ((PlayerAircraft)Owner).isFiring = true;
                        }

                        else if (((PlayerAircraft)Owner).gamePadState.IsButtonUp(Buttons.B) && ((PlayerAircraft)Owner).previousGamePadState.IsButtonDown(Buttons.B))
                        {
                            for (int i = 0; i < sabers.Count; i++)
                                spriteManager.ToBeRemovedSprites.Add(sabers[i]);

                            sabers.Clear();
                        }
                    }
               
            }
            else
            {
                for (int i = 0; i < sabers.Count; i++)
                    spriteManager.ToBeRemovedSprites.Add(sabers[i]);
                sabers.Clear();
            }
        }


        public override Sprite Clone()
        {
            return null;
        }
    }
}
