/*
 * Runs the password keypad panel. OnBackPressed deletes the last typed character, and
 * CheckPassword compares the typed text with Constants.Password, ignoring case. A correct entry
 * shows Correct, disables the ComputerRoom box collider and every LaserFence object, slides the
 * panel away after 1 second, and reports level complete after 2. A wrong entry shows Wrong for
 * half a second and then pauses the game again.
 */
using UnityEngine;

public class passwordpanel : MonoBehaviour {

	public TextMesh Password;
	public TextMesh Correct;
	public TextMesh Wrong;
	public HintsSerialActivation currentHint;

    private AudioSource WrongPassword;
    private AudioSource CorrectPassword;
    public HudScript_old hud;


	// Use this for initialization
	void Start () {
        // Both audio sources are found by tag once at start and reused on every check.
        WrongPassword = GameObject.FindGameObjectWithTag("WrongPassword").GetComponent<AudioSource>();
        CorrectPassword = GameObject.FindGameObjectWithTag("CorrectPassword").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void PauseGame()
	{
		Methods.pauseGame();
	}

	void ResumeGame()
	{
		Methods.resumeGame();
	}

	void OnBackPressed()
	{
		// An empty field is left as it is; otherwise one character is removed from the end.
		if(Password.text.Length>0)
			Password.text  = Password.text.Substring(0,Password.text.Length-1);
	}

	void CheckPassword()
	{
		// Passing true ignores case, so "ab12" matches "AB12".
		if(string.Compare(Password.text,Constants.Password, true)==0)
		{
			Correct.gameObject.SetActive(true);
			CorrectPassword.Play();
			Invoke("DisablePanel",1.0f);
			GameObject.FindGameObjectWithTag("ComputerRoom").GetComponent<BoxCollider>().enabled = false;
			GameObject[] StartFence = GameObject.FindGameObjectsWithTag("LaserFence");
			foreach (GameObject Startwalls in StartFence)
			{
				Startwalls.SetActive(false);
			}
			// The game is resumed here, then LevelComplete is scheduled 2 seconds later, after
			// DisablePanel has already run at 1 second.
			ResumeGame();
            Invoke("LevelComplete", 2.0f);
		}
		else
		{
			Wrong.gameObject.SetActive(true);
            WrongPassword.Play();
			ResumeGame();
			Invoke("DisableTexts",0.5f);
		}															
	}

    void LevelComplete()
    {
        hud.lvlComplete(true);
    }

	void DisableTexts()
	{
		Wrong.gameObject.SetActive(false);
		PauseGame();
	}
	
	void DisablePanel()
	{
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0f);
		Correct.gameObject.SetActive(false);
		ResumeGame();
		// Moves the linked hint sequence on to its next hint once the panel has closed.
		currentHint.currentHintnumber++;
	}
	
	void BackFromPanel()
	{
		ResumeGame();
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0f);
		// Clears the typed text so that the next visit starts empty.
		Password.text = string.Empty;
	}
}
