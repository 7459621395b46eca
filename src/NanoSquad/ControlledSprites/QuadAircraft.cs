/*
 * Fuses four player aircraft into one combined craft that adds up their attack and health, moves
 * at the fastest member's speed, and is steered by the summed input of all four controllers. The
 * constructor sorts the members into fixed slots by type and snaps them onto their averaged
 * position. Each Update then updates the members, copies shared state between them and the
 * combined craft, and pulses a laser that follows it. After 600 updates it splits the group back
 * into its members. Health is held as the sum of member health, and SetHP spreads any change back
 * across the members, while score, experience and HUD calls are forwarded to all four.
 */
namespace NanoSquad.ControlledSprites
{
    using System;
    using NanoSquad;
    using NanoSquad.AutomatedSprites;
    using NanoSquad.SoundManager;
    using NanoSquad.SpriteManager;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using NanoSquad.Stages;

    public class QuadAircraft : PlayerAircraft
    {
        /// <summary>
        /// Slots are filled by type in AssignAircraft, not by constructor argument order: Attacker
        /// goes in a, Defender in b, Hunter in c and Speed in d. Update relies on this, taking the
        /// shield from b and the position, opacity and gamepad state from d.
        /// </summary>
        public PlayerAircraft a, b, c, d;
        /// <summary>
        /// The super weapon and the laser are both created on the first Update through
        /// LoadShotsOnce, so they are null until that call.
        /// </summary>
        public QuadSuperWeapon superWeapon;
        public Laser laser;
        /// <summary>
        /// Direction of the laser opacity pulse; it starts false, so the first step lowers the
        /// opacity.
        /// </summary>
        bool laserGlowIncrease;

        public QuadAircraft(Texture2D texture, PlayerAircraft a, PlayerAircraft b, PlayerAircraft c, PlayerAircraft d)
            : base(texture)
        {
            // The sums and the maximum read the arguments directly, so they do not depend on which
            // slot each argument lands in.
            this.Attack = a.Attack + b.Attack + c.Attack + d.Attack;
            this.Speed = Math.Max(Math.Max(a.Speed, b.Speed), Math.Max(c.Speed, d.Speed));
            counter = 0;
            AssignAircraft(a);
            AssignAircraft(b);
            AssignAircraft(c);
            AssignAircraft(d);
            // Runs after the slots are filled because it reads a to d and this.Attack; it gives
            // the members' shots the combined attack value.
            TransferWeaponsToQuad();
            MaxHealthPoints = a.MaxHealthPoints + b.MaxHealthPoints + c.MaxHealthPoints + d.MaxHealthPoints;
            HealthPoints = a.HealthPoints + b.HealthPoints + c.HealthPoints + d.HealthPoints;
            rotateable = true;
            scale = 1.0f;
            // Averages the four positions: members at (0,0), (100,0), (0,100) and (100,100) give
            // (50,50). Every member is then moved onto that point, and merged is set on each.
            position = (a.position + b.position + c.position + d.position) / 4;
            a.position = b.position = c.position = d.position = position;
            a.merged = b.merged = c.merged = d.merged = true;
            Vector2[] relativeTriangle, triangle;
            // A single collision triangle pointing along local X, 120 units long and 50 wide at
            // the back.
            relativeTriangle = new Vector2[3] { new Vector2(60, 0), new Vector2(-60, 25), new Vector2(-60, -25) };
            triangle = new Vector2[3] { Vector2.Zero, Vector2.Zero, Vector2.Zero };
            this.listOfRelativeTriangles.Add(relativeTriangle);
            this.listOfTriangles.Add(triangle);
        }

        private void AssignAircraft(PlayerAircraft aircraft)
        {
            // An aircraft of none of the four types leaves its slot unchanged.
            if (aircraft is Attacker)
                this.a = aircraft;
            else if (aircraft is Defender)
                this.b = aircraft;
            else if (aircraft is Hunter)
                this.c = aircraft;
            else if (aircraft is Speed)
                this.d = aircraft;
        }

