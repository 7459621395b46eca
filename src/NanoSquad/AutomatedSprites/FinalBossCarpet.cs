/*
 * Final boss variant that drops a carpet bomb. It is drawn turned by pi at half scale, has 60000
 * health and 700 attack, and fires its CarpetBomb shot on a fixed frame interval. The shot is
 * built lazily on the first Update, because the rocket texture comes from the sprite manager that
 * is passed to Update.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NanoSquad.SpriteManager;
using NanoSquad.SoundManager;
using NanoSquad.ControlledSprites;

namespace NanoSquad.AutomatedSprites
{
    public class FinalBossCarpet: Enemy
    {
        CarpetBomb carpet;
        bool loaded;

        public FinalBossCarpet(Texture2D texture)
            : base(texture)
        {
           rotation = MathHelper.Pi;
           this.scale = 0.5f;
           alive = true;
            this.MaxHealthPoints = this.HealthPoints = 60000;
            Attack = 700;
            this.counter = 1;
            this.Score = 10000;
            // The collision shape is two triangles given relative to the sprite, each paired with
            // a zeroed three-point array that is added in the same order.
            Vector2[] relativeTriangle1 = {new Vector2(35, 0), new Vector2(35, 110), new Vector2(-35, 110)};
            Vector2[] relativeTriangle2 = {new Vector2(-35, 0), new Vector2(-35, 110), new Vector2(35, -110)};
            Vector2[] triangle1 ={ Vector2.Zero, Vector2.Zero, Vector2.Zero};
            Vector2[] triangle2 ={ Vector2.Zero, Vector2.Zero, Vector2.Zero};




            this.listOfRelativeTriangles.Add(relativeTriangle1);

            this.listOfTriangles.Add(triangle1);
            this.listOfRelativeTriangles.Add(relativeTriangle2);

            this.listOfTriangles.Add(triangle2);



        }

        public override SpriteManager.Sprite Clone()
        {
            return new FinalBossCarpet(texture);
        }

        public void LoadShotsOnce(NanoSquad.SpriteManager.SpriteManager spriteManager)
        {


            carpet = new CarpetBomb(Attack, spriteManager.spriteTexture.T_rocket);
            carpet.scale = 2;

            carpet.Owner = this;

        }

        public override void Update(GameTime gameTime, SpriteManager.SpriteManager spriteManager, SoundManager.SoundManager soundManager)
        {


            if (!loaded)
            {
                LoadShotsOnce(spriteManager);
                loaded = true;
            }

            base.Update(gameTime, spriteManager, soundManager);




            // counter starts at 1 and this method adds one per call, so a shot fires whenever the
            // value is a multiple of 300, for example at 300, 600 and 900.
            if (counter % 300 == 0)
            {
                carpet.EnemyFire(spriteManager, soundManager);

            } counter++;



        }
    }
}
