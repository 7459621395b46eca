/*
 * Runs one side-scrolling level, or the tutorial, on a 1280-pixel-wide strip. The constructor
 * loads an ordered list of background textures and a timed list of enemy entries for the chosen
 * stage. Update is called once per frame. It scrolls two Background objects that leapfrog each
 * other, swaps in the next texture when one wraps, and spawns enemies through the sprite manager.
 * Spawning is driven by two counters: frameCounter, which starts negative to delay the first wave,
 * and enemyCounter, the index of the next schedule entry. In the tutorial the same two Background
 * objects stay still and cross-fade between pages picked with the d-pad.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

// Cameras and Projections
using Microsoft.Xna.Framework.Graphics;
using NanoSquad.AutomatedSprites;
using NanoSquad.ControlledSprites;
using NanoSquad.SpriteManager;

// general game state stuff
using GameStateManagement;

using NanoSquad.SoundManager;

namespace NanoSquad.Stages
{
    /// <summary>
    /// Owns the background strip, the cloud layers and the spawn schedule for one stage; construct
    /// it once per stage and call Update every frame.
    /// </summary>
    public class Stage
    {
        
       /// <summary>
       /// Ordered textures for the stage, or tutorial pages, indexed by elementCounter; the
       /// constructor reads entries 0 and 1, so every loader adds at least two.
       /// </summary>
       private List<Texture2D> backgrounds;
       /// <summary>
       /// Spawn schedule consumed strictly in list order, one entry each time frameCounter hits a
       /// multiple of 640; enemyCounter points at the next entry.
       /// </summary>
       private List<EnemyGenerator> listOfEnemies;

       /// <summary>
       /// While scrolling, bg1 and bg2 sit 1280 apart and take turns being the leading screen; in
       /// the tutorial they overlap at the origin and cross-fade.
       /// </summary>
       public Background bg1;
       public Background bg2;
       /// <summary>
       /// When scrolling, this is the index of the next texture to hand to a wrapping background;
       /// in the tutorial, the index of the page being shown.
       /// </summary>
       private int elementCounter;

       /// <summary>
       /// Two copies of one cloud texture, placed 1280 apart so one always covers the screen as the
       /// other wraps.
       /// </summary>
       public Background clouds1;
       public Background clouds2;

       /// <summary>
       /// Counts Update calls in non-tutorial stages; all spawn timing is derived from it.
       /// </summary>
       private int frameCounter;
       /// <summary>
       /// Number of schedule entries already spawned; once it reaches listOfEnemies.Count both the
       /// schedule and the timed SR spawns stop.
       /// </summary>
       private int enemyCounter;

       /// <summary>
       /// Used by the constructor to pick a loader and by the meteor rules in Update; the tutorial
       /// check and SR level in Update read GameData.stage instead.
       /// </summary>
       private NanoSquadStages stageNumber;

       /// <summary>
       /// Previous pad states for all four players, so the tutorial reacts only on the frame a
       /// button goes from up to down.
       /// </summary>
       private GamePadState lastState1 = new GamePadState();
       private GamePadState lastState2 = new GamePadState();
       private GamePadState lastState3 = new GamePadState();
       private GamePadState lastState4 = new GamePadState();

       /// <summary>
       /// In the tutorial, true means bg1 is fading in and bg2 out; each page turn flips it.
       /// </summary>
       private bool bg1IsActive = true;
       

       

       //The constructor allows me to send the NanoSquadGame to the Model
       //so it can have access to the Content Manager and load the proper
       //models from the XNB file.


       public Stage(GameStateManagementGame NanoSquadGame, NanoSquadStages stageNumber)
       {
           // Only an initial capacity; stage loaders add up to ten textures and the list grows as
           // needed.
           backgrounds = new List<Texture2D>(5);

           listOfEnemies = new List<EnemyGenerator>();

           // Each loader fills backgrounds and listOfEnemies and starts the stage music; any value
           // other than Zero to Five falls through to the tutorial.
           this.stageNumber = stageNumber;
           if ( stageNumber == NanoSquadStages.One)
               LoadStageOne(NanoSquadGame);
           else if ( stageNumber == NanoSquadStages.Zero)
               LoadStageZero(NanoSquadGame);
           else if ( stageNumber == NanoSquadStages.Two )
               LoadStageTwo(NanoSquadGame);
           else if ( stageNumber == NanoSquadStages.Three )
               LoadStageThree(NanoSquadGame);
           else if (stageNumber == NanoSquadStages.Four)
               LoadStageFour(NanoSquadGame);
           else if (stageNumber == NanoSquadStages.Five)
               LoadStageFive(NanoSquadGame);
           else
               LoadTutorial(NanoSquadGame);


           // Both cloud layers load the same asset, so the wrap seam only needs the texture to
           // tile with itself.
           clouds1 = new Background(NanoSquadGame.Content.Load<Texture2D>("Sprites\\Clouds"));
           clouds2 = new Background(NanoSquadGame.Content.Load<Texture2D>("Sprites\\Clouds"));

           clouds1.position.X = 0;
           clouds2.position.X = 1280;
           // Both layers move 5 pixels per Update, so a layer crosses one screen width in 256
           // updates.
           clouds1.velocity.X = (clouds2.velocity.X = 5);

            

           // Entries 0 and 1 start on screen, which is why elementCounter begins at 2 below.
           bg1 = new Background(backgrounds[0]);
           bg2 = new Background(backgrounds[1]);

           if (stageNumber == NanoSquadStages.Tutorial)
           {
               // Tutorial pages start invisible and fade in through the opacity steps in Update.
               bg1.opacity = bg2.opacity = 0;
           }


           // bg2 starts one screen to the right of bg1, so their right and left edges meet.
           bg2.position.X = 1280;

           elementCounter = 2; //I use this to keep track on how many backgrounds I'm using at each given time

           // The tutorial shows page 0 first and moves this index with the d-pad instead of by
           // scrolling.
           if (stageNumber == NanoSquadStages.Tutorial)
               elementCounter = 0;

           // The schedule fires when frameCounter % 640 is 0. C# remainder keeps the sign, so -900
           // % 640 is -260 and does not match. The first entry therefore spawns at -640, after 260
           // updates, and the next ones at 0, 640, 1280 and so on.
           frameCounter = -900; //use to keep track of whenever EnemyX generator hapens

           // The meteor rules below compare this against fixed indexes, so inserting or removing
           // entries in a loader shifts when meteors appear.
           enemyCounter = 0;    //IMPORTANT: to use to keep track on how many enemies the Scene have


       }


       //Each state will have it's own update and Draw method so I can separate what happens when on every state
       public void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
       {
           // The branch is chosen from GameData.stage, not the stageNumber given to the
           // constructor, so the two are expected to match.
           if (GameData.stage != NanoSquadStages.Tutorial)
           {
               // Once a background has moved a full screen off the left edge, it jumps 2560 to the
               // right. If both move at the same speed, this lands it just behind the other one,
               // and it takes the next texture in the strip.
               bg1.position.X -= bg1.velocity.X;
               if (bg1.position.X <= -1280)
               {
                   bg1.position.X += 2560;
                   // The post-increment reads the current index first; the clamp below keeps the
                   // next read in range.
                   bg1.texture = backgrounds[elementCounter++];
               }

               bg2.position.X -= bg2.velocity.X;
               if (bg2.position.X <= -1280)
               {
                   bg2.position.X += 2560;
                   bg2.texture = backgrounds[elementCounter++];
               }

               // This runs every frame, not only after a wrap. In a two-texture stage the counter
               // drops from 2 to 1 on the first update, and the last texture then repeats for the
               // rest of the stage.
               if (elementCounter >= backgrounds.Count)
                   elementCounter = backgrounds.Count - 1;


               // The meteor rules add extra units at fixed schedule positions. enemyCounter holds
               // still for 640 frames between entries, so a % 30 rule fires about 21 times in that
               // window and a % 15 rule about 42 times.
               if (frameCounter % 30 == 0 && enemyCounter == 15 && stageNumber == NanoSquadStages.Two)
               {
                   // These extra meteors use fixed arguments 1 and 1, and GameData.Difficulity is
                   // not added.
                   Meteor.GenerateEnemyUnits(spriteManager, 1, 1);
               }
               if (frameCounter % 30 == 0 && enemyCounter == 12 && stageNumber == NanoSquadStages.Three)
               {
                   Meteor.GenerateEnemyUnits(spriteManager, 1, 1);
               }
               if (frameCounter % 30 == 0 && enemyCounter == 12 && stageNumber == NanoSquadStages.Five)
               {
                   Meteor.GenerateEnemyUnits(spriteManager, 1, 1);
               }
               if ((frameCounter % 30 == 0) && (enemyCounter == 16) && (stageNumber == NanoSquadStages.Two))
               {
                   Meteor.GenerateEnemyUnits(spriteManager, 1, 1);
               }
               // In stages Three and Five the window at enemyCounter 11 spawns meteors twice as
               // often as the one at 12.
               if (frameCounter % 15 == 0 && enemyCounter == 11 && stageNumber == NanoSquadStages.Three)
               {
                   Meteor.GenerateEnemyUnits(spriteManager, 1, 1);
               }
               if (frameCounter % 15 == 0 && enemyCounter == 11 && stageNumber == NanoSquadStages.Five)
               {
                   Meteor.GenerateEnemyUnits(spriteManager, 1, 1);
               }






               // Sets the base level of the timed SR spawns: 3, 5 and 7 for stages Two, Three and
               // Four, and 1 for all other stages.
               int EnemyXLevel = 1;
               //this little if is here to determine the level of the SR regarding what stage the player is at.
               if (GameData.stage == NanoSquadStages.Two)
                   EnemyXLevel = 3;
               else if (GameData.stage == NanoSquadStages.Three)
                   EnemyXLevel = 5;
               else if (GameData.stage == NanoSquadStages.Four)
                   EnemyXLevel = 7;

               int timer = 120;
               // (frameCounter + 320) % 120 is 0 when frameCounter is 40, 160, 280 and so on, so
               // once the counter is non-negative an SR group spawns every 120 frames. For
               // example, in stage Three with Difficulity 1, each group gets level 5 + 1 = 6.
               if ((frameCounter >= 0) && (frameCounter + 320) % timer == 0 && enemyCounter < listOfEnemies.Count)
               {
                   SREnemy.GenerateEnemyUnits(spriteManager, 3, EnemyXLevel + GameData.Difficulity);
               }

               // Takes the next schedule entry every 640 frames until the list is used up; there
               // is no end-of-list action here.
               if ((frameCounter % 640 == 0) && (enemyCounter < listOfEnemies.Count))
               {
                   // The saved value is restored after the spawn, so the override below changes
                   // only this one entry.
                   int currentDiff = GameData.Difficulity;
                   // When Difficulity2 is 24, entries above level 2 are spawned with Difficulity
                   // forced to -2. For example, a level 8 Helicopter comes out at level 6, while
                   // level 1 and 2 entries keep the normal offset.
                   if (listOfEnemies[enemyCounter].level > 2 && GameData.Difficulity2 == 24)
                   {
                       GameData.Difficulity = -2;
                   }

                   // Dispatches on enemy type and passes the entry's which value and its level
                   // plus the current difficulty; a type with no branch here spawns nothing.
                   if (listOfEnemies[enemyCounter].enemyType == EnemyType.ArmoredTank)
                   {
                       ArmoredTank.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.MonsterTank)
                   {
                       MonsterTank.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.SR)
                   {
                       SREnemy.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Follower)
                   {
                       FollowerEnemy.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Boss1)
                   {
                       Boss1.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Helicopter)
                   {
                       Helicopter.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Boss2)
                   {
                       Boss2.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Meteor)
                   {
                       Meteor.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.TankRifle)
                   {
                       TankRifle.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Kamikaze)
                   {
                       Kamikaze.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Shadow)
                   {
                       Shadow.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.TwinBlades)
                   {
                       TwinBlades.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.FinalBoss)
                   {
                       FinalBoss.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Cell)
                   {
                       Cell.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.Beast)
                   {
                       Beast.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.BossCell)
                   {
                       BossCell.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }
                   else if (listOfEnemies[enemyCounter].enemyType == EnemyType.FinalBoss2)
                   {
                       FinalBoss2.GenerateEnemyUnits(spriteManager, listOfEnemies[enemyCounter].which, listOfEnemies[enemyCounter].level + GameData.Difficulity);
                   }

                   // The counter advances even if no branch matched, so the schedule never stalls
                   // on one entry.
                   enemyCounter++;
                   GameData.Difficulity = currentDiff;
               }
               // Increments only outside the tutorial, so tutorial time never moves the spawn
               // timers.
               frameCounter++;
           }
           else
           {
               // Both pages are pinned to the origin every frame so they overlap for the
               // cross-fade.
               bg1.position = bg2.position = Vector2.Zero;
               GamePadState state1 = GamePad.GetState(PlayerIndex.One);
               GamePadState state2 = GamePad.GetState(PlayerIndex.Two);
               GamePadState state3 = GamePad.GetState(PlayerIndex.Three);
               GamePadState state4 = GamePad.GetState(PlayerIndex.Four);
               // Opacity moves 0.02 per update, so a full fade takes about 50 updates. The steps
               // stop once a value passes its bound, so it can end slightly past 0 or 1.
               if (bg1IsActive)
               {
                   if (bg1.opacity < 1)
                       bg1.opacity += 0.02f; 
                   if (bg2.opacity > 0)
                       bg2.opacity -= 0.02f;
               }
               else
               {
                   if (bg1.opacity > 0)
                       bg1.opacity -= 0.02f; 
                   if (bg2.opacity < 1)
                       bg2.opacity += 0.02f;
               }

               // A page turn needs a button that is down now and was up last frame on any of the
               // four pads; Right is checked first, so pressing both turns forward.
               if ((state1.IsButtonDown(Buttons.DPadRight) && lastState1.IsButtonUp(Buttons.DPadRight)) ||
                   (state2.IsButtonDown(Buttons.DPadRight) && lastState2.IsButtonUp(Buttons.DPadRight)) ||
                   (state3.IsButtonDown(Buttons.DPadRight) && lastState3.IsButtonUp(Buttons.DPadRight)) ||
                   (state4.IsButtonDown(Buttons.DPadRight) && lastState4.IsButtonUp(Buttons.DPadRight)))
               {
                   // Clamped to the last page; pressing Right on the last page cross-fades to the
                   // same texture again.
                   elementCounter++;
                   if (elementCounter >= backgrounds.Count)
                       elementCounter--;
                   // The new page goes into the background that is about to fade in, while the old
                   // one fades out underneath.
                   if (bg1IsActive)
                   {
                       bg1IsActive = false;
                       bg2.texture = backgrounds[elementCounter];
                   }
                   else
                   {
                       bg1IsActive = true;
                       bg1.texture = backgrounds[elementCounter];
                   }
               }
               else if ((state1.IsButtonDown(Buttons.DPadLeft) && lastState1.IsButtonUp(Buttons.DPadLeft)) ||
                        (state2.IsButtonDown(Buttons.DPadLeft) && lastState2.IsButtonUp(Buttons.DPadLeft)) ||
                        (state3.IsButtonDown(Buttons.DPadLeft) && lastState3.IsButtonUp(Buttons.DPadLeft)) ||
                        (state4.IsButtonDown(Buttons.DPadLeft) && lastState4.IsButtonUp(Buttons.DPadLeft)))
               {
                   // Clamped at page 0, which has the same effect as Right at the last page.
                   elementCounter--;
                   if (elementCounter < 0)
                       elementCounter = 0;
                   if (bg1IsActive)
                   {
                       bg1IsActive = false;
                       bg2.texture = backgrounds[elementCounter];
                   }
                   else
                   {
                       bg1IsActive = true;
                       bg1.texture = backgrounds[elementCounter];
                   }
               }
               // Only pad one can spawn this level 1 SR group, once per press.
               if (state1.IsButtonDown(Buttons.DPadUp) && lastState1.IsButtonUp(Buttons.DPadUp))
               {
                   SREnemy.GenerateEnemyUnits(spriteManager, 3, 1);
               }

               // Saved after all checks; without this, a held button would count as a new press on
               // every frame.
               lastState1 = state1;
               lastState2 = state2;
               lastState3 = state3;
               lastState4 = state4;
           }
           // Cloud layers wrap the same way as the backgrounds in both modes. For example, clouds1
           // reaches -1280 after 256 updates and jumps to 1280, just as clouds2 arrives at 0.
           clouds1.position.X -= clouds1.velocity.X;
           if (clouds1.position.X <= -1280)
           {
               clouds1.position.X += 2560;
           }
           clouds2.position.X -= clouds2.velocity.X;
           if (clouds2.position.X <= -1280)
           {
               clouds2.position.X += 2560;
           }


           // Called after all position, texture and opacity changes, so the Backgrounds act on
           // this frame's values.
           bg1.Update(gameTime, spriteManager, soundManager);
           bg2.Update(gameTime, spriteManager, soundManager);
       }

       public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
       {
       }

       //Hereafter are listed my private methods

       private void LoadTutorial(GameStateManagementGame NanoSquadGame)
       {
           // Two parallel sets of 13 pages, chosen by GameData.forXbox; both need the same count
           // because d-pad navigation clamps on backgrounds.Count.
           if (GameData.forXbox)
           {
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial00"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial01"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial02"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial03"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial04"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial05"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial06"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial07"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial08"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial09"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial10"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial11"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\00Tutorial12"));
           }
           else
           {
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial00"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial01"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial02"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial03"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial04"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial05"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial06"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial07"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial08"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial09"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial10"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial11"));
               backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Tutorial\\0Tutorial12"));
           }
       }

       private void LoadStageZero(GameStateManagementGame NanoSquadGame)
       {

           // The same texture is loaded twice only to meet the two-texture minimum; with the clamp
           // in Update it repeats for the whole stage.
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\01GrassField"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\01GrassField"));

           // Music starts as soon as the stage is constructed, before the first Update.
           NanoSquadGame.soundManager.PlaySound("my_mission_sn76489");

           // 17 entries: at 640 frames apart, starting at -640, the final Boss1 spawns at
           // frameCounter 9600.
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 1, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.MonsterTank, 1, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 1, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 1, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 2, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 2, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 1, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 2, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 2, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Boss1, 1, 1));
       }


       private void LoadStageOne(GameStateManagementGame NanoSquadGame)
       {

           // Ten textures in scroll order; after the last one is shown, the clamp keeps repeating
           // it.
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\01GrassField"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\02GrassFieldRiverStart"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\04GrassFieldRiverTrees"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\04GrassFieldRiverTreesToForest"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\03GrassFieldRiverForest"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\05GrassFieldRiverTreesForestEnd"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\05GrassFieldRiverTreesEnd"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\06GrassToDesert"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\08DesertToMountain"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\09Mountains"));

            NanoSquadGame.soundManager.PlaySound("encounter");

            // 16 entries, mostly at levels 3 and 4 and ending with TwinBlades at level 1; no
            // meteor rule applies to this stage.
            listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 0, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 0, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 1, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.MonsterTank, 1, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 0, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 1, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 1, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 2, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 2, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 1, 3));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 1, 4));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.MonsterTank, 1, 4));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.ArmoredTank, 2, 4));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.MonsterTank, 1, 4));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.TwinBlades, 1, 1));
       }

       private void LoadStageTwo(GameStateManagementGame NanoSquadGame)
       {

           // Nine textures; the repeated entries give longer stretches of the same scenery.
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\09Mountains"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\10MountainToDesert"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\07Desert"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\11DesertToSea"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\12Sea"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\12Sea"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\13SeaToLand"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\07Desert"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\07Desert"));

           NanoSquadGame.soundManager.PlaySound("my_mission_sn76489");

           // 18 entries, ending with Boss2; timed SR groups here use base level 3.
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 7));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 1, 5));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.TankRifle, 1, 7));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.MonsterTank, 1, 7));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.TankRifle, 1, 7));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 2, 7));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 2, 8));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 8));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 2, 8));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 8));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 3, 8));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.TankRifle, 1, 8));
           // These two entries are indexes 14 and 15. The meteor rule for stage Two fires while
           // enemyCounter is 15 and 16, which is the 640-frame window after each of them spawns.
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 2, 8));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Boss2, 1, 1));

       }

       private void LoadStageThree(GameStateManagementGame NanoSquadGame)
       {

           // Six textures; the sea repeats four times before the transition to land.
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\12Sea"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\12Sea"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\12Sea"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\12Sea"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\13SeaToLand"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\07Desert"));

            NanoSquadGame.soundManager.PlaySound("lone_fighter");

            // 16 entries ending with Shadow; timed SR groups here use base level 5.
            listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 2, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 1, 5));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 2, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 9));
           // Indexes 10 and 11. Their spawn windows match the stage Three meteor rules at
           // enemyCounter 11 (every 15 frames) and 12 (every 30 frames).
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 1, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 9));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Shadow, 1, 7));

       }

       private void LoadStageFour(GameStateManagementGame NanoSquadGame)
       {

           // Nine textures that alternate between the two looks through the transition images.
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\GoodLookingInsideHuman"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\GoodLookingInsideHuman"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\GoodToBad"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\BadToGood"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\GoodToBad"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\BadLookingInsideHuman"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\BadLookingInsideHuman"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\BadToGood"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage3\\GoodLookingInsideHuman"));

            NanoSquadGame.soundManager.PlaySound("run_under_fire_sn76489");

            // 23 entries, the longest schedule, so FinalBoss spawns at frameCounter 640 * 21 =
            // 13440; timed SR groups use base level 7.
            listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.BossCell, 3, 10));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Beast, 1, 10));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.BossCell, 3, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 10));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Beast, 1, 10));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.BossCell, 3, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Cell, 1, 10));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Beast, 1, 10));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 1, 11));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.SR, 1, 11));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 11));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Cell, 2, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Beast, 1, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.BossCell, 3, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.BossCell, 3, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.BossCell, 3, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 12));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.FinalBoss, 1, 8));

       }

       private void LoadStageFive(GameStateManagementGame NanoSquadGame)
       {
           // Two copies of one texture, so this stage shows the same scenery throughout, as in
           // stage Zero.
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\12Sea"));
           backgrounds.Add(NanoSquadGame.Content.Load<Texture2D>("Stages\\Stage1\\12Sea"));

            NanoSquadGame.soundManager.PlaySound("lone_fighter");

            // 18 entries ending with FinalBoss2; stage Five has no EnemyXLevel branch, so timed SR
            // groups use base level 1.
            listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 0, 1));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 13));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 13));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 13));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 13));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 14));
           // Indexes 10 and 11, whose spawn windows are where the stage Five meteor rules at
           // enemyCounter 11 and 12 fire.
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Follower, 4, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Helicopter, 1, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.Kamikaze, 1, 14));
           listOfEnemies.Add(new EnemyGenerator(EnemyType.FinalBoss2, 1, 14));

       }
    }
}
