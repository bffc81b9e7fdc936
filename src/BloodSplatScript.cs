/*
 * The pooled blood splat under its other name; BloodSplatterStickMan holds the behaviour.
 */
public class BloodSplatScript : BloodSplatterStickMan
{
}
