/*
 * One level's data asset (Methods.loadAndGetLevelData loads EP<episode>LVL<level>.asset): its mission type and,
 * for each type, the index of the player's starting place.
 */
using UnityEngine;

public class LevelData : ScriptableObject
{
    public enum MissionType
    {
        StandAndDeliver, PointAtoB
    }

    public MissionType missionType;
    public int SADLevelPosition;
    public int PABLevelPosition;
}
