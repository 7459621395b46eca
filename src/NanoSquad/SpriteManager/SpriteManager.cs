/*
 * Runs one stage of play. It keeps every live sprite in lists sorted by role: background, player
 * aircraft, enemies, each side's shots, shields and other game elements, score labels and dead
 * aircraft. Update moves everything forward one frame in Draw's layer order's counterpart
 * sequence: it reads input, swaps aircraft, regenerates and respawns from a shared life pool,
 * updates each sprite, then runs CollisionDetection, which applies damage, merges aircraft or
 * enemies and calls KillPlayer or KillEnemy. Collision and the kill methods queue changes in
 * ToBeAddedSprites, ToBeRemovedSprites and SwitchShots instead of editing the lists they loop
 * over, and Update applies those queues afterwards. Geometry helpers at the end decide overlap
 * from circles, points and triangle lists.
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

using NanoSquad.ControlledSprites;
using NanoSquad.AutomatedSprites;
using NanoSquad.GameScreens;
using NanoSquad.Stages;
using NanoSquad;
using NanoSquad.Particles;
using GameStateManagement;
using NanoSquad.GameElements;
namespace NanoSquad.SpriteManager
{
    /// <summary>
    /// The constructor builds the whole stage from GameData; afterwards Update advances one frame
    /// and Draw renders the current state. The public lists, HUDs and aircraft are reachable by the
    /// sprites, stage and HUDs, which each receive this manager in their Update calls.
    /// </summary>
    public class SpriteManager
    {
        #region Declarations and Properties

        // Counter

        private int playerHitCounter = 0;

        // Fonts
        public SpriteFont font;
        /// <summary>
        /// Status text drawn in yellow at (10, 650) every frame; it starts empty and is set only by
        /// PauseResume in this class.
        /// </summary>
        public String message;

        // List of Sprites held by the SpriteManager

        public List<Sprite> BackgroundElements;
        /// <summary>
        /// Sprites of type GameElement, such as player and enemy shields; CollisionDetection tests
        /// each one against the opposing side's shots according to its Owner.
        /// </summary>
        public List<Sprite> GameElements;
        /// <summary>
        /// Live enemies. An enemy leaves this list when KillEnemy or the off-screen sweep queues
        /// it; multi-part enemies also have their wing parts listed here, and those are removed
        /// together with the body.
        /// </summary>
        public List<Sprite> EnemySprites;
        /// <summary>
        /// The aircraft currently flown. It holds only the selected aircraft at start; switching
        /// swaps entries directly, and merges queue a combined aircraft in place of its parts.
        /// GetAircraftWithIndex also requires membership here.
        /// </summary>
        public List<Sprite> PlayerSprites;
        /// <summary>
        /// Shots whose Owner is an Enemy. Membership follows the Owner at the moment a shot is
        /// queued, and a bounced shot is moved to the other list by the SwitchShots pass.
        /// </summary>
        public List<Sprite> EnemyShots;
        /// <summary>
        /// Shots whose Owner is a PlayerAircraft; tested against enemies and enemy shields each
        /// frame.
        /// </summary>
        public List<Sprite> PlayerShots;
        /// <summary>
        /// Floating score labels made by KillEnemy; drawn and updated each frame until queued for
        /// removal.
        /// </summary>
        public List<Sprite> ScoreList;
        /// <summary>
        /// Sprites to add, applied near the end of Update after collision and routed by type into
        /// the lists above, so nothing is inserted into a list while it is being enumerated.
        /// </summary>
        public List<Sprite> ToBeAddedSprites;
        /// <summary>
        /// Sprites to remove, applied last in Update. A sprite may be queued more than once in a
        /// frame; the second List.Remove simply finds nothing, so duplicates do no harm.
        /// </summary>
        public List<Sprite> ToBeRemovedSprites;
        /// <summary>
        /// Base aircraft that have died and wait to respawn. Its count compared with
        /// GameData.numberOfPlayers drives the game-over check and the 120-frame automatic respawn;
        /// their HUDs stay drawn and updated.
        /// </summary>
        public List<Sprite> DeadPlayerAircraft;
        /// <summary>
        /// The four player HUDs in player order, walked by the fade that dims a HUD when an
        /// aircraft flies over it.
        /// </summary>
        public List<Sprite> PlayerHUDs;
        /// <summary>
        /// Shots bounced by a RepelShield this frame. Their Owner has not changed yet; after
        /// collision Update moves each to the other side's list and sets Owner from ShieldOwner.
        /// </summary>
        public List<Sprite> SwitchShots;

        // Main SpriteManage controled and managed Sprites

        public SpriteTexture spriteTexture; // Held Textures
        /// <summary>
        /// Source of the content loader, the component collection the particle systems join, and
        /// the shared sound manager.
        /// </summary>
        public GameStateManagementGame NanoSquadGame;



        // Sound Manager Needed for SpriteManager to deliver sound and music functions
        public SoundManager.SoundManager soundManager;


        // Local Xbox 360 Controller Input Status

        private GamePadState gamePadState;
        /// <summary>
        /// Player one's pad from the previous frame, saved at the end of Update; a swap fires only
        /// on the frame a D-pad button goes from up to down, so holding it does not repeat.
        /// </summary>
        private GamePadState PreviousGamePadState;

        // Play pause options

        private bool isPaused;
        /// <summary>
        /// Set once the blackout overlay reaches full opacity, whichever path started the blackout:
        /// a boss removal or the all-players-dead check.
        /// </summary>
        public bool BossIsDead = false;

        /// <summary>
        /// The particle systems are registered with the game's component collection in the
        /// constructor; this class itself only calls AddParticles on them at a position. explosion
        /// marks kills, missile hits and broken shields.
        /// </summary>
        public ParticleSystem explosion;
        /// <summary>
        /// Sparks mark shots hitting aircraft, enemies and shields, and shots bounced by a repel
        /// shield.
        /// </summary>
        private ParticleSystem spark;
        /// <summary>
        /// Smoke marks aircraft merges, enemy merges and broken enemy shields.
        /// </summary>
        public ParticleSystem smoke;
        /// <summary>
        /// Used for MOAB and GuidedMissile impacts, just before their Explode call.
        /// </summary>
        public ParticleSystem bigExplosion;
        /// <summary>
        /// Keyboard this frame; player one may swap aircraft with keys 1 to 4, and Enter respawns
        /// dead aircraft.
        /// </summary>
        private KeyboardState keyboardState;
        /// <summary>
        /// Keyboard from the previous frame, for the same up-to-down edge test used on the pad.
        /// </summary>
        private KeyboardState previousKeyboardState;

        // Game Entities

        public Stage Stage;
        /// <summary>
        /// The four player aircraft are built in the constructor whether or not they were selected,
        /// so a swap or a quad merge can bring in any of them.
        /// </summary>
        public Speed speed;
        public Hunter hunter;
        public Defender defender;
        public Attacker attcker;
        /// <summary>
        /// Each HUD belongs to one aircraft: hud1 to the attacker, hud2 to the defender, hud3 to
        /// the speed aircraft, hud4 to the hunter.
        /// </summary>
        public HUD hud1;
        public HUD hud2;
        public HUD hud3;
        public HUD hud4;
        /// <summary>
        /// Boss health display; updated and drawn every frame.
        /// </summary>
        public BossHUD bossHUD;
        /// <summary>
        /// Built last in the constructor with a reference to this manager; Update sets its
        /// justSwitched flag on every aircraft swap.
        /// </summary>
        public AircraftSwitcher aircraftSwitcher;
        /// <summary>
        /// Shared meter: each enemy kill by a player adds one up to MaxScore, and a full meter is
        /// required for a quad merge, which resets it to 0.
        /// </summary>
        public QuadHUD quadHud;
        /// <summary>
        /// Frames left before the kill explosion sound may play again; KillPlayer sets 4, KillEnemy
        /// sets explosionLimit, and Update counts it down.
        /// </summary>
        public int killingExplosionCounter;


        /// <summary>
        /// Frames counted while every player's aircraft is dead; on the frame it equals 120 the
        /// dead are respawned and it is reset.
        /// </summary>
        public int allPlayersDeadWaitingTime;

        /// <summary>
        /// Cooldown in frames after an enemy kill sound; another kill within that time makes no
        /// sound.
        /// </summary>
        public int explosionLimit = 10;

        /// <summary>
        /// Cooldown for the shield hit sound, set to 4 after it plays.
        /// </summary>
        private int numberOfShieldSounds;
        /// <summary>
        /// Cooldown for repel-shield sounds: 10 after a bounce sound, 4 after the shield-off sound.
        /// </summary>
        private int numberOfRepelSound;
        /// <summary>
        /// Counted down by one per frame until zero; this class only resets it to zero in the
        /// constructor.
        /// </summary>
        public int numberOfEnemyShots;

        /// <summary>
        /// Respawns shared by all players, starting from GameData.Difficulity2. Each respawn takes
        /// one; when it is 0 and all players are dead the stage ends. Drawn near the top centre of
        /// the screen.
        /// </summary>
        private int LifePool;

        /// <summary>
        /// Alpha of the full-screen black overlay. It starts at 255, so the stage fades in one step
        /// per frame and takes 255 frames to clear; the guards in Update keep this byte between 0
        /// and 255.
        /// </summary>
        private byte blackoutOpacity = 255;

        /// <summary>
        /// When true the overlay darkens one step per frame instead of clearing.
        /// </summary>
        private bool blackout = false;
        /// <summary>
        /// Raised together with the blackout when all players are dead and no lives remain.
        /// </summary>
        public bool goToStageSelection = false;

        /// <summary>
        /// Previous-frame pads of players two to four, saved after the swapping chain each frame.
        /// </summary>
        private GamePadState previousPlayer2State;
        private GamePadState previousPlayer3State;
        private GamePadState previousPlayer4State;

        /// <summary>
        /// Frames since the stage began; every 120th frame, starting with the first, aircraft not
        /// being flown regain health and nano points.
        /// </summary>
        private int aircraftRegenCounter;
        /// <summary>
        /// Scratch list of respawned aircraft. They are taken out of DeadPlayerAircraft only after
        /// its loop ends, because removing inside a foreach would throw.
        /// </summary>
        private List<PlayerAircraft> deadRemove = new List<PlayerAircraft>();
        #endregion

        #region Initialization

        /// <summary>
        /// Creates all the spirite for Nano Squad
        /// </summary>
        //  Create an instance for NanoSquad

        // Loading all sprites
        public SpriteManager(GameStateManagementGame NanoSquadGame) 
        {
            // The lists are created before anything else, so no later step meets a null list.
            this.NanoSquadGame = NanoSquadGame;
            this.BackgroundElements = new List<Sprite>();
            this.GameElements = new List<Sprite>();
            this.EnemySprites = new List<Sprite>();

            // Self-Controlled Sprites
            this.PlayerSprites = new List<Sprite>();
            this.EnemyShots = new List<Sprite>();
            this.PlayerShots = new List<Sprite>();

            this.ScoreList = new List<Sprite>();
            this.ToBeAddedSprites = new List<Sprite>();
            this.ToBeRemovedSprites = new List<Sprite>();
            this.DeadPlayerAircraft = new List<Sprite>();
            this.PlayerHUDs = new List<Sprite>();
            this.SwitchShots = new List<Sprite>();

            // Every HUD and aircraft below takes its textures from this object, so it must exist
            // first.
            spriteTexture = new SpriteTexture(NanoSquadGame);
            soundManager = NanoSquadGame.soundManager;


            // Stops whatever is playing in the Music sound category as play begins.
            soundManager.soundPlayer.stopCat("Music");

            message = "";

            // The font must load before the HUDs, which each take it.
            font = this.NanoSquadGame.Content.Load<SpriteFont>("Fonts\\MenuFont");

            // Registering each system with Components hands its per-frame work to the game; this
            // manager never updates or draws them itself.
            explosion = new ExplosionParticleSystem(NanoSquadGame, 20,"Sprites\\explosion");
            NanoSquadGame.Components.Add(explosion);

            bigExplosion = new BigExplosionParticleSystem(NanoSquadGame, 20, "Sprites\\explosion");
            NanoSquadGame.Components.Add(bigExplosion);

            spark = new SparkParticleSystem(NanoSquadGame, 20, "Sprites\\spark");
            NanoSquadGame.Components.Add(spark);

            smoke = new ExplosionSmokeParticleSystem(NanoSquadGame, 20, "Sprites\\smoke");
            NanoSquadGame.Components.Add(smoke);

            // Player keyboard

            this.keyboardState = new KeyboardState();
            // All four HUDs share the same bar, frame and blood textures and differ only in their
            // portrait texture and PlayerIndex.
            this.hud1 = new HUD(spriteTexture.T_Bars,
                spriteTexture.T_HealthBar1,
                spriteTexture.T_HealthBar2,
                spriteTexture.T_NanoBar1,
                spriteTexture.T_NanoBar2,
                spriteTexture.T_ExpBar1,
                spriteTexture.T_ExpBar2,
                spriteTexture.T_PictureBase,
                spriteTexture.T_Lockon,
                spriteTexture.T_WeaponSelection,
                spriteTexture.T_NullImage,
                spriteTexture.T_BloodStrap,
                PlayerIndex.One, font);
            this.hud2 = new HUD(spriteTexture.T_Bars,
                spriteTexture.T_HealthBar1,
                spriteTexture.T_HealthBar2,
                spriteTexture.T_NanoBar1,
                spriteTexture.T_NanoBar2,
                spriteTexture.T_ExpBar1,
                spriteTexture.T_ExpBar2,
                spriteTexture.T_PictureBase,
                spriteTexture.T_Tieria,
                spriteTexture.T_WeaponSelection,
                spriteTexture.T_NullImage,
                spriteTexture.T_BloodStrap,
                PlayerIndex.Two, font);
            this.hud3 = new HUD(spriteTexture.T_Bars,
               spriteTexture.T_HealthBar1,
               spriteTexture.T_HealthBar2,
               spriteTexture.T_NanoBar1,
               spriteTexture.T_NanoBar2,
               spriteTexture.T_ExpBar1,
               spriteTexture.T_ExpBar2,
               spriteTexture.T_PictureBase,
               spriteTexture.T_Setsuna,
               spriteTexture.T_WeaponSelection,
               spriteTexture.T_NullImage,
               spriteTexture.T_BloodStrap, 
               PlayerIndex.Three, font);
            this.hud4 = new HUD(spriteTexture.T_Bars,
               spriteTexture.T_HealthBar1,
               spriteTexture.T_HealthBar2,
               spriteTexture.T_NanoBar1,
               spriteTexture.T_NanoBar2,
               spriteTexture.T_ExpBar1,
               spriteTexture.T_ExpBar2,
               spriteTexture.T_PictureBase,
               spriteTexture.T_Allulia,
               spriteTexture.T_WeaponSelection,
               spriteTexture.T_NullImage,
               spriteTexture.T_BloodStrap,
               PlayerIndex.Four, font);
            this.bossHUD = new BossHUD(spriteTexture.T_BossHudBar, spriteTexture.T_BossHudFrame, spriteTexture.T_blank);

            // Added in player order one to four; the HUD fade in CollisionDetection walks this
            // list.
            PlayerHUDs.Add(hud1);
            PlayerHUDs.Add(hud2);
            PlayerHUDs.Add(hud3);
            PlayerHUDs.Add(hud4);
            // Initializing aircrafts for player
            attcker = new Attacker(GameData.AttakerPlayerIndex,
                spriteTexture.T_Attacker,
                hud1);
            // Each aircraft takes its player index from GameData and its HUD from above: attacker
            // with hud1, defender with hud2, speed with hud3, hunter with hud4.
            defender = new Defender(GameData.DefenderPlayerIndex,
                spriteTexture.T_Defender,
                hud2);
            speed = new Speed(GameData.SpeederPlayerIndex,
                spriteTexture.T_Speed,
                hud3);
            hunter = new Hunter(GameData.HunterPlayerIndex,
                spriteTexture.T_Hunter,
                hud4);

            #region Adding player-controlled aircraft

            // Only aircraft picked in GameData enter PlayerSprites; the rest stay built but are
            // neither updated nor drawn until a swap or quad merge uses them.
            if (GameData.attakerSelected)
                PlayerSprites.Add(attcker);

            if (GameData.defenderSelected)
                PlayerSprites.Add(defender);

            if (GameData.speederSelected)
                PlayerSprites.Add(speed);

            if (GameData.hunterSelected)
                PlayerSprites.Add(hunter);

            // isActive marks an aircraft as being flown; GetAircraftWithIndex, the swap checks and
            // regeneration all test it.
            foreach (Sprite player in PlayerSprites)
            {
                player.isActive = true;
            }

            #endregion

            // Aircraft compining meter
            this.quadHud = new QuadHUD(spriteTexture.T_QuadHudCircle,
                spriteTexture.T_QuadHudAircraft,
                spriteTexture.T_QuadHudGlow,
                font);


            // Choosing stage player has selected

            this.Stage = new Stage(NanoSquadGame, GameData.stage);

            // Adding background elements of the stage and its clouds
            BackgroundElements.Add(Stage.bg1);
            // Both backgrounds go in for every stage; clouds are added for every stage except
            // Four.
            BackgroundElements.Add(Stage.bg2);
            if (GameData.stage != NanoSquadStages.Four)
            {
                BackgroundElements.Add(Stage.clouds1);
                BackgroundElements.Add(Stage.clouds2);
            }
            // Counters

            killingExplosionCounter = 0;
            allPlayersDeadWaitingTime = 0;
            numberOfEnemyShots = 0;

            // The tutorial starts with a full quad meter, so a quad merge can be made at once.
            if (GameData.stage == NanoSquadStages.Tutorial)
                quadHud.Score = quadHud.MaxScore;

            // Lives are pooled for all players rather than kept per player.
            LifePool = GameData.Difficulity2;

            // Made last so the switcher receives a manager whose aircraft, HUDs and lists are all
            // in place.
            aircraftSwitcher = new AircraftSwitcher(this);
        }
        #endregion

        #region Draw Method
        /// <summary>
        /// Draws sprites to the screen.
        /// </summary>

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // Layers are painted back to front: background, enemy shots, enemies, player shots,
            // live aircraft, game elements, HUDs, score labels, dead aircraft, text, the three
            // overlay HUDs, the life count and finally the blackout, which therefore covers
            // everything.
            foreach (Sprite bgElement in BackgroundElements)
            {
                bgElement.Draw(spriteBatch, gameTime);
            }

            // These loops cast each entry, so EnemyShots must hold only Shots and EnemySprites
            // only Enemy, or Draw throws.
            foreach (Shots enemyShot in EnemyShots)
            {
                enemyShot.Draw(spriteBatch, gameTime);
            }

            foreach (Enemy sprite in EnemySprites)
            {
                sprite.Draw(spriteBatch, gameTime);
            }

            foreach (Shots playerShot in PlayerShots)
            {
                playerShot.Draw(spriteBatch, gameTime);
            }
            foreach (Sprite sprite in PlayerSprites)
            {
                sprite.Draw(spriteBatch, gameTime);
            }
            foreach (Sprite Element in GameElements)
            {
                Element.Draw(spriteBatch, gameTime);
            }

            // HUDs of live aircraft are drawn after every sprite so they sit on top; each entry of
            // PlayerSprites must be a PlayerAircraft for this cast.
            foreach (PlayerAircraft playerHUD in PlayerSprites)
            {
                playerHUD.DrawHud(spriteBatch, gameTime);
            }

            // Dead aircraft still show their HUDs, and further below the aircraft themselves are
            // drawn over the score labels.
            foreach (PlayerAircraft playerHUD in DeadPlayerAircraft)
            {
                playerHUD.DrawHud(spriteBatch, gameTime);
            }

            foreach (Score score in ScoreList)
            {
                score.Draw(spriteBatch, gameTime);
            }
            
            foreach (PlayerAircraft playerHUD in DeadPlayerAircraft)
            {
                playerHUD.Draw(spriteBatch, gameTime);
            }

            spriteBatch.DrawString(font, message.ToString(), new Vector2(10, 650), Color.Yellow);
            quadHud.Draw(spriteBatch, gameTime);
            bossHUD.Draw(spriteBatch, gameTime);
            aircraftSwitcher.Draw(spriteBatch, gameTime);
            
            // LifePool is turned into text once and reused for all five passes.
            string LP = LifePool.ToString();
            // The count is drawn four times in black, shifted one pixel left, right, up and down,
            // then once in white on top, giving an outlined number. Using half the measured size
            // as origin centres the text on (640, 130).
            spriteBatch.DrawString(font, LP, new Vector2(641, 130), new Color(0, 0, 0, 255), 0, font.MeasureString(LP) / 2, 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, LP, new Vector2(639, 130), new Color(0, 0, 0, 255), 0, font.MeasureString(LP) / 2, 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, LP, new Vector2(640, 129), new Color(0, 0, 0, 255), 0, font.MeasureString(LP) / 2, 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, LP, new Vector2(640, 131), new Color(0, 0, 0, 255), 0, font.MeasureString(LP) / 2, 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(font, LP, new Vector2(640, 130), new Color(255, 255, 255, 255), 0, font.MeasureString(LP) / 2, 1, SpriteEffects.None, 0);

            // The overlay is drawn last with alpha blackoutOpacity: 255 hides the whole frame, 0
            // leaves it untouched.
            spriteBatch.Draw(spriteTexture.T_blackBackground, Vector2.Zero, null,
                new Color(255, 255, 255, (int)blackoutOpacity), 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 0f);
        }
        #endregion

        #region Player Controlling Methods

        // Check if there is a player with a certain index and return its aircraft

        public PlayerAircraft GetAircraftWithIndex(PlayerIndex index)
        {
            // Checks the four aircraft in the fixed order attacker, hunter, defender, speed and
            // returns the first that has the index, is active and is in PlayerSprites. A player
            // flying a merged aircraft gets null, because their base aircraft has been removed
            // from PlayerSprites, and that keeps them out of swapping.
            if (attcker.playerIndex == index && attcker.isActive && PlayerSprites.Contains(attcker))
                return attcker;
            if (hunter.playerIndex == index && hunter.isActive && PlayerSprites.Contains(hunter))
                return hunter;
            if (defender.playerIndex == index && defender.isActive && PlayerSprites.Contains(defender))
                return defender;
            if (speed.playerIndex == index && speed.isActive && PlayerSprites.Contains(speed))
                return speed;

            // null means the player has no aircraft in play: not selected, dead, or merged.
            return null;
        }
        #endregion

        #region Update Method

        /// <summary>
        /// This method updates all existed sprites in each game cycle of NanoSquad.
        /// Here is where all processes are called, sprite information are provided 
        /// and intersection detection are occured.
        /// 
        /// Plus it controll the way a player switches aircrafts
        /// </summary>
        /// 

        public void Update(GameTime gameTime)
        {
            // Shake.shakeIt runs every frame; the removal pass for player aircraft below sets
            // Shake.isShake.
            Shake.shakeIt();
            // Update sounds
            soundManager.Update();

            // Get keyboard update
            keyboardState = Keyboard.GetState();

            // Get gamepad update
            gamePadState = GamePad.GetState(PlayerIndex.One);

            // Update aircraft switcher

            aircraftSwitcher.Update();

            #region Screen Effects

            // Screen blackout on boss death
            if (blackout)
            {

                // While blackout is set, opacity climbs one step per frame; from 0 it takes 255
                // frames to reach 255, at which point BossIsDead is raised.
                if (blackoutOpacity < 255)
                {
                    blackoutOpacity++;
                }
                if (blackoutOpacity == 255)
                {
                    BossIsDead = true;
                }
            }
            else if (blackoutOpacity > 0)
            {
                // Otherwise the overlay clears one step per frame, which also gives the fade-in
                // from the initial 255.
                blackoutOpacity--;
            }
            #endregion

            #region Controling sounds overlap by time counting

            // Sound cooldowns tick down by one per frame and stop at zero; a sound may play again
            // only once its counter is back at zero.
            if (killingExplosionCounter > 0) { killingExplosionCounter--; }
            if (numberOfShieldSounds > 0) { numberOfShieldSounds--; }
            if (numberOfRepelSound > 0) { numberOfRepelSound--; }
            if (numberOfEnemyShots > 0) { numberOfEnemyShots--; }

            #endregion

            #region Counting for dead players

            // Game over: for example with two players both in DeadPlayerAircraft and LifePool at
            // 0, the stage blacks out and goToStageSelection is raised.
            if ((DeadPlayerAircraft.Count == GameData.numberOfPlayers) && LifePool == 0)
            {
                blackout = true;
                goToStageSelection = true;
            }
            
            #endregion


            #region Update Player Inputs and Controlls (Switching only - Shooting is done inside items update)

            // Save the states of other player to currentstate

            GamePadState currentPlayer2State = GamePad.GetState(PlayerIndex.Two);
            // Pads of players two to four are read here; player one's was read above, and only
            // player one may also use the keyboard.
            GamePadState currentPlayer3State = GamePad.GetState(PlayerIndex.Three);
            GamePadState currentPlayer4State = GamePad.GetState(PlayerIndex.Four);

            // Get the player aircraft with the current index
            PlayerAircraft player1 = GetAircraftWithIndex(PlayerIndex.One);
            // Resolved once per frame before any swap, so a swap made below shows in these lookups
            // only on the next frame.
            PlayerAircraft player2 = GetAircraftWithIndex(PlayerIndex.Two);
            PlayerAircraft player3 = GetAircraftWithIndex(PlayerIndex.Three);
            PlayerAircraft player4 = GetAircraftWithIndex(PlayerIndex.Four);

            // Only one switch is done per game cycle

            #region Player 1

            if (player1 != null &&
                ((gamePadState.IsButtonDown(Buttons.DPadUp) && PreviousGamePadState.IsButtonUp(Buttons.DPadUp)) || 
                 (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1))) &&
                player1.merged == false && player1.HealthPoints > 0 && player1.isActive && defender.isActive == false)
            {
                // The blocks for all four players form one if/else chain, so at most one swap
                // happens per frame. A swap needs a fresh press, an unmerged, living, active
                // current aircraft and a target nobody is flying. The current aircraft leaves
                // PlayerSprites directly, which is allowed here because no loop is running over
                // the list; it turns inactive and so starts to regenerate.
                PlayerSprites.Remove(player1);
                PlayerSprites.Add(defender);
                // Position and index are copied from the aircraft being left, so the new one
                // appears in place and answers to the same pad.
                defender.position = player1.position;
                defender.playerIndex = player1.playerIndex;
                player1.isActive = false;
                defender.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player1 != null &&
                ((gamePadState.IsButtonDown(Buttons.DPadDown) && PreviousGamePadState.IsButtonUp(Buttons.DPadDown)) || 
                 (keyboardState.IsKeyDown(Keys.D2) && previousKeyboardState.IsKeyUp(Keys.D2))) &&
                player1.merged == false && player1.HealthPoints > 0 && player1.isActive && attcker.isActive == false)
            {
                PlayerSprites.Remove(player1);
                PlayerSprites.Add(attcker);
                // When the attacker comes back and its shots list has at least three entries, the
                // third entry is treated as a ChargingRifle and its three rifle references are
                // cleared.
                if (attcker.shots.Count > 2)
                {
                    ((ChargingRifle)attcker.shots[2]).rifle = null;
                    ((ChargingRifle)attcker.shots[2]).rifle2 = null;
                    ((ChargingRifle)attcker.shots[2]).rifle3 = null;
                }
                attcker.position = player1.position;
                attcker.playerIndex = player1.playerIndex;
                player1.isActive = false;
                attcker.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player1 != null &&
                ((gamePadState.IsButtonDown(Buttons.DPadLeft) && PreviousGamePadState.IsButtonUp(Buttons.DPadLeft)) || 
                 (keyboardState.IsKeyDown(Keys.D3) && previousKeyboardState.IsKeyUp(Keys.D3))) &&
                player1.merged == false && player1.HealthPoints > 0 && player1.isActive && speed.isActive == false)
            {
                PlayerSprites.Remove(player1);
                PlayerSprites.Add(speed);
                speed.position = player1.position;
                speed.playerIndex = player1.playerIndex;
                player1.isActive = false;
                speed.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player1 != null &&
                ((gamePadState.IsButtonDown(Buttons.DPadRight) && PreviousGamePadState.IsButtonUp(Buttons.DPadRight)) || 
                 (keyboardState.IsKeyDown(Keys.D4) && previousKeyboardState.IsKeyUp(Keys.D4))) &&
                player1.merged == false && player1.HealthPoints > 0 && player1.isActive && hunter.isActive == false)
            {
                PlayerSprites.Remove(player1);
                PlayerSprites.Add(hunter);
                hunter.position = player1.position;
                hunter.playerIndex = player1.playerIndex;
                player1.isActive = false;
                hunter.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            #endregion

            #region Player 2

            else if (player2 != null && currentPlayer2State.IsButtonDown(Buttons.DPadUp) && previousPlayer2State.IsButtonUp(Buttons.DPadUp) &&
                player2.merged == false && player2.HealthPoints > 0 && player2.isActive && defender.isActive == false)
            {
                // Players two to four use only their own pad, compared with the state saved below.
                // These are else-branches of player one's chain, so a press on a frame where an
                // earlier branch swaps is lost: the previous states are saved anyway and the press
                // no longer counts as new.
                PlayerSprites.Remove(player2);
                PlayerSprites.Add(defender);
                defender.position = player2.position;
                defender.playerIndex = player2.playerIndex;
                player2.isActive = false;
                defender.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player2 != null && currentPlayer2State.IsButtonDown(Buttons.DPadDown) && previousPlayer2State.IsButtonUp(Buttons.DPadDown) &&
                player2.merged == false && player2.HealthPoints > 0 && player2.isActive && attcker.isActive == false)
            {
                PlayerSprites.Remove(player2);
                PlayerSprites.Add(attcker);
                if (attcker.shots.Count > 2)
                {
                    ((ChargingRifle)attcker.shots[2]).rifle = null;
                    ((ChargingRifle)attcker.shots[2]).rifle2 = null;
                    ((ChargingRifle)attcker.shots[2]).rifle3 = null;
                }
                attcker.position = player2.position;
                attcker.playerIndex = player2.playerIndex;
                player2.isActive = false;
                attcker.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player2 != null && currentPlayer2State.IsButtonDown(Buttons.DPadLeft) && previousPlayer2State.IsButtonUp(Buttons.DPadLeft) &&
                player2.merged == false && player2.HealthPoints > 0 && player2.isActive && speed.isActive == false)
            {
                PlayerSprites.Remove(player2);
                PlayerSprites.Add(speed);
                speed.position = player2.position;
                speed.playerIndex = player2.playerIndex;
                player2.isActive = false;
                speed.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player2 != null && currentPlayer2State.IsButtonDown(Buttons.DPadRight) && previousPlayer2State.IsButtonUp(Buttons.DPadRight) &&
                player2.merged == false && player2.HealthPoints > 0 && player2.isActive && hunter.isActive == false)
            {
                PlayerSprites.Remove(player2);
                PlayerSprites.Add(hunter);
                hunter.position = player2.position;
                hunter.playerIndex = player2.playerIndex;
                player2.isActive = false;
                hunter.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            #endregion

            #region Player 3

            else if (player3 != null && currentPlayer3State.IsButtonDown(Buttons.DPadUp) && previousPlayer3State.IsButtonUp(Buttons.DPadUp) &&
                player3.merged == false && player3.HealthPoints > 0 && player3.isActive && defender.isActive == false)
            {
                PlayerSprites.Remove(player3);
                PlayerSprites.Add(defender);
                defender.position = player3.position;
                defender.playerIndex = player3.playerIndex;
                player3.isActive = false;
                defender.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player3 != null && currentPlayer3State.IsButtonDown(Buttons.DPadDown) && previousPlayer3State.IsButtonUp(Buttons.DPadDown) &&
                player3.merged == false && player3.HealthPoints > 0 && player3.isActive && attcker.isActive == false)
            {
                PlayerSprites.Remove(player3);
                PlayerSprites.Add(attcker);
                if (attcker.shots.Count > 2)
                {
                    ((ChargingRifle)attcker.shots[2]).rifle = null;
                    ((ChargingRifle)attcker.shots[2]).rifle2 = null;
                    ((ChargingRifle)attcker.shots[2]).rifle3 = null;
                }
                attcker.position = player3.position;
                attcker.playerIndex = player3.playerIndex;
                player3.isActive = false;
                attcker.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player3 != null && currentPlayer3State.IsButtonDown(Buttons.DPadLeft) && previousPlayer3State.IsButtonUp(Buttons.DPadLeft) &&
                player3.merged == false && player3.HealthPoints > 0 && player3.isActive && speed.isActive == false)
            {
                PlayerSprites.Remove(player3);
                PlayerSprites.Add(speed);
                speed.position = player3.position;
                speed.playerIndex = player3.playerIndex;
                player3.isActive = false;
                speed.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player3 != null && currentPlayer3State.IsButtonDown(Buttons.DPadRight) && previousPlayer3State.IsButtonUp(Buttons.DPadRight) &&
                player3.merged == false && player3.HealthPoints > 0 && player3.isActive && hunter.isActive == false)
            {
                PlayerSprites.Remove(player3);
                PlayerSprites.Add(hunter);
                hunter.position = player3.position;
                hunter.playerIndex = player3.playerIndex;
                player3.isActive = false;
                hunter.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            #endregion

            #region Player 4

            else if (player4 != null && currentPlayer4State.IsButtonDown(Buttons.DPadUp) && previousPlayer4State.IsButtonUp(Buttons.DPadUp) &&
                player4.merged == false && player4.HealthPoints > 0 && player4.isActive && defender.isActive == false)
            {
                PlayerSprites.Remove(player4);
                PlayerSprites.Add(defender);
                defender.position = player4.position;
                defender.playerIndex = player4.playerIndex;
                player4.isActive = false;
                defender.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player4 != null && currentPlayer4State.IsButtonDown(Buttons.DPadDown) && previousPlayer4State.IsButtonUp(Buttons.DPadDown) &&
                player4.merged == false && player4.HealthPoints > 0 && player4.isActive && attcker.isActive == false)
            {
                PlayerSprites.Remove(player4);
                PlayerSprites.Add(attcker);
                if (attcker.shots.Count > 2)
                {
                    ((ChargingRifle)attcker.shots[2]).rifle = null;
                    ((ChargingRifle)attcker.shots[2]).rifle2 = null;
                    ((ChargingRifle)attcker.shots[2]).rifle3 = null;
                }
                attcker.position = player4.position;
                attcker.playerIndex = player4.playerIndex;
                player4.isActive = false;
                attcker.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player4 != null && currentPlayer4State.IsButtonDown(Buttons.DPadLeft) && previousPlayer4State.IsButtonUp(Buttons.DPadLeft) &&
                player4.merged == false && player4.HealthPoints > 0 && player4.isActive && speed.isActive == false)
            {
                PlayerSprites.Remove(player4);
                PlayerSprites.Add(speed);
                speed.position = player4.position;
                speed.playerIndex = player4.playerIndex;
                player4.isActive = false;
                speed.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            else if (player4 != null && currentPlayer4State.IsButtonDown(Buttons.DPadRight) && previousPlayer4State.IsButtonUp(Buttons.DPadRight) &&
                player4.merged == false && player4.HealthPoints > 0 && player4.isActive && hunter.isActive == false)
            {
                PlayerSprites.Remove(player4);
                PlayerSprites.Add(hunter);
                hunter.position = player4.position;
                hunter.playerIndex = player4.playerIndex;
                player4.isActive = false;
                hunter.isActive = true;
                aircraftSwitcher.justSwitched = true;
            }

            #endregion

            #region Save States

            // Saved after the chain whichever branch ran, so each press counts as new for one
            // frame only.
            previousPlayer2State = currentPlayer2State;
            previousPlayer3State = currentPlayer3State;
            previousPlayer4State = currentPlayer4State;

            #endregion

            #endregion

            // Every 120 frames (frames 0, 120, 240 and so on) each aircraft not being flown
            // regains 5% of its maximum health and nano points, truncated to an int: a maximum of
            // 1000 gives 50, a maximum of 30 gives 1 (1.5 truncated).
            if (aircraftRegenCounter % 120 == 0)
            {
                if (!attcker.isActive)
                {
                    attcker.SetHP(attcker.HealthPoints + (int)(attcker.MaxHealthPoints * 0.05f));
                    attcker.SetNP(attcker.NanoPoints + (int)(attcker.MaxNanoPoints * 0.05f));
                }
                if (!hunter.isActive)
                {
                    hunter.SetHP(hunter.HealthPoints + (int)(hunter.MaxHealthPoints * 0.05f));
                    hunter.SetNP(hunter.NanoPoints + (int)(hunter.MaxNanoPoints * 0.05f));
                }
                if (!speed.isActive)
                {
                    speed.SetHP(speed.HealthPoints + (int)(speed.MaxHealthPoints * 0.05f));
                    speed.SetNP(speed.NanoPoints + (int)(speed.MaxNanoPoints * 0.05f));
                }
                if (!defender.isActive)
                {
                    defender.SetHP(defender.HealthPoints + (int)(defender.MaxHealthPoints * 0.05f));
                    defender.SetNP(defender.NanoPoints + (int)(defender.MaxNanoPoints * 0.05f));
                }
            }
            // Incremented after the test, so the very first frame, with the counter at 0, already
            // regenerates.
            aircraftRegenCounter++;

            // Count number of frames passed whilst all players are dead
            if (DeadPlayerAircraft.Count == GameData.numberOfPlayers)
            {
                // Counts up only while every player is dead; the respawn below fires on the exact
                // frame it equals 120.
                allPlayersDeadWaitingTime++;
            }

            #region Respawn all at once

            // Enter respawns the dead at once even while others live; otherwise all are respawned
            // once everyone has been dead for 120 frames. Lives are spent in list order: with
            // three dead and LifePool 2, the first two return and the third stays dead.
            if (keyboardState.IsKeyDown(Keys.Enter) || (DeadPlayerAircraft.Count == GameData.numberOfPlayers && allPlayersDeadWaitingTime == 120))
            {
                foreach (PlayerAircraft p in DeadPlayerAircraft)
                {
                    if (LifePool > 0)
                    {
                        // A respawn restores full health and nano points, calls Respawn, levels
                        // the rotation and sets JustSpawned, which makes CollisionDetection ignore
                        // enemy hits on it; SpawnCounter restarts and the HUD health bar position
                        // is set straight to targetHP.
                        p.SetHP(p.MaxHealthPoints);
                        p.SetNP(p.MaxNanoPoints);
                        p.alive = true;
                        p.Respawn();
                        p.rotation = 0f;
                        p.JustSpawned = true;
                        p.SpawnCounter = 0;
                        p.hud.HPposition.X = p.hud.targetHP;
                        // The aircraft is queued rather than added to PlayerSprites, so it joins
                        // the live list at the end of this frame's Update.
                        ToBeAddedSprites.Add(p);
                        LifePool--;
                        deadRemove.Add(p);
                    }
                }
                foreach (PlayerAircraft DR in deadRemove)
                {
                    DeadPlayerAircraft.Remove(DR);
                }
                deadRemove.Clear();
                // Reset so the 120-frame wait starts over if everyone dies again.
                allPlayersDeadWaitingTime = 0;

            }

            #endregion
            #region Back Button Respawn

            // Back on any pad respawns that player's own dead aircraft while lives remain. There
            // is no edge test, but a respawned aircraft leaves DeadPlayerAircraft right after this
            // loop, so holding Back spends no more lives on it.
            for (int PI = 0; PI < InputState.MaxInputs; PI++)
            {
                if (GamePad.GetState((PlayerIndex)PI).IsButtonDown(Buttons.Back))
                {
                    if (LifePool > 0)
                    {
                        foreach (PlayerAircraft p in DeadPlayerAircraft)
                        {
                            // LifePool is rechecked for each aircraft, so this loop takes no life
                            // when none are left.
                            if ((int)p.playerIndex == PI && LifePool > 0)
                            {
                                p.SetHP(p.MaxHealthPoints);
                                p.SetNP(p.MaxNanoPoints);
                                p.alive = true;

                                p.Respawn();
                                p.rotation = 0f;
                                p.JustSpawned = true;
                                p.SpawnCounter = 0;
                                p.hud.HPposition.X = p.hud.targetHP;

                                ToBeAddedSprites.Add(p);
                                deadRemove.Add(p);
                                LifePool--;
                            }
                        }
                    }

                }


            }
            // Removal from DeadPlayerAircraft waits until the pad loop is done, for the same
            // reason as above.
            foreach (PlayerAircraft p in deadRemove)
            {
                DeadPlayerAircraft.Remove(p);

            }
            deadRemove.Clear();
            #endregion

            #region Update each sprites

            // Every sprite is updated with this manager and the sound manager. These calls run
            // inside foreach loops over the lists, so anything a sprite adds or removes must go
            // through the ToBeAdded and ToBeRemoved queues; changing a list directly here would
            // throw.
            foreach (Sprite sprite in BackgroundElements)
                sprite.Update(gameTime, this, soundManager);

            foreach (Sprite Element in GameElements)
                Element.Update(gameTime, this, soundManager);

            foreach (Sprite player in PlayerSprites)
                player.Update(gameTime, this, soundManager);

            foreach (Sprite enemy in EnemySprites)
                enemy.Update(gameTime, this, soundManager);

            foreach (Shots playerShot in PlayerShots)
                playerShot.Update(gameTime, this, soundManager);

            foreach (Shots enemyShot in EnemyShots)
                enemyShot.Update(gameTime, this, soundManager);

            foreach (Score score in ScoreList)
                score.Update(gameTime, this, soundManager);

            // Dead aircraft update only their HUD and the vibration timeout; the aircraft
            // themselves do not move.
            foreach (PlayerAircraft playerHUD in DeadPlayerAircraft)
            {
                playerHUD.hud.Update(gameTime, this, soundManager);
                playerHUD.VibrateOffAfterTime();
            }

            // The stage and the overlay HUDs update after the sprites and before collision.
            Stage.Update(gameTime, this, soundManager);
            quadHud.Update(gameTime, this, soundManager);
            bossHUD.Update(gameTime, this, soundManager);

            #endregion

            #region Intersection Detection
            // Collision runs after all movement, so it sees this frame's positions, and before the
            // queues are applied, so it can keep looping over the lists while it kills and merges.
            CollisionDetection();

            #endregion

            #region Clean automatically removeable sprites

            // Add sprites to be added at the end of the game cycle
            foreach (Sprite TBA in ToBeAddedSprites)
            {
                // Queued sprites are routed by type: aircraft, enemies, shots by their Owner's
                // side, game elements and score labels. A sprite matching none of these, or a shot
                // whose Owner is neither an Enemy nor a PlayerAircraft, is dropped when the queue
                // is cleared.
                if (TBA is PlayerAircraft)
                {
                    PlayerSprites.Add(TBA);
                }
                else if (TBA is Enemy)
                {
                    EnemySprites.Add(TBA);
                }
                else if (TBA is Shots)
                {
                    Sprite owner = ((Shots)TBA).Owner;
                    if (owner is Enemy)
                    {
                        EnemyShots.Add(TBA);
                    }
                    else if (owner is PlayerAircraft)
                    {
                        PlayerShots.Add(TBA);
                    }
                }
                else if (TBA is GameElement)
                {
                    GameElements.Add(TBA);
                }
                else if (TBA is Score || TBA is Score2)
                {
                    ScoreList.Add(TBA);
                }

            }
            ToBeAddedSprites.Clear();

            // Remove faulty sprites at the end of the game cycle
            // And undo some effects from them

            foreach (Sprite sprite in SwitchShots)
            {
                // A bounced enemy shot switches sides: out of EnemyShots, Owner set to the player
                // who held the shield, into PlayerShots. ShieldOwner was filled in during
                // collision.
                if (((Shots)sprite).Owner is Enemy)
                {
                    EnemyShots.Remove(sprite);
                    ((Shots)sprite).Owner = ((Shots)sprite).ShieldOwner;
                    PlayerShots.Add(sprite);
                }

                else if (((Shots)sprite).Owner is PlayerAircraft)
                {
                    // A player shot bounced by an enemy shield joins EnemyShots under the enemy's
                    // ownership, except that a Laser fired by the quad aircraft keeps its owner
                    // and list.
                    if (((Shots)sprite).Owner is QuadAircraft)
                    {
                        if (sprite is Laser == false)
                        {
                            PlayerShots.Remove(sprite);
                            ((Shots)sprite).Owner = ((Shots)sprite).ShieldOwner;
                            EnemyShots.Add(sprite);
                        }
                    }
                    else
                    {
                        PlayerShots.Remove(sprite);
                        ((Shots)sprite).Owner = ((Shots)sprite).ShieldOwner;
                        EnemyShots.Add(sprite);
                    }
                }
            }
            SwitchShots.Clear();
            // The off-screen sweep only queues, so it must run before the removal pass to take
            // effect this frame.
            RemoveNoneViewableSprites();

            // REMOVE SPRITES
            foreach (Sprite TBR in ToBeRemovedSprites)
            {
                // A removed aircraft stops its pad vibration and starts a screen shake. Only base
                // aircraft that died (alive false) enter DeadPlayerAircraft; aircraft removed
                // because they merged are still alive and stay out, and merged aircraft never
                // enter, since KillPlayer lists their parts instead.
                if (TBR is PlayerAircraft)
                {
                    PlayerSprites.Remove(TBR);
                    Shake.isShake = true;
                    GamePad.SetVibration(TBR.playerIndex, 0, 0);

                    if (TBR is DuoMergeAircraft == false && TBR is QuadAircraft == false && TBR.alive == false)
                    {
                        // At most four dead aircraft are kept by this pass.
                        if (DeadPlayerAircraft.Count < 4)
                        {
                            DeadPlayerAircraft.Add(TBR);
                        }
                    }
                }
                else if (TBR is Enemy)
                {
                    // Removing any of these bosses starts the blackout, which ends with
                    // BossIsDead; this branch takes them out of BackgroundElements.
                    if (TBR is Boss2 || TBR is FinalBoss || TBR is FinalBoss2)
                    {

                        BackgroundElements.Remove(TBR);
                        blackout = true;
                    }
                    else if (TBR is TwinBlades)
                    {
                        // A TwinBlades starts the blackout only if its health is gone, so leaving
                        // the screen does not count; body and both wings are removed together.
                        if (((TwinBlades)TBR).HealthPoints <= 0)
                        {
                            blackout = true;
                        }
                        TBR.alive = false;
                        EnemySprites.Remove(TBR);
                        EnemySprites.Remove(((TwinBlades)TBR).wings);
                        EnemySprites.Remove(((TwinBlades)TBR).wings2);
                    }
                    else if (TBR is Shadow || TBR is Boss1)
                    {
                        // Shadow and Boss1 start the blackout whenever they are removed.
                        blackout = true;
                        EnemySprites.Remove(TBR);
                    }
                    else if (TBR is Selnetec)
                    {
                        // Each half of a twin is removed together with its own wings.
                        TBR.alive = false;
                        EnemySprites.Remove(TBR);
                        EnemySprites.Remove(((Selnetec)TBR).wings);
                    }
                    else if (TBR is Fentelor)
                    {
                        TBR.alive = false;
                        EnemySprites.Remove(TBR);
                        EnemySprites.Remove(((Fentelor)TBR).wings);
                    }
                    else
                    {
                        TBR.alive = false;
                        EnemySprites.Remove(TBR);
                    }
                }
                else if (TBR is Shots)
                {
                    // A shot is removed from the list matching its current Owner, so a bounced
                    // shot whose Owner was switched above is found in its new list.
                    TBR.alive = false;
                    Sprite owner = ((Shots)TBR).Owner;
                    if (owner is PlayerAircraft)
                    {
                        PlayerShots.Remove(TBR);
                    }
                    else if (owner is Enemy)
                    {
                        EnemyShots.Remove(TBR);
                    }

                }
                else if (TBR is GameElement)
                {
                    GameElements.Remove(TBR);
                }
                else if (TBR is Score)
                {
                    ScoreList.Remove(TBR);
                }

            }
            // Clearing the queue and saving this frame's inputs come last; the saved states are
            // what the next frame's edge tests compare against.
            ToBeRemovedSprites.Clear();
            previousKeyboardState = keyboardState;
            PreviousGamePadState = gamePadState;
            #endregion
        }


        #region Intersection Detection
        /// <summary>
        /// Runs once per frame from Update. Apart from the Explode calls, the work here only
        /// changes sprite stats, marks sprites dead and fills the queues, leaving the looped lists
        /// untouched. A merge returns early, which also skips enemy merging, shields and the HUD
        /// fade for that frame.
        /// </summary>
        private void CollisionDetection()
        {
            #region Player Aircraft vs. Enemy
            // Each live aircraft is tested against every enemy shot; KillPlayer only queues and
            // edits the dead list, so this loop over PlayerSprites stays valid.
            foreach (PlayerAircraft player in PlayerSprites)
            {
                foreach (Shots enemyShot in EnemyShots)
                {
                    bool collision = IntersectionDetection(player, enemyShot);

                    if (collision)
                    {
                        // Dashing, shielded or just-spawned aircraft pass through enemy shots; the
                        // shot is neither hurt nor spent.
                        if (!(player.isDashed || player.isShield || player.JustSpawned))
                        {
                            playerHitCounter++;
                            // Damage equals the shot's AttackPower: 120 health hit by a 30-power
                            // shot leaves 90.
                            player.SetHP(player.HealthPoints - enemyShot.AttackPower);

                            // A Kamikaze is always queued out on a hit, Removeable or not.
                            if (enemyShot is Kamikaze)
                                ToBeRemovedSprites.Add(enemyShot);

                            spark.AddParticles(enemyShot.position);

                            // A kill ends this aircraft's checks. A Removeable shot that kills is
                            // not queued here; KillPlayer removes only the missile-type shots.
                            if (player.HealthPoints <= 0 && player.alive)
                            {
                                KillPlayer(player, enemyShot);
                                break;
                            }
                            else if (enemyShot.Removeable == true)
                            {
                                ToBeRemovedSprites.Add(enemyShot);
                            }

                            player.green = 100;
                            player.blue = 100;
                            // The shot is marked dead even when it is not Removeable and so stays
                            // in its list.
                            enemyShot.alive = false;
                            if (numberOfShieldSounds == 0)
                            {
                                break;
                            }
                            // Both paths break, so an aircraft takes at most one effective hit per
                            // frame.
                            break;
                        }
                    }
                }
            }
            #endregion

            #region Enemy vs. Player attacks
            // Every enemy is tested against every player shot; a shielded enemy takes no damage
            // here.
            foreach (Enemy enemy in EnemySprites)
                foreach (Shots playerShot in PlayerShots)
                {
                    bool collision = false;
                    collision = IntersectionDetection(enemy, playerShot);
                    if (collision)
                    {
                        if (enemy.isShield == false)
                        {
                            // A shot weaker than the enemy's remaining health is spent (queued if
                            // Removeable); a shot that kills is not spent here and keeps flying
                            // unless KillEnemy removes it.
                            if (playerShot.AttackPower < enemy.HealthPoints)
                            {
                                if (playerShot.Removeable)
                                    ToBeRemovedSprites.Add(playerShot);

                                playerShot.alive = false;
                                spark.AddParticles(enemy.position);

                            }
                            // Missiles and carpet bombs burst on any hit; MOAB and GuidedMissile
                            // also get the big burst and call Explode with this manager, and
                            // CarpetBomb explodes as well.
                            if (playerShot is AutoFollowMissile || playerShot is GuidedMissile || playerShot is CarpetBomb)
                            {
                                explosion.AddParticles(playerShot.position);
                            }
                            if (playerShot is MOAB)
                            {
                                bigExplosion.AddParticles(playerShot.position);
                                ((MOAB)playerShot).Explode(this);
                            }
                            else if (playerShot is GuidedMissile)
                            {
                                bigExplosion.AddParticles(playerShot.position);
                                ((GuidedMissile)playerShot).Explode(this);
                            }
                            else if (playerShot is CarpetBomb)
                            {
                                ((CarpetBomb)playerShot).Explode(this);
                            }
                            // Health is lowered for every hit that passes the shield check, spent
                            // shot or not.
                            enemy.HealthPoints -= playerShot.AttackPower;
                            // While a Shadow's Sheild is false its health cannot fall below a
                            // tenth of the maximum: with MaxHealthPoints 5000, a hit leaving 300
                            // is raised back to 500, so no shot kills it in that state.
                            if (enemy is Shadow)
                            {
                                if (((Shadow)enemy).Sheild == false)
                                {
                                    if (enemy.HealthPoints <= 0.1 * enemy.MaxHealthPoints)
                                    {
                                        enemy.HealthPoints = (int)(enemy.MaxHealthPoints * 0.1);
                                    }
                                }
                            }
                            // Enemy HP is only lowered here and never reset; KillEnemy clears
                            // alive, so a later shot that overlaps it in the same frame does not
                            // kill it again.
                            if (enemy.HealthPoints <= 0 && enemy.alive)
                            {
                                KillEnemy(enemy, playerShot);
                            }
                            else
                            {
                                enemy.green = 100;
                                enemy.blue = 100;
                            }
                        }
                    }
                }
            #endregion

            #region Player vs. Player attacks
            // Each ordered pair of distinct aircraft is tested, so every pair is seen twice.
            // numOfMergingReq counts how many other aircraft overlap this one while both ask for a
            // quad merge.
            foreach (PlayerAircraft player in PlayerSprites)
            {
                int numOfMergingReq = 0;
                foreach (PlayerAircraft otherPlayer in PlayerSprites)
                {
                    bool collision = false;
                    if (player != otherPlayer)
                    {
                        collision = IntersectionDetection(player, otherPlayer);
                        if (collision && player.quadMergeRequested && otherPlayer.quadMergeRequested)
                        {
                            numOfMergingReq++;
                        }
                    }
                    else collision = false;

                    // A duo merge needs overlap, a duo request from both and more than 600 nano
                    // points each; both pay 600, so 700 and 650 leave 100 and 50. The pair is
                    // queued out, the combined aircraft queued in, each records the other in
                    // mergedWith, and the method returns at once.
                    if (collision && player.duoMergeRequested && otherPlayer.duoMergeRequested && (player != otherPlayer) && player.NanoPoints > 600 && otherPlayer.NanoPoints > 600)
                    {
                        ToBeAddedSprites.Add(new DuoMergeAircraft(DuoMergeAircraft.DesiredTexture(this, player, otherPlayer), player, otherPlayer));
                        ToBeRemovedSprites.Add(player);
                        ToBeRemovedSprites.Add(otherPlayer);
                        player.SetNP(player.NanoPoints - 600);
                        otherPlayer.SetNP(otherPlayer.NanoPoints - 600);
                        player.merged = otherPlayer.merged = true;
                        player.mergedWith.Add(otherPlayer);
                        otherPlayer.mergedWith.Add(player);
                        smoke.AddParticles((player.position + otherPlayer.position) / 2);
                        return;
                    }
                    else
                    {
                        // Tested on every inner step, so it fires as soon as enough overlaps are
                        // counted. With three players one aircraft must overlap both others, all
                        // requesting, and the meter must be full. The quad always takes all four
                        // aircraft, including ones nobody selected, and links each to the other
                        // three.
                        if (numOfMergingReq >= GameData.numberOfPlayers - 1 && quadHud.Score == quadHud.MaxScore && GameData.numberOfPlayers != 1)
                        {
                            quadHud.Score = 0;
                            ToBeAddedSprites.Add(new QuadAircraft(spriteTexture.T_QuadAircraft, attcker, defender, speed, hunter));
                            ToBeRemovedSprites.Add(attcker);
                            ToBeRemovedSprites.Add(defender);
                            ToBeRemovedSprites.Add(speed);
                            ToBeRemovedSprites.Add(hunter);
                            attcker.merged = defender.merged = speed.merged = hunter.merged = true;
                            attcker.mergedWith.Add(defender);
                            attcker.mergedWith.Add(speed);
                            attcker.mergedWith.Add(hunter);
                            defender.mergedWith.Add(attcker);
                            defender.mergedWith.Add(speed);
                            defender.mergedWith.Add(hunter);
                            speed.mergedWith.Add(defender);
                            speed.mergedWith.Add(attcker);
                            speed.mergedWith.Add(hunter);
                            hunter.mergedWith.Add(defender);
                            hunter.mergedWith.Add(speed);
                            hunter.mergedWith.Add(attcker);
                            smoke.AddParticles((player.position + otherPlayer.position) / 2);
                            return;
                        }
                        else if (numOfMergingReq >= GameData.numberOfPlayers - 1 && quadHud.Score == quadHud.MaxScore && GameData.numberOfPlayers == 1 && player.quadMergeRequested)
                        {
                            // Single player: numberOfPlayers - 1 is 0, so the count test always
                            // passes and the player's own quad request with a full meter is
                            // enough. The inner loop then meets only the player itself, so the
                            // smoke lands on its own position.
                            quadHud.Score = 0;
                            ToBeAddedSprites.Add(new QuadAircraft(spriteTexture.T_QuadAircraft, attcker, defender, speed, hunter));
                            ToBeRemovedSprites.Add(attcker);
                            ToBeRemovedSprites.Add(defender);
                            ToBeRemovedSprites.Add(speed);
                            ToBeRemovedSprites.Add(hunter);
                            attcker.merged = defender.merged = speed.merged = hunter.merged = true;
                            attcker.mergedWith.Add(defender);
                            attcker.mergedWith.Add(speed);
                            attcker.mergedWith.Add(hunter);
                            defender.mergedWith.Add(attcker);
                            defender.mergedWith.Add(speed);
                            defender.mergedWith.Add(hunter);
                            speed.mergedWith.Add(defender);
                            speed.mergedWith.Add(attcker);
                            speed.mergedWith.Add(hunter);
                            hunter.mergedWith.Add(defender);
                            hunter.mergedWith.Add(speed);
                            hunter.mergedWith.Add(attcker);
                            smoke.AddParticles((player.position + otherPlayer.position) / 2);
                            return;
                        }
                    }

                }
            }
            #endregion

            #region Merging Enemies

            // Each Fentelor and Selnetec pair is examined only once, with the Selnetec as enemy1, so one
            // TwinBlades is made per pair per frame. A merged half is no longer alive, so it joins
            // no second twin in the same frame.
            foreach (Enemy enemy1 in EnemySprites)
            {
                if (enemy1 is Fentelor || enemy1 is Selnetec)
                {
                    foreach (Enemy enemy2 in EnemySprites)
                    {
                        if (enemy2 is Fentelor || enemy2 is Selnetec)
                        {
                            if (enemy2 != enemy1)
                            {
                                if (enemy2 is Fentelor && enemy1 is Selnetec)
                                {
                                    Fentelor fentelor = (Fentelor)enemy2;
                                    Selnetec selnetec = (Selnetec)enemy1;
                                    // Either half asking to merge is enough.
                                    if (fentelor.requestMerge || selnetec.requestMerge)
                                    {
                                        // The request flags are cleared by TwinBlades; alive is cleared
                                        // here, before the pair is removed at the end of the frame.
                                        if (selnetec.alive && fentelor.alive)
                                        {
                                            selnetec.alive = fentelor.alive = false;
                                            ToBeRemovedSprites.Add(fentelor);
                                            smoke.AddParticles(fentelor.position);
                                            ToBeRemovedSprites.Add(selnetec);
                                            smoke.AddParticles(selnetec.position);
                                            // The twin is built from both halves; its body and two
                                            // wings are queued as separate sprites, and the
                                            // removal pass takes all three out together.
                                            TwinBlades twin = new TwinBlades(spriteTexture.TwinBladesBody(), spriteTexture.TwinBladesWings(), selnetec, fentelor);
                                            smoke.AddParticles(twin.position);
                                            ToBeAddedSprites.Add(twin);
                                            ToBeAddedSprites.Add(twin.wings);
                                            ToBeAddedSprites.Add(twin.wings2);
                                        }
                                    }

                                }
                            }

                        }

                    }
                }

            }

            #endregion

            #region Merging Shields

            // Each game element is checked against the side opposite its Owner. One shield may
            // take several shots in a frame, since these loops do not break.
            foreach (GameElement GE in GameElements)
            {
                #region Player Shield

                if (GE.Owner is PlayerAircraft)
                {
                    foreach (Shots eShot in EnemyShots)
                    {
                        bool Collision = IntersectionDetection(GE, eShot);
                        if (Collision)
                        {
                            // Every hit lowers the shield's health by the shot's power, whatever
                            // the shield type.
                            GE.HealthPoints -= eShot.AttackPower;

                            if (eShot is Kamikaze)
                            {
                                ToBeRemovedSprites.Add(eShot);
                                explosion.AddParticles(eShot.position);
                            }
                            // Blocking with these shields earns the owner a tenth of the shot's
                            // power as score and experience, integer-divided (45 gives 4, 9 gives
                            // 0), plus 0.1 combo; reaching 5 raises the score level and resets the
                            // combo, about 50 blocks from zero.
                            if (GE is RepelShield || GE is MetalShield || GE is BubbleShield)
                            {
                                ((PlayerAircraft)GE.Owner).IncreaseScore(eShot.AttackPower / 10);
                                ((PlayerAircraft)GE.Owner).IncreaseEXP(eShot.AttackPower / 10, this);
                                ((PlayerAircraft)GE.Owner).ComboCounter += 0.1f;

                                if (((PlayerAircraft)GE.Owner).ComboCounter >= 5f)
                                {
                                    ((PlayerAircraft)GE.Owner).IncreaseScoreLevel();
                                    ((PlayerAircraft)GE.Owner).ComboCounter = 0;
                                }
                                if (((PlayerAircraft)GE.Owner).merged)
                                {
                                    foreach (PlayerAircraft pA in ((PlayerAircraft)GE.Owner).mergedWith)
                                    {
                                        // Merged partners get the same tenth as the shield owner.
                                        pA.IncreaseScore(eShot.AttackPower / 10);
                                    }
                                }
                                if (GE is RepelShield == false)
                                {
                                    // Random.Next(1, 3) returns 1 or 2, choosing the argument for
                                    // PlaySoundChat on a non-repel block.
                                    Random rnd = new Random();
                                    ((PlayerAircraft)GE.Owner).PlaySoundChat(soundManager, rnd.Next(1, 3));

                                }
                            }
                            // A repel shield bounces the shot: after Redirect its rotation is
                            // recomputed from its velocity with Atan2 so it faces its travel, its
                            // power doubles, and it is listed in SwitchShots to change sides at
                            // the end of Update. It stays alive unless the shield breaks.
                            if (GE is RepelShield)
                            {
                                ((RepelShield)GE).Redirect(eShot);
                                eShot.rotation = (float)(System.Math.Atan2(eShot.velocity.Y, eShot.velocity.X));
                                eShot.ShieldOwner = ((RepelShield)GE).Owner;
                                eShot.AttackPower *= 2;
                                SwitchShots.Add(eShot);
                                spark.AddParticles(eShot.position);
                                ((PlayerAircraft)GE.Owner).PlaySoundChat(soundManager, 3);
                                if (numberOfRepelSound == 0)
                                {
                                    soundManager.PlaySound("bon_shield");
                                    numberOfRepelSound = 10;
                                }
                                // A broken repel shield is queued out, clears its owner's isShield
                                // and stops the bounced shot.
                                if (GE.HealthPoints <= 0)
                                {
                                    ToBeRemovedSprites.Add(GE);
                                    GE.alive = false;
                                    GE.Owner.isShield = false;
                                    explosion.AddParticles(GE.position);
                                    eShot.alive = false;
                                    if (numberOfRepelSound == 0)
                                    {
                                        soundManager.PlaySound("usr_shield_off");
                                        numberOfRepelSound = 4;
                                    }
                                    
                                }
                            }

                            else if (GE.HealthPoints <= 0)
                            {
                                // A broken non-repel shield goes the same way, and the shot that
                                // broke it is spent.
                                ToBeRemovedSprites.Add(GE);
                                GE.alive = false;
                                GE.Owner.isShield = false;
                                explosion.AddParticles(GE.position);
                                if (eShot.Removeable)
                                {
                                    ToBeRemovedSprites.Add(eShot);
                                }
                                eShot.alive = false;
                            }
                            else
                            {
                                // An intact non-repel shield stops the shot.
                                if (eShot.Removeable)
                                {
                                    ToBeRemovedSprites.Add(eShot);
                                }
                                eShot.alive = false;
                                spark.AddParticles(eShot.position);
                                if (eShot is AutoFollowMissile)
                                {
                                    explosion.AddParticles(eShot.position);
                                }
                                // The hit sound plays at most once every 4 frames.
                                if (numberOfShieldSounds == 0)
                                {

                                    soundManager.PlaySound("exp_hit2");
                                    numberOfShieldSounds = 4;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Enemy Shield

                // Enemy shields mirror the player side with three differences: no score is
                // awarded, a bounced shot's power is not doubled, and a broken shield also gives
                // smoke.
                if (GE.Owner is Enemy)
                {
                    foreach (Sprite pShot in PlayerShots)
                    {
                        bool Collision = IntersectionDetection(GE, pShot);
                        if (Collision)
                        {
                            GE.HealthPoints -= ((Shots)pShot).AttackPower;
                            if (GE is RepelShield)
                            {
                                ((RepelShield)GE).Redirect((Shots)pShot);
                                pShot.rotation = (float)(System.Math.Atan2(((Shots)pShot).velocity.Y, ((Shots)pShot).velocity.X));
                                ((Shots)pShot).ShieldOwner = ((RepelShield)GE).Owner;
                                SwitchShots.Add(pShot);
                                spark.AddParticles(pShot.position);
                                if (numberOfRepelSound == 0)
                                {
                                    soundManager.PlaySound("bon_shield");
                                    numberOfRepelSound = 10;
                                }
                                if (GE.HealthPoints <= 0)
                                {
                                    ToBeRemovedSprites.Add(GE);
                                    GE.alive = false;
                                    GE.Owner.isShield = false;
                                    explosion.AddParticles(GE.position);
                                    pShot.alive = false;
                                    if (numberOfRepelSound == 0)
                                    {
                                        soundManager.PlaySound("usr_shield_off");
                                        numberOfRepelSound = 4;
                                    }
                                }
                            }

                            else if (GE.HealthPoints <= 0)
                            {
                                ToBeRemovedSprites.Add(GE);
                                GE.alive = false;
                                GE.Owner.isShield = false;
                                smoke.AddParticles(GE.position);
                                explosion.AddParticles(GE.position);
                                if (((Shots)pShot).Removeable)
                                {
                                    ToBeRemovedSprites.Add(pShot);
                                }
                                pShot.alive = false;
                            }
                            else
                            {
                                if (((Shots)pShot).Removeable)
                                {
                                    ToBeRemovedSprites.Add(pShot);
                                }
                                pShot.alive = false;
                                // The spark appears halfway between the shot and the shield's
                                // position.
                                spark.AddParticles((pShot.position + GE.position) / 2);
                                if (pShot is AutoFollowMissile)
                                {
                                    explosion.AddParticles(pShot.position);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
            #region HUD Blending Effect Management

            // A HUD fades by 0.08 per frame for each aircraft overlapping it while its opacity is
            // above 0.4; from 1.0 that takes 8 frames and ends near 0.36. This class only lowers
            // opacity.
            foreach (PlayerAircraft PA in PlayerSprites)
            {
                foreach (HUD h in this.PlayerHUDs)
                {
                    if (PA.rectangle.Intersects(h.rectangle) && h.opacity > 0.4f)
                    {
                        h.opacity -= 0.08f;
                    }
                }
            }
            #endregion
        }




        #region KillPlayer

        /// <summary>
        /// Called when an aircraft's health reaches zero. It resets the combo, lowers score through
        /// decreaseScore and a further -100, stops vibration and queues the aircraft out; a merged
        /// aircraft is split and its parts put on the dead list, since the removal pass does not
        /// list merged aircraft themselves.
        /// </summary>
        public void KillPlayer(PlayerAircraft aircraft, Shots shot)
        {
            aircraft.ComboCounter = 0;
            aircraft.decreaseScore();


            GamePad.SetVibration(aircraft.playerIndex, 0, 0);


            ToBeRemovedSprites.Add(aircraft);

            if (aircraft is DuoMergeAircraft)
            {
                ((DuoMergeAircraft)aircraft).a.merged = false;
                ((DuoMergeAircraft)aircraft).b.merged = false;
                ((DuoMergeAircraft)aircraft).a.NumberOfDeaths++;
                ((DuoMergeAircraft)aircraft).b.NumberOfDeaths++;

                // Both duo parts join the dead list only when it holds two or fewer, so this adds
                // no more than four in total.
                if (DeadPlayerAircraft.Count <= 2)
                {
                    DeadPlayerAircraft.Add(((DuoMergeAircraft)aircraft).a);
                    DeadPlayerAircraft.Add(((DuoMergeAircraft)aircraft).b);
                }
            }
            else if (aircraft is QuadAircraft)
            {
                ((QuadAircraft)aircraft).a.merged = false;
                ((QuadAircraft)aircraft).b.merged = false;
                ((QuadAircraft)aircraft).c.merged = false;
                ((QuadAircraft)aircraft).d.merged = false;
                ((QuadAircraft)aircraft).a.NumberOfDeaths++;
                ((QuadAircraft)aircraft).b.NumberOfDeaths++;
                ((QuadAircraft)aircraft).c.NumberOfDeaths++;
                ((QuadAircraft)aircraft).d.NumberOfDeaths++;
                // The quad's parts in play are added only when the dead list is empty; otherwise
                // none of them can respawn through it. Parts of players not in the game stay out,
                // as they do when the quad splits.
                if (DeadPlayerAircraft.Count == 0)
                {
                    if (((QuadAircraft)aircraft).a.isActive)
                        DeadPlayerAircraft.Add(((QuadAircraft)aircraft).a);
                    if (((QuadAircraft)aircraft).b.isActive)
                        DeadPlayerAircraft.Add(((QuadAircraft)aircraft).b);
                    if (((QuadAircraft)aircraft).c.isActive)
                        DeadPlayerAircraft.Add(((QuadAircraft)aircraft).c);
                    if (((QuadAircraft)aircraft).d.isActive)
                        DeadPlayerAircraft.Add(((QuadAircraft)aircraft).d);
                }
            }

            // The merged aircraft itself also counts a death, on top of the parts counted above.
            aircraft.alive = false;
            aircraft.NumberOfDeaths++;
            explosion.AddParticles(aircraft.position);
            aircraft.IncreaseScore(-100);

            // The explosion sound has a 4-frame cooldown here, shorter than after an enemy kill.
            if (killingExplosionCounter == 0)
            {

                soundManager.PlaySound("exp_small");
                killingExplosionCounter = 4;
            }

            // Remove sprite if its an enemy lock missile

            if (shot is AutoFollowMissile ||
                shot is Cannonball ||
                shot is GuidedMissile ||
                shot is MOAB ||
                shot is CarpetBomb)
            {
                // Only missile-like shots are removed with the kill, and only if Removeable; any
                // other shot stays.
                if (shot.Removeable)
                    ToBeRemovedSprites.Add(shot);
            }
        }
        #endregion

        #region KillEnemy

        /// <summary>
        /// Only kills by a player's shot are handled; for any other owner the method does nothing,
        /// so the enemy is neither scored nor removed.
        /// </summary>
        public void KillEnemy(Enemy enemy, Shots shot)
        {
            if (shot.Owner is PlayerAircraft)
            {
                int scoreAmount = enemy.Score;
                string multipliedScore = "";
                ((PlayerAircraft)shot.Owner).ComboCounter++;
                ((PlayerAircraft)shot.Owner).NumberOfKills++;

                // Each kill adds 1 combo; at 5 the score level rises and the combo restarts.
                if (((PlayerAircraft)shot.Owner).ComboCounter >= 5f)
                {
                    ((PlayerAircraft)shot.Owner).IncreaseScoreLevel();
                    ((PlayerAircraft)shot.Owner).ComboCounter = 0;
                }

                // Score is multiplied by ScoreLevel before dividing by 100, which keeps more of
                // the value: Score 250 at level 3 gives 750 / 100 = 7, where dividing first would
                // give 2 * 3 = 6. The label then reads 7 x3, or just the number at level 1 or
                // below.
                scoreAmount *= ((PlayerAircraft)shot.Owner).ScoreLevel;
                scoreAmount /= 100;
                multipliedScore = scoreAmount.ToString() + " x" + ((PlayerAircraft)shot.Owner).ScoreLevel;
                if (((PlayerAircraft)shot.Owner).ScoreLevel <= 1)
                {
                    multipliedScore = scoreAmount.ToString();
                }

                // The label uses the enemy's texture and the font, starts at the enemy's position
                // and is queued into ScoreList.
                Score scoreData = new Score(multipliedScore, enemy.texture, font);
                scoreData.position = enemy.position;

                ToBeAddedSprites.Add(scoreData);
                ((PlayerAircraft)shot.Owner).IncreaseScore(scoreAmount);
                ((PlayerAircraft)shot.Owner).IncreaseEXP(enemy.ExpAmount, this);


                // One kill adds one to the quad meter, held at MaxScore.
                if (quadHud.Score < quadHud.MaxScore)
                {
                    quadHud.Score++;
                }
                if (quadHud.Score > quadHud.MaxScore)
                {
                    quadHud.Score = quadHud.MaxScore;
                }

                // Merged partners each get the same score, experience and a kill.
                if (((PlayerAircraft)shot.Owner).merged)
                {
                    foreach (PlayerAircraft pA in ((PlayerAircraft)shot.Owner).mergedWith)
                    {
                        pA.IncreaseScore(scoreAmount);
                        pA.IncreaseEXP(enemy.ExpAmount, this);
                        pA.NumberOfKills++;
                    }
                }
                // A quad kill also credits each of its four parts with a kill.
                if (shot.Owner is QuadAircraft)
                {
                    ((QuadAircraft)shot.Owner).a.NumberOfKills++;
                    ((QuadAircraft)shot.Owner).b.NumberOfKills++; 
                    ((QuadAircraft)shot.Owner).c.NumberOfKills++;
                    ((QuadAircraft)shot.Owner).d.NumberOfKills++; 
                }
                ToBeRemovedSprites.Add(enemy);

                enemy.alive = false;
                explosion.AddParticles(enemy.position);
                if (killingExplosionCounter == 0)
                {

                    soundManager.PlaySound("exp_small");
                    // Enemy kills hold the sound for explosionLimit frames.
                    killingExplosionCounter = explosionLimit;

                }

                // Remove sprite if its an enemy lock missile

                if (shot is AutoFollowMissile ||
                shot is Cannonball ||
                shot is GuidedMissile ||
                shot is MOAB ||
                shot is CarpetBomb)
                {
                    if (shot.Removeable)
                        ToBeRemovedSprites.Add(shot);
                }

            }
        }
        #endregion

        #region Aircraft Position Calculator

        /// <summary>
        /// Returns the axis-aligned rectangle enclosing a rectangle after a transform, by
        /// transforming its four corners and taking each axis's minimum and maximum. A 10 by 20
        /// rectangle at the origin under a transform mapping (x, y) to (-y, x) has corners (0,0),
        /// (0,10), (-20,0), (-20,10), giving Rectangle(-20, 0, 20, 10). Results are truncated to
        /// int.
        /// </summary>
        public static Rectangle CalculateBoundingRectangle(Rectangle rectangle, Matrix transform)
        {
            Vector2 leftTop = new Vector2(rectangle.Left, rectangle.Top);
            Vector2 rightTop = new Vector2(rectangle.Right, rectangle.Top);
            Vector2 leftBottom = new Vector2(rectangle.Left, rectangle.Bottom);
            Vector2 rightBottom = new Vector2(rectangle.Right, rectangle.Bottom);
            Vector2.Transform(ref leftTop, ref transform, out leftTop);
            Vector2.Transform(ref rightTop, ref transform, out rightTop);
            Vector2.Transform(ref leftBottom, ref transform, out leftBottom);
            Vector2.Transform(ref rightBottom, ref transform, out rightBottom);
            Vector2 min = Vector2.Min(Vector2.Min(leftTop, rightTop),
                    Vector2.Min(leftBottom, rightBottom));
            Vector2 max = Vector2.Max(Vector2.Max(leftTop, rightTop),
                    Vector2.Max(leftBottom, rightBottom));
            return new Rectangle((int)min.X, (int)min.Y,
                (int)(max.X - min.X), (int)(max.Y - min.Y));

        }

        #endregion

        #region RemoveNoneViewableSprites

        /// <summary>
        /// Queues for removal every player shot, enemy and enemy shot whose position, truncated to
        /// whole pixels, lies outside a fixed area. Aircraft, game elements and score labels are
        /// not checked.
        /// </summary>
        private void RemoveNoneViewableSprites()
        {
            // The area spans x from -500 up to but excluding 1780 and y from -500 up to but
            // excluding 1220, that is 500 beyond each side of the region from (0,0) to (1280,720).
            Rectangle cameraView = new Rectangle(-500, -500, 2280, 1720);

            foreach (Sprite playerShot in PlayerShots)
            {
                bool contains = cameraView.Contains(new Point((int)playerShot.position.X, (int)playerShot.position.Y));
                if (!contains)
                {
                    ToBeRemovedSprites.Add(playerShot);
                }
            }
            foreach (Sprite enemies in EnemySprites)
            {
                bool contains = cameraView.Contains(new Point((int)enemies.position.X, (int)enemies.position.Y));
                if (!contains)
                {
                    ToBeRemovedSprites.Add(enemies);
                }
            }


            foreach (Shots enemyShot in EnemyShots)
            {

                bool contains = cameraView.Contains(new Point((int)enemyShot.position.X, (int)enemyShot.position.Y));
                if (!contains)
                {
                    ToBeRemovedSprites.Add(enemyShot);
                }
            }
        }
        #endregion

        #region Play Pause

        /// <summary>
        /// Toggles isPaused and calls soundManager.Pause on both toggles; the message shows Paused
        /// or Resumed to match.
        /// </summary>
        public void PauseResume()
        {
            isPaused = !isPaused;
            soundManager.Pause();
            message = "Paused";
            if (isPaused == false)
            {
                message = "Resumed";
            }
        }
        #endregion

        #region Intersection Checking Method

        /// <summary>
        /// Decides overlap by shape: the listed round types are circles of circleRange around
        /// position, a Cannonball is a single point, and anything else is its listOfTriangles.
        /// Round takes priority over the other shapes, and two cannonballs are tested as the
        /// first's point inside the second's triangles.
        /// </summary>
        public static bool IntersectionDetection(Sprite sprite1, Sprite sprite2)
        {
            #region Get Types

            bool isRound1 =
                sprite1 is RepelShield ||
                sprite1 is BubbleShield ||
                sprite1 is MOAB ||
                sprite1 is Meteor ||
                sprite1 is Missile ||
                sprite1 is CarpetBomb ||
                sprite1 is ChargingRifle ||
                sprite1 is Fanblade;

            bool isRound2 =
                sprite2 is RepelShield ||
                sprite2 is BubbleShield ||
                sprite2 is MOAB ||
                sprite2 is Meteor ||
                sprite2 is Missile ||
                sprite2 is CarpetBomb ||
                sprite2 is ChargingRifle ||
                sprite2 is Fanblade;

            bool cbCheck1 =
                sprite1 is Cannonball;


            bool cbCheck2 =
                sprite2 is Cannonball;

            #endregion

            #region RadiusCollision Check


            if (isRound1 && isRound2)
            {
                // Positions are truncated to int before the circle test.
                int x1 = (int)sprite1.position.X,
                    x2 = (int)sprite2.position.X,
                    y1 = (int)sprite1.position.Y,
                    y2 = (int)sprite2.position.Y,
                    r1 = sprite1.circleRange,
                    r2 = sprite2.circleRange;

                if (BoundingCircle(x1, y1, r1, x2, y2, r2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (isRound1)
            {
                if (cbCheck2)
                {
                    if (BoundingCircle(sprite1.position, sprite1.circleRange, sprite2.position))
                        return true;
                    else
                        return false;
                }
                else
                {
                    // Only the triangles' corners are tested against the circle.
                    foreach (Vector2[] t in sprite2.listOfTriangles)
                    {
                        if (CircleTriangleIntersection(sprite1.position, sprite1.circleRange, t))
                            return true;

                    }
                    return false;
                }

            }
            else if (isRound2)
            {
                if (cbCheck1)
                {
                    if (BoundingCircle(sprite2.position, sprite2.circleRange, sprite1.position))
                        return true;
                    else
                        return false;
                }
                else
                {
                    foreach (Vector2[] t in sprite1.listOfTriangles)
                    {
                        if (CircleTriangleIntersection(sprite2.position, sprite2.circleRange, t))
                            return true;

                    }

                    return false;
                }
            }
            else if (cbCheck1)
            {
                if (_isPointInsideTriangleList(sprite2.listOfTriangles, sprite1.position))
                    return true;
                else
                    return false;
            }
            else if (cbCheck2)
            {
                if (_isPointInsideTriangleList(sprite1.listOfTriangles, sprite2.position))
                    return true;
                else
                    return false;
            }
            else
            {
                if (BoundingTriangles(sprite1.listOfTriangles, sprite2.listOfTriangles))
                    return true;
            }

            #endregion

            // Reached only when the triangle test fails.
            return false;
        }

        #region Circular Boring Box Checking Methods

        /// <summary>
        /// Circles overlap when the centre distance is strictly less than the radius sum: centres
        /// (0,0) and (10,0) with radii 5 and 5 are 10 apart, not less than 10, so touching circles
        /// return false.
        /// </summary>
        public static bool BoundingCircle(int x1, int y1, int radius1, int x2, int y2, int radius2)
        {
            // First Object's Bounding Box in x and y coordinate with defined radius
            Vector2 first = new Vector2(x1, y1);

            // Second Object's Bounding Box in x and y coordinate with defined radius
            Vector2 second = new Vector2(x2, y2);

            // Distance between the first and the second objects centers
            if ((first - second).Length() < radius1 + radius2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the point lies strictly inside the circle; a point exactly on the rim returns
        /// false.
        /// </summary>
        public static bool BoundingCircle(Vector2 center, int radius, Vector2 point)
        {
            float Distance = Vector2.Distance(center, point);
            if (Distance < radius)
                return true;

            return false;
        }

        /// <summary>
        /// True when any corner of the triangle lies strictly inside the circle.
        /// </summary>
        public static bool CircleTriangleIntersection(Vector2 center, int radius, Vector2[] triangle)
        {
            foreach (Vector2 p in triangle)
            {
                if (BoundingCircle(center, radius, p))
                    return true;
            }
            return false;
        }

        #endregion

        #region Bounding Triangles
        /// <summary>
        /// Each corner of every triangle in one list is tested against every triangle in the other,
        /// then the roles swap. Both directions are needed: a small triangle wholly inside a large
        /// one holds none of the large one's corners. Work grows with the product of the two list
        /// sizes.
        /// </summary>
        public static bool BoundingTriangles(List<Vector2[]> points1, List<Vector2[]> points2)
        {
            //Check all vertex for every triangle in first list against every vertex and triangle in second list
            for (int i = 0; i < points1.Count; i++)
            {
                for (int j = 0; j < points2.Count; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        if (_isPointInsideTriangle(points1[i], points2[j][k]))
                        {
                            return true;
                        }
                    }
                }
            }

            //Check all vertex for every triangle in second list against every vertex and triangle in first list
            for (int i = 0; i < points2.Count; i++)
            {
                for (int j = 0; j < points1.Count; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        if (_isPointInsideTriangle(points2[i], points1[j][k]))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// True if the point lies in any of the triangles; an empty list gives false.
        /// </summary>
        private static bool _isPointInsideTriangleList(List<Vector2[]> triangles, Vector2 p)
        {
            foreach (Vector2[] triangle in triangles)
            {
                if (_isPointInsideTriangle(triangle, p))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Writes the point relative to the first corner as v times edge b plus u times edge c and
        /// solves for u and v; edges count as inside. Corners (0,0), (2,0), (0,2) and point
        /// (0.5,0.5) give a = (0.5,0.5), b = (2,0), c = (0,2); divisor 4, u = 1/4 = 0.25, v = 0.5/2
        /// = 0.25, sum 0.5, so true.
        /// </summary>
        private static bool _isPointInsideTriangle(Vector2[] TrianglePoints, Vector2 p)
        {
            Vector2 a = p - TrianglePoints[0];
            Vector2 b = TrianglePoints[1] - TrianglePoints[0];
            Vector2 c = TrianglePoints[2] - TrianglePoints[0];

            float u;
            float v = 0;

            // When b.X is 0 the general formula would divide by it, so u comes from the x
            // components alone, where b contributes nothing.
            if (b.X == 0)
            {
                if (c.X == 0)
                {
                    return false; //TriangleP have two coordinates equal each other and is therefore invalid.
                }

                u = a.X / c.X;
                if (u < 0 || u > 1)
                { //u has to stay in this range in order to be inside the triangle.
                    return false;
                }
                else
                {
                    if (b.Y == 0)
                    {
                        return false; // TriangleP is kinda invalid.
                    }
                    v = (a.Y - c.Y * u) / b.Y;
                    if (v < 0)
                    {
                        return false; // V has to be a positive value in order to be inside the triangle.
                    }
                    if (u + v > 1)
                    {
                        return false; // U+V has to be less than or equal to 1 in order to be inside the triangle.
                    }
                }
            }
            else
            {
                // The divisor is the cross product of c and b; it is zero exactly when the two
                // edges are parallel, which makes the triangle flat.
                float divisor = c.Y * b.X - c.X * b.Y;
                if (divisor == 0)
                {
                    return false; // TriangleP have two coordinates equal each other and is therefore invalid.
                }

                u = (a.Y * b.X - a.X * b.Y) / divisor;
                if (u < 0 || u > 1)
                { // u has to stay in this range in order to be inside the triangle.
                    return false;
                }
                else
                {
                    // With u known, v is recovered from the x components.
                    v = (a.X - c.X * u) / b.X;
                    if (v < 0) // V has to be a positive value in order to be inside the triangle.
                    {
                        return false;
                    }
                    else
                    {
                        if (u + v > 1) // U+V has to be less than or equal to 1 in order to be inside the triangle.
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }



        #endregion

        #endregion
        #endregion
        #endregion
    }
}
