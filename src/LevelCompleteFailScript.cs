/*
 * The level complete/fail screen under the name that LevelSwitchHandler uses: LevelWinFail_old, plus the continue
 * button, which hides the screen and tells OnContinuePressed's listeners to go on to the next level.
 */
using System;

public class LevelCompleteFailScript : LevelWinFail_old
{
    public static event Action OnContinuePressed = delegate { };

    void OnContinue()
    {
        gameObject.SetActive(false);
        OnContinuePressed();
    }
}
