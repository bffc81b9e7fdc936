//Includes
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Static helpers shared across scenes. GAME_TIMESCALE and isPausedVar hold the pause state that
/// pauseGame, resumeGame, _sync and PauseRoutine read and write.
/// </summary>
public class Methods
{
    public static float GAME_TIMESCALE = 1;

    public static bool isPausedVar = false;

    
    public static bool isSoundEnabled = true;
    public static bool isMusicEnabled = true;

    /// <summary>
    /// Returns 0 to pRange - 1, since the int overload of Random.Range excludes its upper bound.
    /// </summary>
    public static int getRandomNumber(int pRange)
    {
        return UnityEngine.Random.Range(0, pRange);
    }
    
    /// <summary>
    /// Returns pMin up to pMax - 1; for example, getRandomNumber(5, 10) gives 5 to 9.
    /// </summary>
    public static int getRandomNumber(int pMin, int pMax)
    {
        int lRange = pMax - pMin;
        int lRandVal = UnityEngine.Random.Range(0, lRange);
        return pMin + lRandVal;
    }

    /// <summary>
    /// Gives 1 when current equals min and 0 when it equals max. For example, min 0, max 10 and
    /// current 2.5 give 1 - 0.25 = 0.75.
    /// </summary>
    public static float getPercentage(float min , float max , float current)
    {
        return 1 - (min - current)/(min - max);
    }

    /// <summary>
    /// Geometric curve: min 1, max 4 and step 2 give a factor of 0.25 to the power 0.5, which is
    /// 0.5, so current 2 returns 0.25.
    /// </summary>
    public static float getIncrementValue(float min , float max , float current , float step)
    {
        float stepFactor = Mathf.Pow(min/max, 1.0f/step);

        return min*Mathf.Pow(stepFactor, current);
    }

