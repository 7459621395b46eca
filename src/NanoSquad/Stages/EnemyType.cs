/*
 * Lists seventeen enemy kinds whose values follow declaration order, so SR is 0 and FinalBoss2 is
 * 16.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NanoSquad.Stages
{
    public enum EnemyType
    {
        SR,
        Follower,
        MonsterTank,
        ArmoredTank,
        Beast,
        Helicopter,
        Boss2,
        Boss1,
        Meteor,
        TankRifle,
        Kamikaze,
        TwinBlades,
        Shadow, 
        FinalBoss,
        Cell,
        BossCell,
        FinalBoss2
    }
}