        public override void Update(GameTime gameTime, SpriteManager spriteManager, SoundManager soundManager)
        {
            // Builds the super weapon and the laser on the first call; this must happen before the
            // laser section further down reads laser.
            if (!shotsLoaded)
                LoadShotsOnce(spriteManager);

            //Movement Node
            a.Update(gameTime, spriteManager, soundManager);
            b.Update(gameTime, spriteManager, soundManager);
            c.Update(gameTime, spriteManager, soundManager);
            d.Update(gameTime, spriteManager, soundManager);
            // Member updates run first. The combined craft then overrides their rotation and takes
            // position, opacity and gamepad state from the Speed member in d, before its own
            // movement and Rotate run.
            a.rotation = b.rotation = c.rotation = d.rotation = this.rotation;
            this.position = d.position;
            this.opacity = d.opacity;
            this.gamePadState = d.gamePadState;

            // Input is read for all four player indices, and each gamepad is paired with the
            // keyboard state for that index.
            Vector2 movementA = NanoControls.Movement(PlayerIndex.One, GamePad.GetState(PlayerIndex.One), Keyboard.GetState(PlayerIndex.One));
            Vector2 movementB = NanoControls.Movement(PlayerIndex.Two, GamePad.GetState(PlayerIndex.Two), Keyboard.GetState(PlayerIndex.Two));
            Vector2 movementC = NanoControls.Movement(PlayerIndex.Three, GamePad.GetState(PlayerIndex.Three), Keyboard.GetState(PlayerIndex.Three));
            Vector2 movementD = NanoControls.Movement(PlayerIndex.Four, GamePad.GetState(PlayerIndex.Four), Keyboard.GetState(PlayerIndex.Four));

            Vector2 totalMovement = movementA + movementB + movementC + movementD;

            // Each axis of the summed input is clamped to [-1, 1]. Two players pushing fully right
            // give X = 2, which becomes 1, so extra players add no speed beyond one full push.
            if (totalMovement.X > 1) totalMovement.X = 1;
            if (totalMovement.X < -1) totalMovement.X = -1;
            if (totalMovement.Y > 1) totalMovement.Y = 1;
            if (totalMovement.Y < -1) totalMovement.Y = -1;

            // Y is negated so that positive stick Y moves the craft up on screen; with Speed 1000,
            // a full push moves 10 units per update.
            this.position += new Vector2(totalMovement.X, -1f * totalMovement.Y) * this.Speed / 100;

            // The shield state comes from the Defender slot.
            this.isShield = b.isShield;


            if (this.rotateable == true)
                this.Rotate();

            // Members are pulled onto the moved position so their own state matches the combined
            // craft.
            a.position = b.position = c.position = d.position = this.position;

            #region UnmergingOrSplit
            // counter rises by one at the end of every Update, so the split happens on the first
            // update after 600 have completed.
            if (counter >= 600)
            {
                // Members come back alive with zero nano points, unmerged and unrotated. The
                // combined craft marks itself dead, which makes the laser section below queue the
                // laser for removal in this same call.
                a.alive = b.alive = c.alive = d.alive = true;
                a.SetNP(0); b.SetNP(0); c.SetNP(0); d.SetNP(0);
                a.merged = b.merged = c.merged = d.merged= false;
                a.rotation = b.rotation = c.rotation = d.rotation = 0;
                this.alive = false;

                this.TransferWeaponsBack();
                // Members are taken off the dead list, only active ones are queued to re-enter the
                // sprite manager, and their mergedWith lists are emptied.
                spriteManager.DeadPlayerAircraft.Remove(a);
                spriteManager.DeadPlayerAircraft.Remove(b);
                spriteManager.DeadPlayerAircraft.Remove(c);
                spriteManager.DeadPlayerAircraft.Remove(d);
                if (a.isActive)
                    spriteManager.ToBeAddedSprites.Add(a);
                if (b.isActive)
                    spriteManager.ToBeAddedSprites.Add(b);
                if (c.isActive)
                    spriteManager.ToBeAddedSprites.Add(c);
                if (d.isActive)
                    spriteManager.ToBeAddedSprites.Add(d);
                a.mergedWith.Clear();
                b.mergedWith.Clear();
                c.mergedWith.Clear();
                d.mergedWith.Clear();
                // The combined craft and its super weapon are queued for removal rather than
                // removed at once.
                spriteManager.ToBeRemovedSprites.Add(this);
                spriteManager.ToBeRemovedSprites.Add(superWeapon);
            }
            #endregion

            #region QuadHealth
            // Combined health is rebuilt from the members on every update, so damage applied
            // directly to a member shows up here.
            MaxHealthPoints = a.MaxHealthPoints + b.MaxHealthPoints + c.MaxHealthPoints + d.MaxHealthPoints;
            HealthPoints = a.HealthPoints + b.HealthPoints + c.HealthPoints + d.HealthPoints;

            // Every 120 updates, including the first one when counter is 0, this heals 10% of the
            // combined max. With a max of 48000 that is SetHP(HealthPoints + 4800), capped at max
            // inside SetHP.
            if (counter % 120 == 0)
                this.SetHP(this.HealthPoints + (int)(this.MaxHealthPoints * 0.1f));
            #endregion

            #region Laser
            // Each update the laser takes the craft's position and rotation, without the 25-unit
            // offset used when it was created.
            this.laser.position = this.position;
            this.laser.rotation = this.rotation;
            if (!alive)
            {
                spriteManager.ToBeRemovedSprites.Add(laser);
            }
            // Opacity moves in steps of 10 between 200 and 250, reversing direction when a bound
            // is reached.
            if (laserGlowIncrease == true)
            {
                laser.opacity += 10;
                if (laser.opacity >= 250)
                    laserGlowIncrease = false;
            }
            else if (laserGlowIncrease == false)
            {
                laser.opacity -= 10;
                if (laser.opacity <= 200)
                    laserGlowIncrease = true;
            }
            #endregion

            // Incremented before the base update, so the base call sees the new value.
            counter++;
            base.Update(gameTime, spriteManager, soundManager);
        }

