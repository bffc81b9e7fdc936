/*
 * A level's plain settings, made with new: the number of enemies it was made with.
 */
public class AsLevelManager
{
    private int totalEnemies;

    public AsLevelManager(int totalEnemies)
    {
        this.totalEnemies = totalEnemies;
    }

    public int getTotalEnemies()
    {
        return totalEnemies;
    }
}
