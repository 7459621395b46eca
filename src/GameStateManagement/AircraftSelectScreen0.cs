/*
 * Runs a four-seat role picker in which each gamepad seat joins, browses four role images and
 * confirms one, and player one can also use the keyboard. Update polls all four pads and the
 * keyboard each frame and compares them with the states saved at the end of the previous Update,
 * so it acts only on fresh presses. A shared list of taken roles stops two players from confirming
 * the same one. Once every joined player has confirmed, and that holds for 120 consecutive
 * updates, it writes the player count and each role's owner into GameData and swaps itself for the
 * stage select screen. LoadContent must run before Update or Draw, because it fills the role
 * textures and flags they index.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameStateManagement;
using Microsoft.Xna.Framework.Input.Touch;
using NanoSquad;
using NanoSquad.SoundManager;

namespace GameStateManagement
{
    /// <summary>
    /// Each seat keeps its own set of fields (joined, confirmed, cursor index, selection, pad
    /// states). The same logic is therefore repeated four times in Update and Draw, and a change to
    /// one seat's handling must be copied to the other three.
    /// </summary>
    internal class AircraftSelectScreen0 : CraftScreen
    {
        /// <summary>
        /// The role a seat has confirmed. None means the seat has not confirmed, and such a seat
        /// writes nothing into GameData when the screen advances.
        /// </summary>
        private enum PlayerSelection
        {
            Attacker,
            Defender,
            Speed,
            Hunter,
            None
        }


        /// <summary>
        /// Role images in load order. A seat's index into this list is also the value used to pick
        /// its role when it confirms (0 Attacker, 1 Hunter, 2 Defender, 3 Speed).
        /// </summary>
        private List<Texture2D> characters;
        /// <summary>
        /// One flag per entry of characters, set while some seat has confirmed that role. All four
        /// seats share it, and the cursor loops in Update use it to skip taken roles.
        /// </summary>
        private List<bool> characterIsSelected;
        private Texture2D ready;
        private Texture2D toJoin;
        private bool hunterSelected = false;
        private bool attackerSelected = false;
        private bool speedSelected = false;
        private bool defenderSelected = false;


        /// <summary>
        /// True once a joined seat has confirmed a role. It only changes in Update, where the
        /// matching characterIsSelected flag is set or cleared along with it.
        /// </summary>
        bool playerOneSelected = false;
        bool playerTwoSelected = false;
        bool playerThreeSelected = false;
        bool playerFourSelected = false;

        /// <summary>
        /// A joined seat counts toward numberJoined and is drawn with a role image instead of the
        /// join prompt.
        /// </summary>
        bool playerOneJoined = false;
        bool playerTwoJoined = false;
        bool playerThreeJoined = false;
        bool playerFourJoined = false;

        /// <summary>
        /// Cursors start on different roles, so seats that join together show different images. A
        /// confirmed seat's index never moves, which lets the back press clear exactly the flag
        /// that confirming set.
        /// </summary>
        int playerOneIndex = 0;
        int playerTwoIndex = 1;
        int playerThreeIndex = 2;
        int playerFourIndex = 3;
        PlayerSelection playerOneSelection = PlayerSelection.None;
        PlayerSelection playerTwoSelection = PlayerSelection.None;
        PlayerSelection playerThreeSelection = PlayerSelection.None;
        PlayerSelection playerFourSelection = PlayerSelection.None;
        /// <summary>
        /// Both are rebuilt from zero on every Update. The screen advances only when they are equal
        /// and nonzero.
        /// </summary>
        int numberJoined = 0;
        int numberReady= 0;
        /// <summary>
        /// Number of consecutive updates in which every joined seat has been ready. It resets to
        /// zero as soon as that stops being true.
        /// </summary>
        int counting = 0;

        /// <summary>
        /// Pad states read at the start of each Update.
        /// </summary>
        GamePadState currentOne;
        GamePadState currentTwo;
        GamePadState currentThree;
        GamePadState currentFour;

        /// <summary>
        /// Pad states from the previous Update. A button counts only when it was up here and is
        /// down now, so holding it acts once, not every frame.
        /// </summary>
        GamePadState preOne;
        GamePadState preTwo;
        GamePadState preThree;
        GamePadState preFour;


        /// <summary>
        /// The keyboard drives only player one, using the same up-then-down check against
        /// preKeyboardState.
        /// </summary>
        KeyboardState keyboardState;
        KeyboardState preKeyboardState;



        /// <summary>
        /// The lists start empty with room for four entries. LoadContent fills them.
        /// </summary>
        public AircraftSelectScreen0(NanoSquad.SoundManager.SoundManager soundManager)
            : base("blank", soundManager)
        {


            characters = new List<Texture2D>(4);
            characterIsSelected = new List<bool>(4);

        }

        /// <summary>
        /// Loads the English or Arabic image set depending on GameData.language. The order of the
        /// Add calls fixes which index maps to which role in Update's confirm branches.
        /// </summary>
        public override void LoadContent()
        {
            if (GameData.language == "en")
            {
                characters.Add(ScreenManager.Game.Content.Load<Texture2D>(@"Menu\attackerS"));
                characters.Add(ScreenManager.Game.Content.Load<Texture2D>(@"Menu\hunterS"));
                characters.Add(ScreenManager.Game.Content.Load<Texture2D>(@"Menu\defenderS"));
                characters.Add(ScreenManager.Game.Content.Load<Texture2D>(@"Menu\speedS"));

                ready = ScreenManager.Game.Content.Load<Texture2D>(@"Menu\readyS");
                toJoin = ScreenManager.Game.Content.Load<Texture2D>(@"Menu\toJoinS");
            }
            else if (GameData.language == "ar")
            {
                characters.Add(ScreenManager.Game.Content.Load<Texture2D>(@"Menu\attackerSA"));
                characters.Add(ScreenManager.Game.Content.Load<Texture2D>(@"Menu\hunterSA"));
                characters.Add(ScreenManager.Game.Content.Load<Texture2D>(@"Menu\defenderSA"));
                characters.Add(ScreenManager.Game.Content.Load<Texture2D>(@"Menu\speedSA"));

                ready = ScreenManager.Game.Content.Load<Texture2D>(@"Menu\readySA");
                toJoin = ScreenManager.Game.Content.Load<Texture2D>(@"Menu\toJoinSA");
            }
            // One free flag per role slot, matching the four images added above.
            characterIsSelected.Add(false);
            characterIsSelected.Add(false);
            characterIsSelected.Add(false);
            characterIsSelected.Add(false);
           
            base.LoadContent();
        }




        /// <summary>
        /// Each call handles the four seats in turn, then checks whether everyone who joined is
        /// ready. Last, it saves the current input as the previous input for the next call.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The counts are not carried between calls; the seat blocks below add to them again
            // each frame.
            numberJoined = 0;
            numberReady = 0;

            currentOne = GamePad.GetState(PlayerIndex.One);
            currentTwo = GamePad.GetState(PlayerIndex.Two);
            currentThree = GamePad.GetState(PlayerIndex.Three);
            currentFour = GamePad.GetState(PlayerIndex.Four);

            keyboardState = Keyboard.GetState();


            // In player one's block, an unjoined seat watches for a join or leave press. A joined
            // but unconfirmed seat browses and confirms, and a confirmed seat can only withdraw.
            if (playerOneJoined)
            {
                // The seat counts as joined for this frame even if it leaves further down, because
                // the count is taken before its presses are handled.
                numberJoined++;
                if (!playerOneSelected)
                {
                    // Move to the first character that is not selected.
                    while (characterIsSelected[playerOneIndex])
                        playerOneIndex = (playerOneIndex + 1) % characters.Count;

                    // Right moves forward with wraparound and skips past taken roles. Example with
                    // role 0 taken: from 3, (3+1)%4 = 0 is taken, so the loop goes on to 1. The
                    // loop always ends, since at most three other seats can hold roles.
                    if ((preOne.IsButtonUp(Buttons.DPadRight) && currentOne.IsButtonDown(Buttons.DPadRight))||
                        (preOne.IsButtonUp(Buttons.LeftThumbstickRight) && currentOne.IsButtonDown(Buttons.LeftThumbstickRight))||
                        ( preKeyboardState.IsKeyUp(Keys.Right) && keyboardState.IsKeyDown(Keys.Right)))
                    {
                        playerOneIndex = (playerOneIndex + 1) % characters.Count;
                        while (characterIsSelected[playerOneIndex])
                            playerOneIndex = (playerOneIndex + 1) % characters.Count;
                    }
                    else if ((preOne.IsButtonUp(Buttons.DPadLeft) && currentOne.IsButtonDown(Buttons.DPadLeft)) ||
                           (preOne.IsButtonUp(Buttons.LeftThumbstickLeft) && currentOne.IsButtonDown(Buttons.LeftThumbstickLeft)) ||
                        (preKeyboardState.IsKeyUp(Keys.Left) && keyboardState.IsKeyDown(Keys.Left)))
                    {
                        // Count is added before subtracting because C# % keeps the sign of the
                        // left operand. From 0 with four roles, (0 + 4 - 1) % 4 = 3, where (0 - 1)
                        // % 4 would give -1.
                        playerOneIndex = (playerOneIndex + characters.Count - 1) % characters.Count;
                        while (characterIsSelected[playerOneIndex])
                            playerOneIndex = (playerOneIndex + characters.Count - 1) % characters.Count;
                    }
                    else if ((preOne.IsButtonUp(Buttons.B) && currentOne.IsButtonDown(Buttons.B))
                       || (preKeyboardState.IsKeyUp(Keys.Escape) && keyboardState.IsKeyDown(Keys.Escape)))
                    {
                        // B or Escape while browsing leaves the seat. Nothing has been claimed
                        // yet, so no flag needs clearing.
                        playerOneJoined = false;
                    }

                    else if ((preOne.IsButtonUp(Buttons.A) && currentOne.IsButtonDown(Buttons.A)) ||
                        (preKeyboardState.IsKeyUp(Keys.Enter) && keyboardState.IsKeyDown(Keys.Enter)))
                    {
                        // Confirming claims the role in the shared list. Seats handled later in
                        // this same Update therefore skip it in their first while loop.
                        playerOneSelected = true;
                        characterIsSelected[playerOneIndex] = true;
                        // Maps the index to a role in the same order LoadContent added the images.
                        if (playerOneIndex == 0)
                            playerOneSelection = PlayerSelection.Attacker;
                        else
                            if (playerOneIndex == 1)
                                playerOneSelection = PlayerSelection.Hunter;
                            else
                                if(playerOneIndex == 2)
                                    playerOneSelection= PlayerSelection.Defender;
                                else
                                    if (playerOneIndex == 3)
                                        playerOneSelection = PlayerSelection.Speed;
               
                    }
                }
                else
                {
                    // The seat is counted as ready before the back press below is read, so a seat
                    // that withdraws this frame still counts as ready for this frame.
                    numberReady++;

                    if ((preOne.IsButtonUp(Buttons.B) && currentOne.IsButtonDown(Buttons.B)) ||
                        (preKeyboardState.IsKeyUp(Keys.Escape) && keyboardState.IsKeyDown(Keys.Escape)))
                    {
                        // Back after confirming releases the role so others can take it.
                        playerOneSelected = false;
                        // The index has not moved since confirming, so this clears the same flag
                        // that confirming set.
                        characterIsSelected[playerOneIndex] = false;
                        playerOneSelection = PlayerSelection.None;
                    }
                }
            }
            else
            {
                // The press that joins is not taken as a confirm on the next frame, because by
                // then the previous state already has A down.
                if ((preOne.IsButtonUp(Buttons.A) && currentOne.IsButtonDown(Buttons.A)) ||
                    (preKeyboardState.IsKeyUp(Keys.Enter) && keyboardState.IsKeyDown(Keys.Enter)))
                {
                    playerOneJoined = true;
                }

                // B or Escape on an empty seat returns to the main menu. The new screen is added
                // before this one is removed, and the rest of this Update still runs afterwards.
                if ((preOne.IsButtonUp(Buttons.B) && currentOne.IsButtonDown(Buttons.B)) ||
                    (preKeyboardState.IsKeyUp(Keys.Escape) && keyboardState.IsKeyDown(Keys.Escape)))
                {
                    ScreenManager.AddScreen(new MainMenuScreen(soundManager), ControllingPlayer);
                    ScreenManager.RemoveScreen(this);
                }
            }

            // Player two follows player one's logic with gamepad input only. The keyboard is read
            // only for seat one.
            if (playerTwoJoined)
            {
                numberJoined++;
                if (!playerTwoSelected)
                {
                    while (characterIsSelected[playerTwoIndex])
                        playerTwoIndex = (playerTwoIndex + 1) % characters.Count;

                    // && binds tighter than ||, so each line is its own up-then-down test without
                    // extra parentheses.
                    if (preTwo.IsButtonUp(Buttons.LeftThumbstickRight) && currentTwo.IsButtonDown(Buttons.LeftThumbstickRight) ||
                        preTwo.IsButtonUp(Buttons.DPadRight) && currentTwo.IsButtonDown(Buttons.DPadRight))
                    {
                        playerTwoIndex = (playerTwoIndex + 1) % characters.Count;
                        while (characterIsSelected[playerTwoIndex])
                            playerTwoIndex = (playerTwoIndex + 1) % characters.Count;
                    }
                    else
                        if (preTwo.IsButtonUp(Buttons.LeftThumbstickLeft) && currentTwo.IsButtonDown(Buttons.LeftThumbstickLeft) ||
                             preTwo.IsButtonUp(Buttons.DPadLeft) && currentTwo.IsButtonDown(Buttons.DPadLeft))
                        {
                            playerTwoIndex = (playerTwoIndex + characters.Count - 1) % characters.Count;
                            while (characterIsSelected[playerTwoIndex])
                                playerTwoIndex = (playerTwoIndex + characters.Count - 1) % characters.Count;
                        }
                        else
                            if (preTwo.IsButtonUp(Buttons.B) && currentTwo.IsButtonDown(Buttons.B))
                            {
                                playerTwoJoined = false;

                            }
                            else
                                if (preTwo.IsButtonUp(Buttons.A) && currentTwo.IsButtonDown(Buttons.A))
                                {
                                    playerTwoSelected = true;
                                    characterIsSelected[playerTwoIndex] = true;
                                    if (playerTwoIndex == 0)
                                        playerTwoSelection = PlayerSelection.Attacker;
                                    else
                                        if (playerTwoIndex == 1)
                                            playerTwoSelection = PlayerSelection.Hunter;
                                        else
                                            if (playerTwoIndex == 2)
                                                playerTwoSelection = PlayerSelection.Defender;
                                            else
                                                if (playerTwoIndex == 3)
                                                    playerTwoSelection = PlayerSelection.Speed;

                                   
                                    
                                }
                }
                else
                {
                    numberReady++;
                    // As for player one, this back press never leaves the screen. It only
                    // withdraws the confirmation.
                    if (preTwo.IsButtonUp(Buttons.B) && currentTwo.IsButtonDown(Buttons.B))
                    {
                        playerTwoSelected = false;
                        characterIsSelected[playerTwoIndex] = false;
                        playerTwoSelection = PlayerSelection.None;
                    }
                }
            }
            else
            {
                if (preTwo.IsButtonUp(Buttons.A) && currentTwo.IsButtonDown(Buttons.A))
                {
                    playerTwoJoined = true;
                }

                // A B press on any empty seat returns to the main menu, not just on seat one.
                if (preTwo.IsButtonUp(Buttons.B) && currentTwo.IsButtonDown(Buttons.B))
                {
                    this.ScreenManager.AddScreen(new MainMenuScreen(soundManager), ControllingPlayer);
                    ScreenManager.RemoveScreen(this);
                }
            }


            // Player three follows the same flow as player two. Seats one and two have already
            // run, so any role they confirmed this frame is skipped here.
            if (playerThreeJoined)
            {
                numberJoined++;
                if (!playerThreeSelected)
                {
                    // Move to the first character that is not selected.
                    while (characterIsSelected[playerThreeIndex])
                        playerThreeIndex = (playerThreeIndex + 1) % characters.Count;

                    if (preThree.IsButtonUp(Buttons.LeftThumbstickRight) && currentThree.IsButtonDown(Buttons.LeftThumbstickRight) ||
                        preThree.IsButtonUp(Buttons.DPadRight) && currentThree.IsButtonDown(Buttons.DPadRight))
                    {
                        playerThreeIndex = (playerThreeIndex + 1) % characters.Count;
                        while (characterIsSelected[playerThreeIndex])
                            playerThreeIndex = (playerThreeIndex + 1) % characters.Count;
                    }
                    else
                        if (preThree.IsButtonUp(Buttons.LeftThumbstickLeft) && currentThree.IsButtonDown(Buttons.LeftThumbstickLeft) ||
                             preThree.IsButtonUp(Buttons.DPadLeft) && currentThree.IsButtonDown(Buttons.DPadLeft))
                        {
                            playerThreeIndex = (playerThreeIndex + characters.Count - 1) % characters.Count;
                            while (characterIsSelected[playerThreeIndex])
                                playerThreeIndex = (playerThreeIndex + characters.Count - 1) % characters.Count;
                        }
                        else
                            if (preThree.IsButtonUp(Buttons.B) && currentThree.IsButtonDown(Buttons.B))
                            {
                                playerThreeJoined = false;

                            }
                            else
                                if (preThree.IsButtonUp(Buttons.A) && currentThree.IsButtonDown(Buttons.A))
                                {
                                    playerThreeSelected = true;
                                    characterIsSelected[playerThreeIndex] = true;
                                    if (playerThreeIndex == 0)
                                        playerThreeSelection = PlayerSelection.Attacker;
                                    else
                                        if (playerThreeIndex == 1)
                                            playerThreeSelection = PlayerSelection.Hunter;
                                        else
                                            if (playerThreeIndex == 2)
                                                playerThreeSelection = PlayerSelection.Defender;
                                            else
                                                if (playerThreeIndex == 3)
                                                    playerThreeSelection = PlayerSelection.Speed;

                                }
                }
                else
                {
                    numberReady++;
                    if (preThree.IsButtonUp(Buttons.B) && currentThree.IsButtonDown(Buttons.B))
                    {
                        playerThreeSelected = false;
                        characterIsSelected[playerThreeIndex] = false;
                        playerThreeSelection = PlayerSelection.None;
                    }
                }
            }
            else
            {
                if (preThree.IsButtonUp(Buttons.A) && currentThree.IsButtonDown(Buttons.A))
                {
                    playerThreeJoined = true;
                }

                if (preThree.IsButtonUp(Buttons.B) && currentThree.IsButtonDown(Buttons.B))
                {
                    this.ScreenManager.AddScreen(new MainMenuScreen(soundManager), ControllingPlayer);
                    ScreenManager.RemoveScreen(this);
                }
            }

            // Player four follows the same flow. It runs last, so its first while loop sees every
            // role confirmed by the other seats this frame.
            if (playerFourJoined)
            {
                numberJoined++;
                if (!playerFourSelected)
                {
                    // Move to the first character that is not selected.
                    while (characterIsSelected[playerFourIndex])
                        playerFourIndex = (playerFourIndex + 1) % characters.Count;

                    if (preFour.IsButtonUp(Buttons.LeftThumbstickRight) && currentFour.IsButtonDown(Buttons.LeftThumbstickRight) ||
                        preFour.IsButtonUp(Buttons.DPadRight) && currentFour.IsButtonDown(Buttons.DPadRight))
                    {
                        playerFourIndex = (playerFourIndex + 1) % characters.Count;
                        while (characterIsSelected[playerFourIndex])
                            playerFourIndex = (playerFourIndex + 1) % characters.Count;
                    }
                    else
                        if (preFour.IsButtonUp(Buttons.LeftThumbstickLeft) && currentFour.IsButtonDown(Buttons.LeftThumbstickLeft) ||
                             preFour.IsButtonUp(Buttons.DPadLeft) && currentFour.IsButtonDown(Buttons.DPadLeft))
                        {
                            playerFourIndex = (playerFourIndex + characters.Count - 1) % characters.Count;
                            while (characterIsSelected[playerFourIndex])
                                playerFourIndex = (playerFourIndex + characters.Count - 1) % characters.Count;
                        }
                        else
                            if (preFour.IsButtonUp(Buttons.B) && currentFour.IsButtonDown(Buttons.B))
                            {
                                playerFourJoined = false;

                            }
                            else
                                if (preFour.IsButtonUp(Buttons.A) && currentFour.IsButtonDown(Buttons.A))
                                {
                                    playerFourSelected = true;
                                    characterIsSelected[playerFourIndex] = true;
                                    if (playerFourIndex == 0)
                                        playerFourSelection = PlayerSelection.Attacker;
                                    else
                                        if (playerFourIndex == 1)
                                            playerFourSelection = PlayerSelection.Hunter;
                                        else
                                            if (playerFourIndex == 2)
                                                playerFourSelection = PlayerSelection.Defender;
                                            else
                                                if (playerFourIndex == 3)
                                                    playerFourSelection = PlayerSelection.Speed;

                                }
                }
                else
                {
                    numberReady++;
                    if (preFour.IsButtonUp(Buttons.B) && currentFour.IsButtonDown(Buttons.B))
                    {
                        playerFourSelected = false;
                        characterIsSelected[playerFourIndex] = false;
                        playerFourSelection = PlayerSelection.None;
                    }
                }
            }
            else
            {
                if (preFour.IsButtonUp(Buttons.A) && currentFour.IsButtonDown(Buttons.A))
                {
                    playerFourJoined = true;
                }

                if (preFour.IsButtonUp(Buttons.B) && currentFour.IsButtonDown(Buttons.B))
                {
                    this.ScreenManager.AddScreen(new MainMenuScreen(soundManager), ControllingPlayer);
                    ScreenManager.RemoveScreen(this);
                }
            }
           

            // Every joined seat has confirmed and at least one seat has joined. The counter must
            // reach 120 without a break, so a withdrawal during the wait starts it over. At 60
            // updates per second, for example, the wait is two seconds.
            if (numberJoined == numberReady && numberJoined != 0)
            {
                counting++;
                if (counting == 120)
                {
                    // The player count is the number of joined seats. GameData's earlier role
                    // assignments are cleared before this round's are written.
                    GameData.numberOfPlayers = numberJoined;
                    GameData.clearPlayerSelection();

                    // Each role can be held by only one seat, because confirming needs its flag to
                    // be free. So each GameData role index below is written by at most one seat,
                    // and seats whose selection is None write nothing.
                    if (playerOneSelection == PlayerSelection.Attacker)
                    {
                        GameData.AttakerPlayerIndex = PlayerIndex.One;
                        GameData.attakerSelected = true;
                    }
                    else
                        if (playerOneSelection == PlayerSelection.Defender)
                        {
                            GameData.DefenderPlayerIndex = PlayerIndex.One;
                            GameData.defenderSelected = true;

                                
                        }
                        else
                            if (playerOneSelection == PlayerSelection.Hunter)
                            {
                                GameData.HunterPlayerIndex = PlayerIndex.One;
                                GameData.hunterSelected = true;

                               
                            }
                            else
                                if (playerOneSelection == PlayerSelection.Speed)
                                {
                                    GameData.SpeederPlayerIndex = PlayerIndex.One;
                                    GameData.speederSelected = true;

                                }


                                
                    
                    
                    if (playerTwoSelection == PlayerSelection.Attacker)
                    {
                        GameData.AttakerPlayerIndex = PlayerIndex.Two;
                        GameData.attakerSelected = true;
                    }
                    else
                        if (playerTwoSelection == PlayerSelection.Defender)
                        {
                            GameData.DefenderPlayerIndex = PlayerIndex.Two;
                            GameData.defenderSelected = true;

                            
                        }
                        else
                            if (playerTwoSelection == PlayerSelection.Hunter)
                            {
                                GameData.HunterPlayerIndex = PlayerIndex.Two;
                                GameData.hunterSelected = true;

                               
                            }
                            else
                                if (playerTwoSelection == PlayerSelection.Speed)
                                {
                                    GameData.SpeederPlayerIndex = PlayerIndex.Two;
                                    GameData.speederSelected = true;

                                    
                                }
                    if (playerThreeSelection == PlayerSelection.Attacker)
                    {
                        GameData.AttakerPlayerIndex = PlayerIndex.Three;
                        GameData.attakerSelected = true;
                    }
                    else
                        if (playerThreeSelection == PlayerSelection.Defender)
                        {
                            GameData.DefenderPlayerIndex = PlayerIndex.Three;
                            GameData.defenderSelected = true;

                        }
                        else
                            if (playerThreeSelection == PlayerSelection.Hunter)
                            {
                                GameData.HunterPlayerIndex = PlayerIndex.Three;
                                GameData.hunterSelected = true;

                            }
                            else
                                if (playerThreeSelection == PlayerSelection.Speed)
                                {
                                    GameData.SpeederPlayerIndex = PlayerIndex.Three;
                                    GameData.speederSelected = true;

                                }

                    if (playerFourSelection == PlayerSelection.Attacker)
                    {
                        GameData.AttakerPlayerIndex = PlayerIndex.Four;
                        GameData.attakerSelected = true;
                    }
                    else
                        if (playerFourSelection == PlayerSelection.Defender)
                        {
                            GameData.DefenderPlayerIndex = PlayerIndex.Four;
                            GameData.defenderSelected = true;

                            
                        }
                        else
                            if (playerFourSelection == PlayerSelection.Hunter)
                            {
                                GameData.HunterPlayerIndex = PlayerIndex.Four;
                                GameData.hunterSelected = true;

                            }
                            else
                                if (playerFourSelection == PlayerSelection.Speed)
                                {
                                    GameData.SpeederPlayerIndex = PlayerIndex.Four;
                                    GameData.speederSelected = true;

                                    
                                }
                    // Stage select is added before this screen is removed, both under the same
                    // controlling player.
                    ScreenManager.AddScreen(new StageSelectScreen(soundManager), ControllingPlayer);
                    ScreenManager.RemoveScreen(this);
                }
            }
            else
            {
                counting = 0;
            }











            // The states are saved last, after every check. This way the next Update compares
            // against exactly this frame's input; saving them earlier would make every press look
            // as if it were already held.
            preOne = currentOne;
            preTwo = currentTwo;
            preThree = currentThree;
            preFour = currentFour;
            preKeyboardState = keyboardState;



            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }


        /// <summary>
        /// Draws each seat's panel in a fixed 2x2 layout. The image shown comes from the seat's
        /// cursor index, so a browsing seat shows the role under its cursor and a confirmed seat
        /// shows the role it claimed.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Panel positions are fixed pixel coordinates around this point and are not scaled to
            // the viewport.
            Vector2 center = new Vector2(640f, 360f);

            // The resulting top-left corners are one (45, 33), two (643, 33), three (45, 363) and
            // four (643, 363). The ±3 nudges leave a 6-pixel gap between neighbouring panels.
            Vector2 playerOneVector = center + new Vector2(-445f - 147f, -243f - 81f) + new Vector2(-3, -3);
            Vector2 playerTwoVector = center + new Vector2(0, -243f - 81f) + new Vector2(3, -3);
            Vector2 playerThreeVector = center + new Vector2(-445f - 147f, 0) + new Vector2(-3, 3);
            Vector2 playerFourVector = center + new Vector2(3, 3);


            spriteBatch.Begin();


            if (playerOneJoined)
            {

                // White times 1 draws the image untinted and fully opaque.
                spriteBatch.Draw(characters[playerOneIndex], playerOneVector,
                        new Color(255, 255, 255) * 1);
                // The ready image is drawn over the role image at the same spot, so it has to come
                // after it within this Begin/End pair.
                if (playerOneSelected)
                    spriteBatch.Draw(ready, playerOneVector,
                        new Color(255, 255, 255) * 1);
            }
            else
            {
                // A seat that has not joined shows the join prompt.
                spriteBatch.Draw(toJoin, playerOneVector,
                        new Color(255, 255, 255) * 1);
            }


            if (playerTwoJoined)
            {

                spriteBatch.Draw(characters[playerTwoIndex], playerTwoVector,
                        new Color(255, 255, 255) * 1);
                if (playerTwoSelected)
                    spriteBatch.Draw(ready, playerTwoVector,
                        new Color(255, 255, 255) * 1);
            }
            else
            {
                spriteBatch.Draw(toJoin, playerTwoVector,
                        new Color(255, 255, 255) * 1);
            }

            if (playerThreeJoined)
            {

                spriteBatch.Draw(characters[playerThreeIndex], playerThreeVector,
                        new Color(255, 255, 255) * 1);
                if (playerThreeSelected)
                    spriteBatch.Draw(ready, playerThreeVector,
                        new Color(255, 255, 255) * 1);
            }
            else
            {
                spriteBatch.Draw(toJoin, playerThreeVector,
                        new Color(255, 255, 255) * 1);
            }

            if (playerFourJoined)
            {

                spriteBatch.Draw(characters[playerFourIndex], playerFourVector,
                        new Color(255, 255, 255) * 1);
                if (playerFourSelected)
                    spriteBatch.Draw(ready, playerFourVector,
                        new Color(255, 255, 255) * 1);
            }
            else
            {
                spriteBatch.Draw(toJoin, playerFourVector,
                        new Color(255, 255, 255) * 1);
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }

        

        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Game.Exit ends the whole game, not only this screen.
            ScreenManager.Game.Exit();
        }


        /// <summary>
        /// The override is empty, so a cancel routed here does nothing. Leaving this screen is
        /// handled in Update through B or Escape.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
     
           
        }


        /// <summary>
        /// Empty: choices on this screen are made through the per-seat input in Update, not through
        /// menu entries.
        /// </summary>
        protected override void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            
        }
    }
}
