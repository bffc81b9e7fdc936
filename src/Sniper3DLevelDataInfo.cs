/*
 * Serializable level and episode data that the level manager reads to fill level windows and
 * Constants.
 */
using UnityEngine;
[System.Serializable]
public class Sniper3DLevelData
{
    public string Title, Message1, Objective, Target, Intel, Message2, WinCaseMessage, FailCaseMessage;
    public int CashCost, EnergyCost, RecommendedGunId, MinimumXP, LevelNumber;
    /// <summary>
    /// Unity does not serialize auto-properties, so lock and selection are runtime state set by the
    /// level manager.
    /// </summary>
    public bool IsLocked { get; set; }
    public bool IsSelected { get; set; }
}

[System.Serializable]
public class Sniper3DLevelInfo
{
    public string EpisodeName;            /// Episode name
    /// <summary>
    /// Offset added to a window index to get its level ID, and subtracted to map a level number
    /// back to an array index.
    /// </summary>
    public int LevelToUnlockEpisode = 10;
    public Sniper3DLevelData[] _LevelData;
}
