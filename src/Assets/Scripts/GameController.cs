/*
 * Drives the in-game overlay. Win, lose and pause states show or hide labels and buttons, and they
 * freeze play by setting Time.timeScale to zero. Ads come from a ShowAd component on the same
 * object, fetched once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	[Space(5f)]
	[Header("Labels")]
	public Text youWinText;
	public Text pauseText;
	public Text youLoseText;

	[Space(5f)]
	[Header("Buttons")]
	public GameObject ReplayButton;
	public GameObject MenuButton;
	public GameObject PausePanel;
	public GameObject BackButton;
	public GameObject PauseButton;
	[Space(5f)]
	[Header("Others")]
	private ShowAd AdHelper;

	void Awake () {
    AdHelper = GetComponent<ShowAd>();
	}

	void Update () {

	}

	public void ShowRVideo()
	{
		// The reward callback calls Pause only when the video finished, so that pause state is
		// toggled.
		AdHelper.PlayUnityVideoAd(result => {
			Debug.Log("RewardedVideo is show:"+result);

			if(result) Pause();
		});

	}

	public void Finish(){
		youWinText.enabled = true;
		ReplayButton.SetActive(true);
		MenuButton.SetActive(true);
		Time.timeScale = 0.0f;
	}

	public void Pause(){
		// Pause is a toggle keyed on timeScale alone, so a zero scale left by Finish or Lose also
		// counts as paused, and calling it then resumes play.
		if(Time.timeScale == 0.0f){
			Time.timeScale = 1.0f;
			PausePanel.SetActive(false);
			pauseText.enabled = false;
			ReplayButton.SetActive(false);
			MenuButton.SetActive(false);
			BackButton.SetActive(false);
			PauseButton.SetActive(true);
		}else{
			Time.timeScale = 0.0f;
			PausePanel.SetActive(true);
			pauseText.enabled = true;
			ReplayButton.SetActive(true);
			MenuButton.SetActive(true);
			BackButton.SetActive(true);
			PauseButton.SetActive(false);
			AdHelper.ShowUnityInterstitial();
		}
	}

	public void Lose(){
		PausePanel.SetActive(true);
		youLoseText.enabled = true;
		ReplayButton.SetActive(true);
		MenuButton.SetActive(true);
		Time.timeScale = 0.0f;
		AdHelper.ShowUnityInterstitial();
	}

	public void Menu(){
		// timeScale is global and survives scene loads, so it is reset to 1 before loading;
		// otherwise the next scene would start frozen.
		Time.timeScale = 1.0f;
		Application.LoadLevel("Menu");
		AdHelper.ShowUnityInterstitial();

	}
	public void Replay(){
		Time.timeScale = 1.0f;
		Application.LoadLevel("Game");
	}
}
