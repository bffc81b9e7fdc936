/*
 * At start, sets the shader of every listed player material: the seethrough shader above level 1,
 * and otherwise the shader found by the name "Mobile/Diffuse".
 */
using UnityEngine;

public class ChangePlayerShader : MonoBehaviour {
	public Shader seethrough;
	public Shader cinematicsShader;
	public Material[] playerMaterial;
	// Use this for initialization
	void Start () {
		if(Constants.Selected_Level > 1){
			for (int i = 0; i < playerMaterial.Length; i++) {
				playerMaterial [i].shader = seethrough;
			}
		}else {
			for (int i = 0; i < playerMaterial.Length; i++) {
				playerMaterial [i].shader = Shader.Find ("Mobile/Diffuse");
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