        //Intializes The Special Charge Attack
        public override void LoadShotsOnce(SpriteManager spriteManager)
        {
            // The super weapon gets the combined attack and the laser gets one tenth of it; 2000
            // attack gives the laser 200.
            superWeapon = new QuadSuperWeapon(this.Attack, spriteManager.spriteTexture.T_QuadSuperWeapon);
            superWeapon.Owner = this;
            spriteManager.ToBeAddedSprites.Add(superWeapon);

            laser = new Laser(Attack / 10, spriteManager.spriteTexture.T_laser);
            laser.alive = true;
            // Two triangles replace the laser's default collision shape, one pointing to x = 90
            // and one pointing back to x = -10. Together they cover a strip 100 long and 12 wide.
            Vector2[] laserTip = new Vector2[3] { new Vector2(90, 0), new Vector2(-10, -6), new Vector2(-10, 6) };
            Vector2[] laserBack = new Vector2[3] { new Vector2(-10, 0), new Vector2(90, -6), new Vector2(90, 6) };
            laser.listOfRelativeTriangles.Clear();
            laser.listOfRelativeTriangles.Add(laserTip);
            laser.listOfRelativeTriangles.Add(laserBack);
            // Initial placement is 25 units from the centre along the rotated axis; Update later
            // overwrites it with the craft's own position.
            laser.position = this.position + new Vector2(25 * (float)Math.Sin(-rotation), 25 * (float)Math.Cos(-rotation));
            laser.rotation = rotation;
            // The origin is at x = 10 on the texture's vertical middle, so the scaled sprite
            // extends forward from near its left edge.
            laser.scale = 20;
            laser.center = new Vector2(10, laser.texture.Height / 2);
            laser.velocity = Vector2.Zero;
            laser.Owner = this;
            // Update queues the laser for removal explicitly once the combined craft is no longer
            // alive.
            laser.Removeable = false;
            spriteManager.ToBeAddedSprites.Add(laser);
            base.LoadShotsOnce(spriteManager);
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);
        }
        public override void SetHP(int HP)
        {
            bool healthIncreased = false;
            int increase = 0;
            // The requested value is capped at max before the comparison, so healing past full
            // counts only up to the gap.
            if (HP > MaxHealthPoints)
                HP = MaxHealthPoints;
            if (HP > HealthPoints)
            {
                healthIncreased = true;
                increase = HP - HealthPoints;
            }
            HealthPoints = HP;

            // At or above max, every member is refilled to its own max; a value below zero is
            // raised to 0.
            if (HealthPoints >= MaxHealthPoints)
            {
                HealthPoints = MaxHealthPoints;
                this.a.HealthPoints = this.a.MaxHealthPoints;
                this.b.HealthPoints = this.b.MaxHealthPoints;
                this.c.HealthPoints = this.c.MaxHealthPoints;
                this.d.HealthPoints = this.d.MaxHealthPoints;
            }
            else if (HealthPoints <= 0)
                HealthPoints = 0;

            // Each member's share of the health the members hold now: members at 3000, 1000, 0 and
            // 0 give 0.75, 0.25, 0 and 0.
            float percentageA = (float)a.HealthPoints / (a.HealthPoints + b.HealthPoints + c.HealthPoints + d.HealthPoints);
            float percentageB = (float)b.HealthPoints / (a.HealthPoints + b.HealthPoints + c.HealthPoints + d.HealthPoints);
            float percentageC = (float)c.HealthPoints / (a.HealthPoints + b.HealthPoints + c.HealthPoints + d.HealthPoints);
            float percentageD = (float)d.HealthPoints / (a.HealthPoints + b.HealthPoints + c.HealthPoints + d.HealthPoints);

            // Healing below full is split by missing health. Members missing 1000 and 3000 with an
            // increase of 2000 get 500 and 1500. The int casts truncate each part, so the members
            // can end a few points short of the full increase.
            if (healthIncreased && HealthPoints != MaxHealthPoints)
            {
                percentageA = (float)(a.MaxHealthPoints - a.HealthPoints)
                    / ((a.MaxHealthPoints - a.HealthPoints) +
                    (b.MaxHealthPoints - b.HealthPoints) + (c.MaxHealthPoints - c.HealthPoints) + (d.MaxHealthPoints - d.HealthPoints));
                percentageB = (float)(b.MaxHealthPoints - b.HealthPoints)
                    / ((a.MaxHealthPoints - a.HealthPoints) + (b.MaxHealthPoints - b.HealthPoints)
                    + (c.MaxHealthPoints - c.HealthPoints) + (d.MaxHealthPoints - d.HealthPoints));
                percentageC = (float)(c.MaxHealthPoints - c.HealthPoints)
                    / ((a.MaxHealthPoints - a.HealthPoints) + (b.MaxHealthPoints - b.HealthPoints)
                    + (c.MaxHealthPoints - c.HealthPoints) + (d.MaxHealthPoints - d.HealthPoints));
                percentageD = (float)(d.MaxHealthPoints - d.HealthPoints)
                    / ((a.MaxHealthPoints - a.HealthPoints) + (b.MaxHealthPoints - b.HealthPoints)
                    + (c.MaxHealthPoints - c.HealthPoints) + (d.MaxHealthPoints - d.HealthPoints));

                a.HealthPoints += (int)(percentageA * increase);
                b.HealthPoints += (int)(percentageB * increase);
                c.HealthPoints += (int)(percentageC * increase);
                d.HealthPoints += (int)(percentageD * increase);
            }
            else if (!healthIncreased)
            {
                // Damage, or no change, rescales the members by their current shares: shares 0.75
                // and 0.25 with a new total of 2000 give 1500 and 500.
                a.HealthPoints = (int)(percentageA * HealthPoints);
                b.HealthPoints = (int)(percentageB * HealthPoints);
                c.HealthPoints = (int)(percentageC * HealthPoints);
                d.HealthPoints = (int)(percentageD * HealthPoints);
            }

            // Each HUD receives a whole-number percentage of that member's own max; 1500 of 12000
            // gives 12.
            this.a.hud.setTargetHP(a.HealthPoints * 100 / a.MaxHealthPoints);
            this.b.hud.setTargetHP(b.HealthPoints * 100 / b.MaxHealthPoints);
            this.c.hud.setTargetHP(c.HealthPoints * 100 / c.MaxHealthPoints);
            this.d.hud.setTargetHP(d.HealthPoints * 100 / d.MaxHealthPoints);
           }
        /// <summary>
        /// Forwarded to the members in slot order a to d, as are the score, experience and HUD
        /// calls below.
        /// </summary>
        public override void PlayerWeapons(SpriteManager spriteManager, SoundManager soundManager)
        {
                a.PlayerWeapons(spriteManager, soundManager);
                b.PlayerWeapons(spriteManager, soundManager);
                c.PlayerWeapons(spriteManager, soundManager);
                d.PlayerWeapons(spriteManager, soundManager);
        }

