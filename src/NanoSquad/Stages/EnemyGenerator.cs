/*
 * Stores an enemy type plus two integers, which and level, as public fields set by the
 * constructor.
 */
namespace NanoSquad.Stages
{
    public class EnemyGenerator
    {
        public EnemyType enemyType;
        public int which;
        public int level;
        public EnemyGenerator(EnemyType enemyType, int which, int level)
        {
            this.enemyType = enemyType;
            this.which = which;
            this.level = level;
        }
    }
}
