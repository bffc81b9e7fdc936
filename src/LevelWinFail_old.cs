/*
 * Fills in the end-of-round result screen each time its object is enabled. SetValues picks the
 * lose, survival or win layout from Constants.isGameOver and the game mode, updates stored cash,
 * coins and survival records, and plays the matching sound. In survival, checkEnemyKillCount saves
 * a new best before the best is shown, then reports the score through Unity's Social API; the
 * callback shows a toast for a tied or new best. A non-survival loss starts the Revive countdown.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;

public class LevelWinFail_old : MonoBehaviour
{
	public TextMesh surenmkilled;
	public TextMesh surMaxKilled;
	public TextMesh cashcollected;
	public AnimateTweenUsingPositionArray MainScreen;
	public AnimateTweenUsingPositionArray BottomArea;
	public AnimateTweenUsingPositionArray loadingScreen;
	public ErrorScreenHandler  errorScreen;
	public TextMesh medalsCollectedWin;
	public TextMesh medalsCollectedLose;
	public TextMesh cashCollectedWin;

	public TextMesh CashReward;
	public TextMesh HeadShots;
	public TextMesh WingShots;
	public TextMesh TotalReward;
	public TextMesh Message;


	public TextMesh totalKP;
	public TextMesh earnedKP;

	public GameObject WinTitle;
	public GameObject LoseTitle;
	public GameObject MenuButton;
	public GameObject RetryButton;
	public GameObject survivalTitle;


	public GameObject HudItems;
	public GameObject GameItems;
	public MouseLook ControlScript;

	private float waitTime = 4f;
	private int reward;
	private int xp;
	private string messageToShowOnConnectionScreen = "Saving";
	public TextMesh connectingScreenTxt;
	public AnimateTweenUsingPositionArray BiteMark;
	public AnimateTweenUsingPositionArray BloodShed;
	public TextMesh StarsEarned;
	public GameObject[] Stars;
	public GameObject MoreTricks;
	public GameObject ReviveButton;
	public TextMesh ReviveTime;

	public AudioClip LevelCompleteSound;
	public AudioClip LevelFailSound;

	public float revivetimer = 5f;
	public static bool isAdshowing = false;

	public GameObject toast;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		revivetimer = 5;
		Invoke ("showToast", 2);
	}

	private void showToast ()
	{
		GameObject toastInstance = Instantiate (toast) as GameObject;
	}

	void Update ()
	{
	}

	/// <summary>
	/// Returns without reporting when the local Social user is not authenticated. OnSubmitScore is
	/// the completion callback.
	/// </summary>
	public void SubmitScoreSurvialKills (int KIllS)
	{
		if (!Social.localUser.authenticated) {
			return;
		}
		Social.ReportScore (KIllS, "YOUR_LEADERBOARD_ID", OnSubmitScore);
	}

	void OnSubmitScore (bool result)
	{
		UnityEngine.Debug.Log ("GPGUI: OnSubmitScore: " + result);
		if (result) {
			// checkEnemyKillCount has already raised the stored best to at least the last run. So
			// this holds only when the last run equals the best, which means a new or tied record.
			if (PreferenceManager.getSurvLast () >= PreferenceManager.getSurvivalMax ()) {
				StartCoroutine (showHideToast ());
			}
		} else {
		}
	}

	IEnumerator showHideToast ()
	{
		toast.SetActive (true);
		yield return new WaitForSeconds (3);
		toast.SetActive (false);
	}

	private void checkEnemyKillCount ()
	{
		int surv_kills = PreferenceManager.getSurvLast ();
		int surv_kills_max = PreferenceManager.getSurvivalMax ();
		UnityEngine.Debug.Log ("LevelWinFail : on score submit before check");
		// The best is saved first, so SetValues' later read of getSurvivalMax already includes
		// this run. When the player is not signed in, only a sign-in is started and this run's
		// score is not reported.
		if (surv_kills > surv_kills_max) {
			PreferenceManager.setSurvivalMax (surv_kills);
		}
		if (PlayServicesManager.isSignedIN ()) {
			SubmitScoreSurvialKills (surv_kills);
			UnityEngine.Debug.Log ("LevelWinFail : on score submit");
		} else {
			PlayServicesManager.SignIn ();
		}
	}

	/// <summary>
	/// Ticks once a second. Starting from 5 it shows 4, 3, 2, 1 and 0, and the tick after 0 hides
	/// the revive button. The loop keeps going for as long as the coroutine runs.
	/// </summary>
	public IEnumerator  Revive ()
	{
		while (true) {
			if (revivetimer <= 0) {
				ReviveButton.SetActive (false);
			} else {
				revivetimer--;
				ReviveTime.text = revivetimer.ToString ();
			}
			yield return new WaitForSeconds (1);
		}
	}

#region
	/// <summary>
	/// Resets the revive countdown to 5 so each showing starts fresh, counts one more hunt in
	/// preferences and hides the HUD before the results are filled in.
	/// </summary>
	void OnEnable ()
	{
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		revivetimer = 5f;
		PreferenceManager.setHuntsNumber (PreferenceManager.getHuntsNumber () + 1);
		HudItems.SetActive (false);
		SetValues ();
	}

	private void ShowLevelWinFail ()
	{

	}

	IEnumerator ShowAdd ()
	{
		yield return new WaitForSeconds (1.5f);
		PreferenceManager.NumberOfTimesGameIsPlayed++;
		PreferenceManager.NumberOfTimesTillSuggestion--;
		if (PreferenceManager.NumberOfTimesGameIsPlayed > 1) {
		}
	}

	private void SetValues ()
	{
		if (Constants.isGameOver) {

			// The revive button starts hidden and is shown again only for a non-survival loss.
			ReviveButton.SetActive (false); 
			if (LevelFailSound != null)
				playSound (LevelFailSound);
			if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL) {				
				survivalTitle.SetActive (true);
				surenmkilled.text = PreferenceManager.getSurvLast ().ToString ();
				checkEnemyKillCount ();
				surMaxKilled.text = PreferenceManager.getSurvivalMax ().ToString ();
				cashcollected.text = Constants.cashcollected.ToString ();
				// Cash from a survival run is added to the stored cash here. The win branch adds
				// coins instead.
				PreferenceManager.setPlayerCash (PreferenceManager.getPlayerCash () + Constants.cashcollected);
			} else {
				LoseTitle.SetActive (true);
				ReviveButton.SetActive (true);
				StartCoroutine (Revive ());
			}
			medalsCollectedLose.text = Constants.cashcollected.ToString ();
			WinTitle.SetActive (false);
		} else {
			// A win pays coins equal to the level number, and cashCollectedWin shows that number.
			// For example, level 4 adds 4 coins.
			PreferenceManager.setPlayerCoins (PreferenceManager.getPlayerCoins () + Constants.Selected_Level);
			medalsCollectedWin.text = Constants.cashcollected.ToString ();
			cashCollectedWin.text = Constants.Selected_Level.ToString ();

			if (LevelCompleteSound != null)
				playSound (LevelCompleteSound);
			LoseTitle.SetActive (false);
			WinTitle.SetActive (true);
			// Below level 6 the menu button stays hidden until the super move tutorial is marked
			// done.
			if (Constants.Selected_Level < 6 && PreferenceManager.getSuperMovetutorial () != 1) {
				MenuButton.SetActive (false);
			}
			GameObject[] objs = GameObject.FindGameObjectsWithTag ("HurdleFire");
			foreach (GameObject obj in objs)
                GameObject.Destroy(obj);
			
		}

	}

	IEnumerator ShowStars ()
	{
		// Adds up the three per-slot star values for the selected level. For example, 1+1+0 = 2
		// lights Stars[0] and Stars[1] 0.3 s apart, then shows MoreTricks because the total is
		// under 3.
		int no_of_stars = PreferenceManager.getLevelStars (Constants.Selected_Level, 1) + PreferenceManager.getLevelStars (Constants.Selected_Level, 2) + PreferenceManager.getLevelStars (Constants.Selected_Level, 3);
		for (int i = 0; i < no_of_stars; i++) {
			Stars [i].SetActive (true);
			yield return new WaitForSeconds (0.3f);
		}
		if (no_of_stars < 3) {
			MoreTricks.SetActive (true);
		}

	}

	private void playSound (AudioClip sound)
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (sound);
	}
#endregion
}