        public override void decreaseScore()
        {
                a.decreaseScore();
                b.decreaseScore();
                c.decreaseScore();
                d.decreaseScore();
        }
        /// <summary>
        /// Every member receives the full amount, not a quarter of it.
        /// </summary>
        public override void IncreaseEXP(int exp, SpriteManager spriteManager)
        {
                a.IncreaseEXP(exp, spriteManager);
                b.IncreaseEXP(exp, spriteManager);
                c.IncreaseEXP(exp, spriteManager);
                d.IncreaseEXP(exp, spriteManager);
        }
        public override void IncreaseScore(int score)
        {
                a.IncreaseScore(score);
                b.IncreaseScore(score);
                c.IncreaseScore(score);
                d.IncreaseScore(score);
        }
        public override void IncreaseScoreLevel()
        {
                a.IncreaseScoreLevel();
                b.IncreaseScoreLevel();
                c.IncreaseScoreLevel();
                d.IncreaseScoreLevel();
        }
        /// <summary>
        /// The loops stop at index Count - 2, so the last shot in each member's list keeps its
        /// attack value.
        /// </summary>
        public void TransferWeaponsToQuad()
        {
            for (int i = 0; i < a.shots.Count - 1; i++)
            {
                a.shots[i].ReassignAttackPower(this.Attack);
            }
            for (int i = 0; i < b.shots.Count - 1; i++)
            {
                b.shots[i].ReassignAttackPower(this.Attack);
            }
            for (int i = 0; i < c.shots.Count - 1; i++)
            {
                c.shots[i].ReassignAttackPower(this.Attack);
            }
            for (int i = 0; i < d.shots.Count - 1; i++)
            {
                d.shots[i].ReassignAttackPower(this.Attack);
            }
        }
        /// <summary>
        /// Called during the split; it gives each member's shots, over the same index range, that
        /// member's own attack again.
        /// </summary>
        public void TransferWeaponsBack()
        {
            for (int i = 0; i < a.shots.Count - 1; i++)
            {
                a.shots[i].ReassignAttackPower(a.Attack);
            }
            for (int i = 0; i < b.shots.Count - 1; i++)
            {
                b.shots[i].ReassignAttackPower(b.Attack);
            }
            for (int i = 0; i < c.shots.Count - 1; i++)
            {
                c.shots[i].ReassignAttackPower(c.Attack);
            }
            for (int i = 0; i < d.shots.Count - 1; i++)
            {
                d.shots[i].ReassignAttackPower(d.Attack);
            }
        }
        /// <summary>
        /// No combined HUD is drawn; each member draws its own.
        /// </summary>
        public override void DrawHud(SpriteBatch spriteBatch, GameTime gameTime)
        {
            a.DrawHud(spriteBatch, gameTime);
            b.DrawHud(spriteBatch, gameTime);
            c.DrawHud(spriteBatch, gameTime);
            d.DrawHud(spriteBatch, gameTime);
        }
    }
}