    /// <summary>
    /// In-place shuffle: each position n, counting down from the end, is swapped with a random
    /// index from 0 to n.
    /// </summary>
    public static void Shuffle(List<GameObject> list)
    {
        System.Random rnd = new System.Random();
        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = rnd.Next(n + 1);
            GameObject value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    public static void Shuffle(int[] list)
    {
        System.Random rnd = new System.Random();
        int n = list.Length;
        while (n > 1)
        {
            n--;
            int k = rnd.Next(n + 1);
            int value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }


    public static void Shuffle(GameObject[] list)
    {
        System.Random rnd = new System.Random();
        int n = list.Length;
        while (n > 1)
        {
            n--;
            int k = rnd.Next(n + 1);
            GameObject value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    /// <summary>
    /// Returns null when time runs normally or the object is inactive. Otherwise it starts
    /// PauseRoutine on that behaviour and returns a Coroutine the caller can yield on until resume.
    /// </summary>
    public static Coroutine _sync(MonoBehaviour onBehaviour)
    {
        if (GAME_TIMESCALE == 1)
        {
            return null;
        }
        if (!onBehaviour.gameObject.activeSelf)
        {
            return null;
        }
        return onBehaviour.StartCoroutine(PauseRoutine());
    }
    
    
    
    
    
    /// <summary>
    /// Checks GAME_TIMESCALE once per fixed update until it is back to 1, then waits for the end of
    /// the frame.
    /// </summary>
    public static IEnumerator PauseRoutine()
    {
        while (GAME_TIMESCALE != 1)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return new WaitForEndOfFrame();
    }

    public static bool isPaused()
    {
        return isPausedVar;
    }

    /// <summary>
    /// Does nothing if already paused, and returns true either way; resumeGame mirrors this and
    /// returns false.
    /// </summary>
    public static bool pauseGame()
    {
        if (!isPausedVar)
        {
            isPausedVar = true;
            GAME_TIMESCALE = 0;
            Time.timeScale = GAME_TIMESCALE;
        }
        return isPausedVar;
    }

    public static bool resumeGame()
    {
        if (isPausedVar)
        {
            isPausedVar = false;
            GAME_TIMESCALE = 1;
            Time.timeScale = GAME_TIMESCALE;
        }
        return isPausedVar;
    }

    /// <summary>
    /// Angle in radians, from -π to π, of the vector from startVect to destVect; from (0,0) to
    /// (0,1) it is π/2.
    /// </summary>
    public static float getAngle(Vector2 destVect, Vector2 startVect)
    {
        float X = destVect.x - startVect.x;
        float Y = destVect.y - startVect.y;
        
        float angle = Mathf.Atan2(Y, X);
     
        return angle;
    }

    /// <summary>
    /// Returns 0 for zero, unlike Mathf.Sign, which returns 1.
    /// </summary>
    public static float Sign(float number)
    {
        return (number < 0) ? -1 : (number > 0) ? 1 : 0;
    }

    public static void UpdateText(Text txt , string txtStr)
    {
        txt.text = txtStr;
    }

    /// <summary>
    /// Skips when the sound preference is off, the source is null, isSoundEnabled is false or the
    /// source is already playing, so a playing clip is not restarted.
    /// </summary>
    public static void playSound(AudioSource sound)
    {
        if (!PreferenceManager.getSoundStatus())
        {
            return;
        }
        if (sound == null)
        {
            return;
        }
        if (Methods.isSoundEnabled && !sound.isPlaying)
        {
            sound.Play();
        }
    }

    public static void stopSound(AudioSource sound)
    {
        if (sound == null)
        {
            return;
        }
        sound.Stop();
    }

    /// <summary>
    /// Checks only isMusicEnabled, not the sound preference, and calls Play even while already
    /// playing.
    /// </summary>
    public static void playMusic(AudioSource sound)
    {
        if (sound == null)
        {
            return;
        }
        if (Methods.isMusicEnabled)
        {
            sound.Play();
        }
    }

    public static void stopMusic(AudioSource sound)
    {
        if (sound == null)
        {
            return;
        }
        sound.Stop();
    }

    /// <summary>
    /// getPlayer fills this from the Player tag and reuses it; once the object is destroyed,
    /// Unity's null check fails and the tag lookup runs again.
    /// </summary>
    private static GameObject playerObj;

    /// <summary>
    /// Returns the player object.
    /// </summary>
    /// <returns>The player.</returns>
    public static GameObject getPlayer()
    {
        if (playerObj == null)
        {
            playerObj = GameObject.FindGameObjectWithTag("Player").gameObject;
        }
        return playerObj;
    }

    public static void AnimateText(MonoBehaviour mono, TextMesh txt, int from, int to, float time)
    {
        mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
    }

    /// <summary>
    /// Moves at (to - from) / time units per second, so 0 to 100 in 0.2 seconds is 500 per second.
    /// The text updates after each frame and ends exactly on to; when from equals to, it is set at
    /// once.
    /// </summary>
    static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time)
    {
        float speed = (to - from) / time;

        if (speed > 0)
        {
            while (from < to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
            }
        }
        else
        {
            while (from > to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
            }
        }
        txt.text = ((int)to).ToString();
    }

    /// <summary>
    /// Builds every non-empty subsequence in original order, 2^n - 1 in all. For "abc" the list
    /// grows to a, ab, b, ac, abc, bc, then c, and is then sorted by length. An empty string throws
    /// on the last index.
    /// </summary>
    public static List<string> generateSubset(string val)
    {
        string value = val;

        List<string> subset = new List<string>();

        for (int i = 1; i < value.Length; i++)
        {
            subset.Add(value[i - 1] + "");

            List<string> temp = new List<string>();
            for (int x = 0; x < subset.Count; x++)
            {
                temp.Add(subset[x] + value[i]);
            }
            subset.AddRange(temp);
        }
        subset.Add(value[value.Length - 1] + "");

        subset = SelectionSort(subset);

        return subset;
    }

    /// <summary>
    /// Sorts in place by string length, shortest first, and returns the same list; strings of equal
    /// length may change order.
    /// </summary>
    public static List<string> SelectionSort(List<string> array)
    {
        for (int i = 0; i < array.Count - 1; ++i)
        {
            int minIndex = i;

            for (int j = i + 1; j < array.Count; ++j)
                if (array[j].Length < array[minIndex].Length)
                    minIndex = j;

            string temp = array[i];
            array[i] = array[minIndex];
            array[minIndex] = temp;
        }

        return array;
    }

    /// <summary>
    /// Sums in unchecked int arithmetic, so an overflowing total wraps.
    /// </summary>
    public static int calculateSum(int[] arr)
    {
        int total = 0;
        for (int i = 0; i < arr.Length; i++)
        {
            total = total + arr[i];
        }
        return total;
    }

    /// <summary>
    /// For episode 1, level 3, this loads GWLevelFiles/EP1LVL3. The result is null when the asset
    /// is missing or is not a LevelData.
    /// </summary>
    public static LevelData loadAndGetLevelData(int epi, int lvl)
    {
	    LevelData returnData = Resources.Load("GWLevelFiles/EP" + epi + "LVL" + lvl) as LevelData;

        return returnData;
    }
}
