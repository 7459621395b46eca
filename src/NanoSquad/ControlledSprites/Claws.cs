/*
 * A Claws object serves as a special weapon that spawns six short-lived Claws shots around its
 * owner. Fire edge-checks the special-weapon input, spends the owner's nano points and adds the
 * six claws to the sprite manager's player shots. Each spawned claw then follows its owner in
 * Update, growing while its angle sweeps toward the owner's heading. It shrinks once that angle
 * crosses zero, and queues itself for removal when its scale reaches zero.
 */
using System;
using NanoSquad.SpriteManager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using GameStateManagement;
using NanoSquad.SoundManager;


namespace NanoSquad.ControlledSprites
{
    /// <summary>
    /// This class represent the claws of Omran's Archomian enhanced Prometheus
    /// </summary>
    public class Claws : Shots
    {
        public Claws(int attackPower, Texture2D loadedTexture)
            : base(attackPower, loadedTexture)
        {
            this.scale = 1;
            this.rotationSpeed = 0.05f;
            this.counter = 400;
            this.ShotVelocity = 3;
            this.AttackMultiplier = 4;
            // Damage is the passed attack times 4, cast to int, so an attack of 25 gives 100 and
            // an attack of 7 gives 28.
            this.AttackPower = (int)(attackPower * AttackMultiplier);
            this.NanoCost = 800;

            // center sits at the texture's left edge, halfway down, which lines up with the
            // collision triangle's base at x = 0.
            center = new Vector2(0, texture.Height / 2);

            ClawReachedZero = false;


            Vector2[] relTriangleArr, triangleArr;
            relTriangleArr = new Vector2[3];
            // The collision triangle is relative to the claw: its tip is 181 units out along x,
            // and its base is 36 units wide at x = 0.
            Vector2[] a = { new Vector2(181, 0), new Vector2(0, 18), new Vector2(0, -18) };
            relTriangleArr = a;
            this.Removeable = false;

            Vector2[] b = { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            triangleArr = b;

            listOfRelativeTriangles.Add(relTriangleArr);
            listOfTriangles.Add(triangleArr);
        }


        private NanoSquad.SpriteManager.SpriteManager sManager;
        private bool once;

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            if (once == false)
            {
                sManager = spriteManager;
                once = true;
            }

            base.Update(gameTime, spriteManager, soundManager);

            // These are set after base.Update, so for this frame the claw ends up at the owner's
            // position, turned by the owner's heading plus its own sweep angle.
            position = Owner.position;
            rotation = Owner.rotation + relativeRotation;

            // The growth step scales with the maximum size. For clawMaxSize 1.4 it is about 0.187
            // per update, so an unblocked claw passes 1.4 after eight updates (about 1.49) and
            // stops growing. Growth also stops as soon as ClawReachedZero is set, so claws with
            // short sweeps peak smaller.
            if (scale < clawMaxSize && ClawReachedZero == false){
                scale += 0.1f * (clawMaxSize/0.75f);
            }
            else if (scale > 0 && ClawReachedZero == true)
            {
                scale -= 0.1f * (clawMaxSize / 0.75f);
            }


            // Up claws start at a negative relative angle and add 0.2 per update; down claws start
            // positive and subtract it. Crossing zero sets ClawReachedZero. For example, the first
            // up claw starts at -π/4 (about -0.785), crosses zero on its fourth update and peaks
            // near 0.75. The third starts at -3π/4 and needs twelve updates.
            if (relativeRotation > -(float)Math.PI / 2 && UpClaw == false)
            {
                relativeRotation -= 0.2f;
                if (relativeRotation < 0)
                {
                    ClawReachedZero = true;
                }
            }
            else if (relativeRotation < (float)Math.PI / 2 && UpClaw == true)
            {
                relativeRotation += 0.2f;
                if (relativeRotation > 0)
                {
                    ClawReachedZero = true;
                }
            }



            // Check if the claw has shrunk away after reaching zero
            if (scale<=0 && ClawReachedZero == true)
            {
                // Remove this instance
                spriteManager.ToBeRemovedSprites.Add(this);
            }


        }

        private NanoSquad.SpriteManager.Sprite target;
        private int stallCounter;
        private float relativeRotation;
        private float clawMaxSize = 0.75f;
        private bool UpClaw;

        public override void EnemyFire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {

        }

        private bool ClawReachedZero;

        public override void Fire(SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {
            bool spawnClaws = NanoControls.SpecialWeapon(
             ((PlayerAircraft)Owner).playerIndex,
             ((PlayerAircraft)Owner).gamePadState, ((PlayerAircraft)Owner).previousGamePadState,
             ((PlayerAircraft)Owner).keyboardState, ((PlayerAircraft)Owner).previousKeyboardState);
            if (spawnClaws)
            {
                ((PlayerAircraft)Owner).isFiring = true;

                // The owner needs at least NanoCost (800) points. isFiring has already been set
                // above, even when this check fails.
                if (((PlayerAircraft)Owner).NanoPoints >= this.NanoCost)
                {
                    // Initialize Claws
                    // Spawn six claws
                    for (int i = 1; i <= 6; i++)
                    {
                        Claws tempClaws = new Claws(
                           ((PlayerAircraft)Owner).Attack,
                            spriteManager.spriteTexture.T_Claws);

                        // First three claws are spawned upwards, second three downwards
                        if (i <= 3){
                            // Claws 1 to 3 get the owner's rotation minus π/4, π/2 and 3π/4. Claws
                            // 4 to 6 get the same angles added and are flipped vertically, giving
                            // three claws on each side.
                            tempClaws.rotation = Owner.rotation - (float)(i * Math.PI / 4);
                            tempClaws.UpClaw = true;
                        }
                        else
                        {
                            tempClaws.rotation = Owner.rotation + (float)((i-3) * Math.PI / 4);
                            tempClaws.spriteEffect = SpriteEffects.FlipVertically;
                            tempClaws.UpClaw = false;
                        }


                        tempClaws.relativeRotation = tempClaws.rotation - Owner.rotation;

                        // Position the claws spawn points
                        tempClaws.position = Owner.position;
                        tempClaws.scale = 0;
                        tempClaws.Owner = this.Owner;




                        tempClaws.clawMaxSize = 1.4f;
                        // Score level 2 sets red and blue to 100 and the maximum size to 1.7.
                        // Level 4 or higher sets green and blue to 100 and the maximum size to 2.
                        // Levels below 2, and level 3, keep 1.4.
                        if ( ((PlayerAircraft)Owner).ScoreLevel == 2)
                        {
                            tempClaws.red = 100;
                            tempClaws.blue = 100;
                            tempClaws.clawMaxSize = 1.7f;
                        }
                        else if (((PlayerAircraft)Owner).ScoreLevel >= 4)
                        {
                            tempClaws.green = 100;
                            tempClaws.blue = 100;
                            tempClaws.clawMaxSize = 2f;
                        }


                        // Add claws to player shot lists for state tracking and collision
                        spriteManager.PlayerShots.Add(tempClaws);
                    }
                    ((PlayerAircraft)Owner).SetNP(((PlayerAircraft)Owner).NanoPoints - NanoCost);
                    ((PlayerAircraft)Owner).PlaySoundChat(soundManager, (int) PlayerAircraft.SoundEffects.OmranSmart);
                }
            }
        }
    }
}
