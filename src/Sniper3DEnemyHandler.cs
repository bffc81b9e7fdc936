/*
 * Answers how many enemies the current level has, as StickManSpawnManager counted them into
 * Constants.totalEnemies. Instance finds or makes the one handler (see SingeltonBase).
 */
public class Sniper3DEnemyHandler : SingeltonBase<Sniper3DEnemyHandler>
{
    public int totalEnemies
    {
        get { return Constants.totalEnemies; }
    }
}
