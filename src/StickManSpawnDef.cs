/*
 * One level's definition, loaded by StickManSpawnManager from Resources
 * ("LevelDetails_EscapePlan/Lvl" + level, or "LevelDetails/SurvivalLevel"). It sits on the root of
 * the level's prefab; the Transforms point at marker objects inside that prefab, whose positions and
 * rotations the spawn manager copies. A Transform left unset means the level has no such item.
 * Arrays and the target tag start empty, as Unity's serializer leaves them.
 */
using UnityEngine;

public class StickManSpawnDef : MonoBehaviour
{
    // Level
    public string levelDescription = "";
    public int levelDuration = 60;
    public bool isEscapeLevel;
    public int RewardType;
    public string password = "";
    public int finalDestRoomNo;
    public bool GuardKeyLevel;
    public bool ElectricFenceLevel;
    public bool LevelFailOnPlayerDetection;
    public string Target_Tag = "";
    public int magicRange = 20;

    // Look and sound
    public int InitialCamType;
    public int CameraAngle;
    public bool isSnowFall;
    public bool isInSnow;
    public float DayNightSlider = 12;
    public bool randomBGSound;
    public int BGMusicID;

    // Player, escape point and cameras
    public Transform playerPosition;
    public Transform EscapeCheckPint;
    public Transform PlayerCamPos;
    public Transform SecondCameraPos;

    // Characters
    public LevelPositionData[] positions = new LevelPositionData[0];
    public LevelPositionData[] hurdle_positions = new LevelPositionData[0];
    public LevelPositionData[] kids_positions = new LevelPositionData[0];
    public Civilians_requirements[] civilians = new Civilians_requirements[0];
    public Transform wifePosition;
    public Transform friendPosition;

    // Items
    public Transform HammerPos, WrenchPos, Bat, KnifePos, GameCompleteObject, Key, firstAid, foodItem, gun, Lever, TelePort, CardPosition;
    public Transform ComputerRoomPos, GasCylinder, TimeBomb, DiamondPosition;
    public Transform[] WrongKey = new Transform[0];
    public GameObject TutorialColliderObj;
    public HintDesc[] PopUpDes = new HintDesc[0];
    public TextMesh[] TextOnWall = new TextMesh[0];

    // Security and scenery
    public Transform[] CameraPositions = new Transform[0];
    public Transform[] SniperPositions = new Transform[0];
    public Transform[] SearchLightPositions = new Transform[0];
    public Transform[] FencePositions = new Transform[0];
    public Transform[] LaserPositions = new Transform[0];
    public Transform[] InvisibleLaserPositions = new Transform[0];
    public Switch_positions[] switch_pos = new Switch_positions[0];
    public GameObject[] FireStuff = new GameObject[0];
    public GameObject[] Floors = new GameObject[0];
}
