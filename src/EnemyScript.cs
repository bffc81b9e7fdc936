/*
 * The enemy's health script under its other name: HealthController holds the behaviour, including
 * the OnEnemyKilled event it raises when an enemy dies.
 */
public class EnemyScript : HealthController
{
}
