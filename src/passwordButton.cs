using UnityEngine;

public class passwordButton : MonoBehaviour {

	public TextMesh Password;
	string temppasswword;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnNumberPressed()
	{
		if(Password.text.Length <4)
			Password.text +=gameObject.name;
	}
}
