/*
 * Runs one level's HUD and flow. Start resets the static flags and Time.timeScale left by earlier
 * scenes, then picks the title, best score and background from LevelSelection.levelSelected and
 * the tractor sprite from CarSelection.tractorSelected. Update drains the power slider while
 * TractorDriver.isCartStrike holds, fails the level at zero power, and shows the complete dialog
 * once Godown sets isLevelComplete. isGamePaused keeps each dialog from reopening every frame, and
 * the static race and brake flags follow button press and release.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour {

	public static bool isLevelComplete;
	public static bool race=false ;
	public static bool brake=false ;
	public static bool isLevelFailed;
	public static bool isGamePaused = false ;
	public Button soundBtn;
	public Sprite soundOFFSprite;
	public Sprite soundONSprite;
	private bool isSoundON=true;
	public Slider power;
	public Text levelScore;
	public Image levelbg;
	public Sprite sprite1;
	public Sprite sprite2;
	public Sprite sprite3;
	public Sprite sprite4;
	public Sprite sprite5;

	public SpriteRenderer tracotr;
	public Sprite trSprite1;
	public Sprite trSprite2;
	public Sprite trSprite3;
	public Sprite trSprite4;
	public Sprite trSprite5;

	public RectTransform pausedDialog;
	public RectTransform failedDialog;
	public RectTransform completeDialog;
	public Text scoreText;
	public Text levelText;
	public Text levelCompText;
	public Text levelDiscp;

	// Use this for initialization
	void Start () {
		// Statics survive scene loads, so stale strike or completion flags could end this level at
		// once; timeScale is reset because the pause, fail and next-level paths leave it at 0.
		TractorDriver.isCartStrike=false;
		isGamePaused = false ;
		isLevelComplete = false;
		Time.timeScale=1f;
		if(LevelSelection.levelSelected == 1)
		{
			levelText.text="Level-1";
			levelScore.text=""+PlayerPrefs.GetInt("score1",0);
			levelbg.sprite=sprite1;
		}
		else if(LevelSelection.levelSelected == 2)
		{
			levelText.text="Level-2";
			levelScore.text=""+PlayerPrefs.GetInt("score2",0);
			levelbg.sprite=sprite2;
		}
		else if(LevelSelection.levelSelected == 3)
		{
			levelText.text="Level-3";
			levelScore.text=""+PlayerPrefs.GetInt("score3",0);
			levelbg.sprite=sprite3;
		}
		else if(LevelSelection.levelSelected == 4)
		{
			levelText.text="Level-4";
			levelScore.text=""+PlayerPrefs.GetInt("score4",0);
			levelbg.sprite=sprite4;
		}
		else if(LevelSelection.levelSelected == 5)
		{
			levelText.text="Level-5";
			levelScore.text=""+PlayerPrefs.GetInt("score5",0);
			levelbg.sprite=sprite5;
		}


		//Setting Tractor Based on their Selection
		if(CarSelection.tractorSelected == 1){
			tracotr.sprite=trSprite1;
		}
		else if(CarSelection.tractorSelected == 2){
			tracotr.sprite=trSprite2;
		}
		else if(CarSelection.tractorSelected == 3){
			tracotr.sprite=trSprite3;
		}
		else if(CarSelection.tractorSelected == 4){
			tracotr.sprite=trSprite4;
		}
		else if(CarSelection.tractorSelected == 5){
			tracotr.sprite=trSprite5;
		}

		// Same rule as CarSelection: sound is on when "sounds" is unset or "true".
		if(PlayerPrefs.GetString("sounds",string.Empty) == string.Empty || PlayerPrefs.GetString("sounds",string.Empty) == "true")
		{
			soundBtn.image.sprite=soundONSprite;
			isSoundON=true;
		}
		else
		{
			soundBtn.image.sprite=soundOFFSprite;
			isSoundON=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && !isGamePaused) {
			OnClickPause();
					}
		//Reducing Power
		if (TractorDriver.isCartStrike && power.value > 0f) {
			// Drops 0.2 per frame rather than per second, so the drain rate follows the frame
			// rate.
			power.value -= 0.2f;
		}
		//Loosing the game when power is zero
		else if(!isGamePaused && power.value <= 0){
			// Also reached when power is already 0 with the strike flag set, since the first
			// branch needs power above 0.
			Time.timeScale = 0f;
			isGamePaused = true;
			failedDialog.gameObject.SetActive(true);
		}

		//Completing the Level
		if(isLevelComplete && !isGamePaused)
		{
			showAds();
			Time.timeScale = 0f;
			isGamePaused = true;
			completeDialog.gameObject.SetActive(true);
			// Godown writes "scores" at 100 per item found, so two items (200) pass and one fails.
			if(PlayerPrefs.GetInt("scores") < 200){
				levelCompText.text="Level Failed";
				scoreText.text=""+PlayerPrefs.GetInt("scores");
				levelDiscp.text="Oh No !";
				// Static, and read by OnClickNextLevel to refuse advancing after a failed run.
				isLevelFailed=true;
			}
			else
			{
				levelCompText.text="Level Complete";
				levelDiscp.text="Conratulations !";
				scoreText.text=""+PlayerPrefs.GetInt("scores");
				isLevelFailed=false;

			}
		}
	
	}

	//OnClickPause
	public void OnClickPause() {
		showAds();
		playClickSound();
		Time.timeScale = 0f;
		isGamePaused = true;
		pausedDialog.gameObject.SetActive(true);
		
	}

	public void OnClickSound(){
		if(isSoundON)
		{
			PlayerPrefs.SetString("sounds","false");
			soundBtn.image.sprite=soundOFFSprite;
			isSoundON=false;
		}
		else
		{
			// Saved before playClickSound so the click plays when sound is turned back on; turning
			// it off is silent.
			PlayerPrefs.SetString("sounds","true");
			playClickSound();
			soundBtn.image.sprite=soundONSprite;
			isSoundON=true;
		}
	}

	private void playClickSound(){
		if(PlayerPrefs.GetString("sounds",string.Empty) == string.Empty  || PlayerPrefs.GetString("sounds",string.Empty) == "true" ){
			this.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	
	//On Resume
	public void OnClickResume() {
		playClickSound();
		Time.timeScale = 1f;
		isGamePaused = false;
		pausedDialog.gameObject.SetActive(false);
	}
	
	//BackTo MainMenu
	public void OnClickMainMenu() {
		showAds();
		playClickSound();
		Time.timeScale = 1f;
		isGamePaused = false;
		isLevelComplete = false;
		Application.LoadLevel(0);
	}
	//Retry current Level
	public void OnClickRetry() {
		playClickSound();
		Time.timeScale = 1f;
		isGamePaused = false;
		isLevelComplete = false;
		// Reloads the current scene, with timeScale restored first because it persists across
		// loads.
		Application.LoadLevel(Application.loadedLevel);
	}

	
	//Accelerating Acceleator
	public void OnClickRace() {
		race = true;
	}
	
	public void OnLeaveRace() {
	
		race = false;
	}
	
	//Moving Back the Tractor
	public void OnClickBrake() {
		brake = true;
	}
	
	public void OnLeaveBrake() {
		brake = false;
	}

	//Moving to Next Level
	public void OnClickNextLevel() {
		playClickSound();
		// Left at 0; the next scene's Start sets it back to 1.
		Time.timeScale = 0f;
		isGamePaused = false;
		isLevelComplete = false;
		// Level n lives at scene index n, so only levels 1 to 4 advance; after a failure or on
		// level 5, nothing loads.
		if(!isLevelFailed && LevelSelection.levelSelected<5) {
			int levelSelected=LevelSelection.levelSelected+1;
			LevelSelection.levelSelected=levelSelected;
			PlayerPrefs.SetInt("Level",levelSelected);
			Application.LoadLevel(levelSelected);
		}
		
	}


	//Showing AdMob Ad
	void showAds(){
		AdManager.showAdMob();
	}
}
