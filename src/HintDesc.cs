/*
 * A hint checkpoint (tagged "Hint"). StickManEscape shows desc when the player reaches it, then
 * clears IsAcTive; the flags start the tutorial that goes with it. HintsSerialActivation shows the
 * hints one at a time, each once enemiesNeedtokilled enemies have been killed.
 */
using UnityEngine;

public class HintDesc : MonoBehaviour
{
    public string desc = "";
    public bool IsAcTive;
    public int enemiesNeedtokilled;
    public bool EnemyKillTutorial1;
    public bool JumpHint;
    public bool ShoutIconHint;
}
