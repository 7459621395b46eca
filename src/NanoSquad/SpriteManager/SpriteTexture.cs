/*
 * Loads a fixed set of sprite textures through the game's content pipeline and keeps each one in a
 * public field, so drawing code can read a ready texture instead of loading it again. The
 * constructor stores the Game first and then fills the fields. Most fields get their value from a
 * small loader method, and the later ones from Content.Load calls written inline. Each loader
 * makes one ContentManager.Load call with a path relative to the content root. Thirteen HUD
 * loaders first test GameData.forXbox and pick a variant asset, which ends in 2 for all but the
 * picture base. ContentManager caches assets by name, so calling a loader again hands back the
 * texture already held in its field.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace NanoSquad.SpriteManager
{
    /// <summary>
    /// Holds no state beyond the Game reference and the texture fields. The textures belong to the
    /// game's ContentManager, so unloading that manager disposes them, and every field here then
    /// points at a disposed texture until the loads are repeated.
    /// </summary>
    public class SpriteTexture
    {
        /// <summary>
        /// Assigned as the first step of the constructor. Every loader dereferences it to reach
        /// Content, so a null game makes the first loader call throw a NullReferenceException.
        /// </summary>
        Game NanoSquadGame;

        #region "Declaratrion"

        #region "Level-1"

        /// <summary>
        /// The fields are public and writable, so other code may swap a texture at any time.
        /// Nothing in this class reloads or restores a field once the constructor has run.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_cannon;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_cannonball;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_repelShield;
        /// <summary>
        /// Filled by repelShieldAvatar(), which reads GameData.forXbox at construction time. The
        /// field keeps whichever variant was chosen then, even if the flag changes later.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_repelShieldAvatar;   //avatar
        public Microsoft.Xna.Framework.Graphics.Texture2D T_laser;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_smallLaser;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_bullet;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_rocket;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_F35D;

        public Microsoft.Xna.Framework.Graphics.Texture2D T_MiG;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_HUD;
        /// <summary>
        /// These four come from assets of the same name in the HUD-Sprites folder, each through its
        /// own parameterless loader.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Setsuna;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Allulia;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Lockon;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Tieria;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Bars;
        /// <summary>
        /// The 1 and 2 bar textures are separate assets. The constructor loads both sets
        /// unconditionally, unlike the avatar textures, which depend on GameData.forXbox.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_ExpBar1;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_HealthBar1;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_NanoBar1;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_ExpBar2;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_HealthBar2;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_NanoBar2;
        /// <summary>
        /// Depends on the platform flag: PictureBase1 when GameData.forXbox is true, PictureBase
        /// otherwise. Here the variant suffix is 1, not the 2 used by the other flagged HUD assets.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_PictureBase;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_WeaponSelection; //("Sprites\\HUD-Sprites\\WeaponSelected")
        /// <summary>
        /// These three HUD weapon textures each choose between a plain asset and a 2-suffixed one
        /// by GameData.forXbox. For example, the rocket icon is AutoFollowRockets or
        /// AutoFollowRockets2.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_HUDLaser;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_HUDRocket;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_HUDChargingRifle;
        /// <summary>
        /// The asset name contains a space ("HUD null"). Content names must match exactly, so this
        /// string cannot be tidied without renaming the asset too.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_NullImage;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_CarpetAvatar;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_DashAvatar;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BloodStrap;

        public Microsoft.Xna.Framework.Graphics.Texture2D T_SR;
        //--------------------------------------------

        public Microsoft.Xna.Framework.Graphics.Texture2D T_bubbleShield;
        /// <summary>
        /// Chosen by GameData.forXbox between BubbleShieldAvatar2 and BubbleShieldAvatar.
        /// T_bubbleShield above comes from a separate asset outside the HUD folder.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_HUDBubbleShield; // avatar

        public Microsoft.Xna.Framework.Graphics.Texture2D T_MiG47;

        /// <summary>
        /// Loaded from the lower-case asset name core in the Sprites folder.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_core;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_metalShield;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_metalShieldAvatar;

        public Microsoft.Xna.Framework.Graphics.Texture2D T_guidedMissile;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_guidedMissileAvatar;

        public Microsoft.Xna.Framework.Graphics.Texture2D T_MOAB;
        /// <summary>
        /// Read from the asset DashEffect, not from an asset named Dash. T_DashAvatar is a separate
        /// HUD texture chosen by the platform flag.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Dash;

        public Microsoft.Xna.Framework.Graphics.Texture2D T_MOABAvatar;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Claws;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_ClawsAvatar;

        public Microsoft.Xna.Framework.Graphics.Texture2D T_QuadHudGlow;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_QuadHudAircraft;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_QuadHudCircle;
        /// <summary>
        /// The frame comes from the asset BossHUD and the bar from BossHUDBar. Neither depends on
        /// the platform flag.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BossHudFrame;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BossHudBar;

        public Microsoft.Xna.Framework.Graphics.Texture2D T_SaberAvatar;
        /// <summary>
        /// Loaded from the content root rather than the Sprites folder, as is T_blackBackground.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_blank;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Saber;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_bossTail;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_bossBody;
        /// <summary>
        /// Its loader reads the asset DragonHead, so a search by field name won't find the asset
        /// file.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_bossHead;

        /// <summary>
        /// The spelling matches the asset name PreformancePanal, so the field may be renamed freely
        /// but the loader's string must keep the asset's spelling.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_PreformancePanal;
        /// <summary>
        /// These four single-role textures come from assets named exactly like their fields. The
        /// six two-role textures further down use hyphenated asset names.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Attacker;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Defender;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Hunter;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Speed;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_DuoAircraft; //("Sprites\\DuoAircraft");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_enemySmallLaser; //("Sprites\\enemySmallLaser");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_QuadAircraft; //("Sprites\\QuadAircraft");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_QuadSuperWeapon; //("Sprites\\QuadSuperWeapon");

        public Microsoft.Xna.Framework.Graphics.Texture2D T_LaserHead; //("Sprites\\laserPartHead");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_LaserBody; //("Sprites\\laserPartBody");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_SmallSmoke; //("Sprites\\SmallSmoke");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Reflection; //("Sprites\\ReflectionEffect");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_AircraftGlow; //("Sprites\\AircraftGlowing");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_AircraftFlame; //("Sprites\\AircraftFlame");

        /// <summary>
        /// Its loader is named RocketLauncher(), so a search for the asset name leads to that
        /// method rather than to one named after the tank core.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_RocketLauncher; //("Sprites\\TankCore");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_TankCannon; // ("Sprites\\TankCannon");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_TankBody; // ("Sprites\\TankBody");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_MonsterTank;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_MonsterTankCannon;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_ArmordTank;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_ArmordTankCannon;
        
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BlockerEnemy; //("Sprites\\Blocker");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_TigerEnemy; //("Sprites\\Tiger");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_LaserEnemy; //("Sprites\\LaserEnemy");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BomberEnemy; //("Sprites\\Bomber");
     
        public Microsoft.Xna.Framework.Graphics.Texture2D T_TankRifle; //("Sprites\\TankRifle");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_AttackerDefender; //("Sprites\\Attacker-Defender");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_AttackerSpeed; //("Sprites\\Attacker-Speed");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_AttackerHunter; //("Sprites\\Attacker-Hunter");
        /// <summary>
        /// The field and loader name the pair in the opposite order from the asset, and
        /// DefenderHunter and SpeedHunter are reversed the same way.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_DefenderSpeed; //("Sprites\\Speed-Defender");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_DefenderHunter; //("Sprites\\Hunter-Defender");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_SpeedHunter; //("Sprites\\Hunter-Speed");


        public Microsoft.Xna.Framework.Graphics.Texture2D T_SelnetecBody; //("Sprites\\SelnetecBody");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_SelnetecWings; //("Sprites\\SelnetecWings");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_FentelorBody; //("Sprites\\FentelorBody");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_FentelorWings; //("Sprites\\FentelorWings");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_TwinBladesBody; //("Sprites\\TwinBladesBody");
        public Microsoft.Xna.Framework.Graphics.Texture2D T_TwinBladesWings; //("Sprites\\TwinBladesWings");

        public Microsoft.Xna.Framework.Graphics.Texture2D T_HelicopterBody;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Helicopterfan;
        
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Meteor;
        /// <summary>
        /// The helicopter, light and heavy tank, and stationary rifle textures here have no loader
        /// methods. The constructor loads them inline.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyHeli1;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyHeli2;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyHeli1Blades;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyHeli2Blades;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyTankHeavyCannon;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyTankLight;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_TankRifleStationary;
        /// <summary>
        /// The five final-boss textures are loaded inline in the constructor with no method to
        /// fetch them again. The asset names differ slightly: Canon reads FinalBossCannons, and the
        /// launchers and machine guns use plural names.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_FinalBoss;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_FinalBossCanon;
        /// <summary>
        /// Loaded from FinalBossThrusters; no asset with Carpet in its name backs this field.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_FinalBossCarpet;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_FinalBossRocketLauncher;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_FinalBossMachineGun;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Shadow;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyAircraft1;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyAircraft2;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyAircraft3;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_EnemyAircraft4;
        /// <summary>
        /// The boss HUD portraits are loaded inline from the HUD-Sprites folder and don't depend on
        /// GameData.forXbox.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BossHUDHazza3;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BossHUDShadow;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BossHUDTwinBlades;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BossHUDOmran;
        public Microsoft.Xna.Framework.Graphics.Texture2D T_BossHUDSollatro;
        /// <summary>
        /// Loaded inline from the lower-case asset cell in the Sprites folder.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_Cell;

        /// <summary>
        /// Loaded from the content root, outside Sprites, like T_blank.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D T_blackBackground;

        #endregion

        #endregion

        /// <summary>
        /// Loads eagerly, one synchronous Load per field, so construction blocks until every asset
        /// is read. Loading a Texture2D needs the graphics device, so build this once the device
        /// exists, for example from LoadContent. If any asset is missing, Load throws
        /// ContentLoadException, the constructor fails, and no instance is returned.
        /// </summary>
        public SpriteTexture(Game game)
        {
            // This must stay the first statement, because every call below reads
            // NanoSquadGame.Content. The loads after it don't depend on one another, so their
            // order among themselves can change.
            NanoSquadGame = game;
            // Goes through the loader for the asset cannonball2. Each assignment calls its loader
            // once, and the cache keeps the result for any later call.
            T_cannonball = cannonball();
            T_repelShield = repelShield();
            // GameData.forXbox is read here, during construction. Setting the flag afterwards
            // leaves this field, and the other flagged avatars, on the variant chosen now.
            T_repelShieldAvatar = repelShieldAvatar();
            T_laser = laser();
            T_smallLaser = smallLaser();
            T_bullet = bullet();
            T_rocket = rocket();

            T_Setsuna = Setsuna();
            T_Allulia = Allulia();
            T_Lockon = Lockon();
            T_Tieria = Tieria();

            T_Bars = Bars();
            T_ExpBar1 = ExpBar1();
            T_HealthBar1 = HealthBar1();
            T_NanoBar1 = NanoBar1();

            T_ExpBar2 = ExpBar2();
            T_HealthBar2 = HealthBar2();
            T_NanoBar2 = NanoBar2();
            // PictureBase() is the flagged loader whose variant asset ends in 1 instead of 2.
            T_PictureBase = PictureBase();
            T_WeaponSelection = WeaponSelection();


            // The three HUD weapon icons and the carpet and dash avatars each branch on
            // GameData.forXbox inside their loaders. BloodStrap() doesn't branch.
            T_HUDLaser = HUDLaser();
            T_HUDRocket = HUDRocket();
            T_HUDChargingRifle = HUDChargingRifle();
            T_NullImage = NullImage();
            T_CarpetAvatar = CarpetAvatar();
            T_DashAvatar = DashAvatar();
            T_BloodStrap = BloodStrap();


            // The shield pairs here split into a sprite asset in Sprites and an avatar asset in
            // HUD-Sprites. Only the avatar half depends on the platform flag.
            T_bubbleShield = bubbleShield();
            T_HUDBubbleShield = HUDBubbleShield();

            T_core = core();
            T_metalShield = metalShield();
            T_metalShieldAvatar = metalShieldAvatar();

            T_guidedMissile = guidedMissile();
            T_guidedMissileAvatar = guidedMissileAvatar();

            // MOAB() and Dash() load unconditionally, while MOABAvatar() branches on
            // GameData.forXbox.
            T_MOAB = MOAB();
            T_Dash = Dash();
            T_MOABAvatar = MOABAvatar();

            T_Claws = Claws();
            T_ClawsAvatar = ClawsAvatar();
            // The Quad HUD and boss HUD pieces load the same asset on every platform.
            T_QuadHudGlow = QuadHudGlow();
            T_QuadHudAircraft = QuadHudAircraft();
            T_QuadHudCircle = QuadHudCircle();
            T_BossHudFrame = BossHudFrame();
            T_BossHudBar = BossHudBar();

            // SaberAvatar() is the last flagged loader. blank() reads from the content root rather
            // than Sprites.
            T_SaberAvatar = SaberAvatar();
            T_blank = blank();
            T_Saber = Saber();
            T_bossTail = bossTail();
            T_bossBody = bossBody();
            T_bossHead = bossHead();
            // From this point every loader called is internal, so this constructor and other code
            // in the same assembly can call them, but outside assemblies cannot.
            T_PreformancePanal = PreformancePanal();
            T_Attacker = Attacker();
            T_Defender = Defender();
            T_Hunter = Hunter();
            T_Speed = Speed();
            T_DuoAircraft = DuoAircraft();
            T_enemySmallLaser = enemySmallLaser();
            T_QuadAircraft = QuadAircraft();
            T_QuadSuperWeapon = QuadSuperWeapon();
            T_LaserHead = LaserHead();
            T_LaserBody = LaserBody();
            T_SmallSmoke = SmallSmoke();
            T_Reflection = Reflection();
            T_AircraftGlow = AircraftGlow();
            T_AircraftFlame = AircraftFlame();
            
            // Goes through RocketLauncher(), which reads the asset TankCore.
            T_RocketLauncher = RocketLauncher(); 
            T_TankCannon = TankCannon();
            T_TankBody = TankBody();

            T_BlockerEnemy = BlockerEnemy();
            T_TigerEnemy = TigerEnemy();
            T_LaserEnemy = LaserEnemy();
            T_BomberEnemy = BomberEnemy();
           
            // TankRifle() reads Sprites\TankRifle. The stationary rifle further down is a
            // different asset, loaded inline.
            T_TankRifle = TankRifle();
            T_AttackerDefender = AttackerDefender();
            T_AttackerSpeed = AttackerSpeed();
            T_AttackerHunter = AttackerHunter();
            T_DefenderSpeed = DefenderSpeed();
            T_DefenderHunter = DefenderHunter();
            T_SpeedHunter = SpeedHunter();

            T_SelnetecBody = SelnetecBody();
            T_SelnetecWings = SelnetecWings();
            T_FentelorBody = FentelorBody();
            T_FentelorWings = FentelorWings();
            T_TwinBladesBody = TwinBladesBody();
            T_TwinBladesWings = TwinBladesWings();
            T_Meteor = Meteor();
            // From here most textures are loaded inline instead of through a loader. The call is
            // the same ContentManager.Load, but there is no method to reach these assets again by
            // name.
            T_EnemyHeli1 = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyHeli1");
            T_EnemyHeli2 = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyHeli2");
            T_EnemyHeli1Blades = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyHeli1Blades");
            T_EnemyHeli2Blades = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyHeli2Blades");
            T_EnemyTankHeavyCannon = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyTankHeavyCannon");
            T_EnemyTankLight = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyTankLight");
            T_TankRifleStationary = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\TankRifleStationary");
            // Shadow is the one texture in this block that still goes through a loader method.
            T_Shadow = Shadow();
            T_EnemyAircraft1 = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyAircraft1");
            T_EnemyAircraft2 = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyAircraft2");
            T_EnemyAircraft3 = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyAircraft3");
            T_EnemyAircraft4 = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\EnemyAircraft4");
            T_FinalBoss = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\FinalBoss");
            // The field names and asset names differ here: Canon reads FinalBossCannons, and
            // Carpet reads FinalBossThrusters.
            T_FinalBossCanon = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\FinalBossCannons");
            T_FinalBossRocketLauncher = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\FinalBossRocketLaunchers");
            T_FinalBossMachineGun = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\FinalBossMachineguns");
            T_FinalBossCarpet = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\FinalBossThrusters");

            // The boss HUD portraits share the HUD-Sprites folder with the avatars but have no
            // platform variant.
            T_BossHUDHazza3 = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BossHUDHazza3");
            T_BossHUDTwinBlades = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BossHUDTwinBlades");
            T_BossHUDOmran = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BossHUDOmran");
            T_BossHUDShadow = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BossHUDShadow");
            T_BossHUDSollatro = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BossHUDSollatro");

            T_Cell = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\cell");

            // The path has no Sprites prefix, so this asset sits directly under the content root.
            T_blackBackground = NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"blackBackground");
        }


        /// <summary>
        /// Like every loader here, this is a single ContentManager.Load call. Because the manager
        /// caches by asset name, a second call returns the instance already in T_Meteor instead of
        /// reading the file again.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D Meteor()
        {
			return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Meteor");
		}

        /// <summary>
        /// Reads cannonball2 from Sprites. No other cannonball asset is referenced in this class.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D cannonball()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\cannonball2");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D repelShield()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\RepelShield");
        }

        /// <summary>
        /// With GameData.forXbox true this returns RepelShieldAvatar2, otherwise RepelShieldAvatar.
        /// The flag is checked on each call, so a later call can return the other variant from the
        /// one stored in the field.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D repelShieldAvatar()
        {
            if (GameData.forXbox)
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\RepelShieldAvatar2");
            }
            else
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\RepelShieldAvatar");
            }
        }

        /// <summary>
        /// Separate from HUDLaser(), which reads Laser or Laser2 from HUD-Sprites. The two assets
        /// differ by folder and by the case of their names.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D laser()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\laser");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D smallLaser()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\smallLaser");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D bullet()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\bullet");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D rocket()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\rocket");
        }

        /// <summary>
        /// This and the next three loaders read same-named assets from HUD-Sprites with no platform
        /// branch.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D Setsuna()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\Setsuna");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D Allulia()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\Allulia");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D Lockon()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\Lockon");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D Tieria()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\Tieria");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D Bars()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\Bars");
        }

        /// <summary>
        /// The 1 and 2 loaders for experience, health and nano bars each read a fixed asset and
        /// ignore GameData.forXbox.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D ExpBar1()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\ExpBar1");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D HealthBar1()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\HealthBar1");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D NanoBar1()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\NanoBar1");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D ExpBar2()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\ExpBar2");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D HealthBar2()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\HealthBar2");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D NanoBar2()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\NanoBar2");
        }

        /// <summary>
        /// Returns PictureBase1 when GameData.forXbox is true and PictureBase otherwise. This is
        /// the one flagged loader whose variant is suffixed 1.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D PictureBase()
        {
            if (GameData.forXbox)
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\PictureBase1");
            }
            else
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\PictureBase");
            }
        }

        /// <summary>
        /// The asset is named WeaponSelected, while the loader and field say Selection.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D WeaponSelection()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\WeaponSelected");
        }

        /// <summary>
        /// Picks Laser2 when GameData.forXbox is true and Laser otherwise, both from HUD-Sprites.
        /// The same two-way pattern repeats in the next two loaders.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D HUDLaser()
        {
            if (GameData.forXbox)
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\Laser2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\Laser");
        }
        }

        /// <summary>
        /// The asset names are AutoFollowRockets and AutoFollowRockets2, not Rocket. Look them up
        /// under those names.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D HUDRocket()
        {
            if (GameData.forXbox)
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\AutoFollowRockets2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\AutoFollowRockets");
        }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D HUDChargingRifle()
        {
            if (GameData.forXbox)
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\ChargingRifle2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\ChargingRifle");
        }
        }

        /// <summary>
        /// The space in "HUD null" is part of the asset name and must be kept as written.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D NullImage()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\HUD null");
        }

        /// <summary>
        /// Returns CarpetAvatar2 when GameData.forXbox is true, otherwise CarpetAvatar.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D CarpetAvatar()
        {
            if (GameData.forXbox)
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\CarpetAvatar2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\CarpetAvatar");
        }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D DashAvatar()
        {
            if (GameData.forXbox)
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\DashAvatar2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\DashAvatar");
        }
        }

        /// <summary>
        /// Has no platform branch, unlike the avatar loaders around it.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D BloodStrap()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BloodStrap");
        }

        /// <summary>
        /// Reads from the Sprites folder with no platform branch. The matching HUD avatar comes
        /// from HUDBubbleShield().
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D bubbleShield()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\BubbleShield");
        }

        /// <summary>
        /// Returns BubbleShieldAvatar2 when GameData.forXbox is true, otherwise BubbleShieldAvatar.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D HUDBubbleShield()
        {
            if (GameData.forXbox)
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BubbleShieldAvatar2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BubbleShieldAvatar");
        }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D core()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\core");
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D metalShield()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\MetalShield");
        }

        /// <summary>
        /// Flag true gives MetalShieldAvatar2, false gives MetalShieldAvatar. MetalShield itself
        /// loads the same asset on every platform.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D metalShieldAvatar()
        {
            if (GameData.forXbox)
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\MetalShieldAvatar2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\MetalShieldAvatar");
        }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D guidedMissile()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\GuidedMissile");
        }

        /// <summary>
        /// Flag true gives GuidedMissileAvatar2, false gives GuidedMissileAvatar.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D guidedMissileAvatar()
        {
            if (GameData.forXbox)
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\GuidedMissileAvatar2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\GuidedMissileAvatar");
        }
        }

        public Microsoft.Xna.Framework.Graphics.Texture2D MOAB()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\MOAB");
        }

        /// <summary>
        /// The asset is DashEffect; the method name drops the Effect suffix.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D Dash()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\DashEffect");
        }

        /// <summary>
        /// Flag true gives MOABAvatar2, false gives MOABAvatar.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D MOABAvatar()
        {
            if (GameData.forXbox)
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\MOABAvatar2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\MOABAvatar");
        }
        }

        /// <summary>
        /// This and every loader after it are internal rather than public, so code outside this
        /// assembly cannot call them, though the fields they fill stay public.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D Claws()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Claws");
        }

        /// <summary>
        /// Flag true gives ClawsAvatar2, false gives ClawsAvatar.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D ClawsAvatar()
        {
            if (GameData.forXbox)
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\ClawsAvatar2");
            }
            else
            {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\ClawsAvatar");
        }
        }
        // QuadHUD
        internal Microsoft.Xna.Framework.Graphics.Texture2D QuadHudGlow()
        {
            // The three Quad HUD pieces load fixed assets from HUD-Sprites with no platform
            // branch.
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\QuadHudGlow");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D QuadHudAircraft()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\QuadHudAircraft");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D QuadHudCircle()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\QuadHudCircle");
        }
        ///boss Hud
        internal Microsoft.Xna.Framework.Graphics.Texture2D BossHudFrame()
        {
            // The asset is BossHUD; the Frame part appears in the method name only.
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BossHUD");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D BossHudBar()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\BossHUDBar");
        }


        /// <summary>
        /// Flag true gives SaberAvatar2, false gives SaberAvatar. This is the last loader that
        /// branches on GameData.forXbox.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D SaberAvatar()
        {
            if (GameData.forXbox)
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\SaberAvatar2");
            }
            else
            {
                return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\HUD-Sprites\SaberAvatar");
            }
        }
        /// <summary>
        /// The path has no folder prefix, so the asset is read from the content root.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D blank()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"blank");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D Saber()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Saber");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D bossTail()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\BossTail");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D bossBody()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\BossBody");
        }
        /// <summary>
        /// Reads the DragonHead asset even though the method is named bossHead.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D bossHead()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\DragonHead");
        }


        /// <summary>
        /// The string must match the asset's spelling, PreformancePanal, exactly.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D PreformancePanal()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\PreformancePanal");
        }


        internal Microsoft.Xna.Framework.Graphics.Texture2D Attacker()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Attacker");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D Defender()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Defender");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D Hunter()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Hunter");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D Speed()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Speed");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D DuoAircraft()
        {
            // Reads DuoAircraft from Sprites. QuadAircraft() below follows the same single-asset
            // pattern.
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\DuoAircraft");
        }


        internal Microsoft.Xna.Framework.Graphics.Texture2D enemySmallLaser()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\enemySmallLaser");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D QuadAircraft()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\QuadAircraft");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D QuadSuperWeapon()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\QuadSuperWeapon");
        }

        /// <summary>
        /// The laser is split into head and body assets, laserPartHead and laserPartBody, each
        /// loaded as its own texture.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D LaserHead()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\laserPartHead");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D LaserBody()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\laserPartBody");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D SmallSmoke()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\SmallSmoke");
        }

        /// <summary>
        /// Reads the asset ReflectionEffect; the method drops the Effect suffix.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D Reflection()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\ReflectionEffect");
        }

        /// <summary>
        /// Reads AircraftGlowing, so the asset name differs from the method name.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D AircraftGlow()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\AircraftGlowing");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D AircraftFlame()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\AircraftFlame");
            
        }
        
        /// <summary>
        /// Despite the method name, this reads the asset TankCore.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D RocketLauncher()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\TankCore");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D TankCannon()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\TankCannon");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D TankBody()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\TankBody");
        }
        /// <summary>
        /// Reads the asset Blocker; the Enemy suffix appears in the method name only, as with Tiger
        /// and Bomber below.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D BlockerEnemy()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Blocker");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D TigerEnemy()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Tiger");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D LaserEnemy()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\LaserEnemy");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D BomberEnemy()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Bomber");
        }
        /// <summary>
        /// Reads TankRifle. The stationary variant, TankRifleStationary, has no loader and is
        /// loaded inline in the constructor.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D TankRifle()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\TankRifle");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D AttackerDefender()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Attacker-Defender");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D AttackerSpeed()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Attacker-Speed");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D AttackerHunter()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Attacker-Hunter");
        }

        /// <summary>
        /// The asset name puts the roles in the opposite order, Speed-Defender. The next two
        /// loaders are reversed the same way, Hunter-Defender and Hunter-Speed.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D DefenderSpeed()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Speed-Defender");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D DefenderHunter()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Hunter-Defender");
        }

        internal Microsoft.Xna.Framework.Graphics.Texture2D SpeedHunter()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Hunter-Speed");
        }



        /// <summary>
        /// Body and wings are separate assets for each of the three winged textures, so each pair
        /// is loaded and stored as two textures.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D SelnetecBody()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\SelnetecBody");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D SelnetecWings()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\SelnetecWings");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D FentelorBody()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\FentelorBody");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D FentelorWings()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\FentelorWings");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D TwinBladesBody()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\TwinBladesBody");
        }
        internal Microsoft.Xna.Framework.Graphics.Texture2D TwinBladesWings()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\TwinBladesWings");
        }

        /// <summary>
        /// The constructor calls this loader in the middle of the inline loads; the ContentManager
        /// cache means a later call returns that same instance.
        /// </summary>
        internal Microsoft.Xna.Framework.Graphics.Texture2D Shadow()
        {
            return NanoSquadGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Sprites\Shadow");
        }
    }
}
