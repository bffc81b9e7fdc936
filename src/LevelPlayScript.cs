/*
 * Starts a play of the selected level: it spends energy, marks the scene as gameplay in escape
 * mode, sets the switch target and loads LoadingScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelPlayScript : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void OnLevelPlay()
    {
        EnergyManager.UseEnergy();
        
        SwitchScreenScript.Target = "Level" + Constants.Selected_Level;
                        
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE; 
        
        SwitchScreenScript.Target = "IslandSurvivalEscape";
                    
        Application.LoadLevel("LoadingScene");
    }
}
