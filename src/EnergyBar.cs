/*
 * The menu's energy bar: a FillerBar, as medalsBar is, that is full at 10 energy.
 */
public class EnergyBar : FillerBar
{
    public EnergyBar()
    {
        maxValue = 10f;
    }
}
