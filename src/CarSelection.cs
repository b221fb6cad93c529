/*
 * Lets the player step through five tractors, showing each one's sprite and label, plus a lock
 * panel when the saved total score "tscores" does not exceed that tractor's threshold. The choice
 * lives in the static tractorSelected, which LevelController reads in the next scene, and Start
 * restores it from the "Car" pref. Next and Previous keep the index within 1 to 5 and call
 * checkCar, whose unlockCar result gates OnClickSelect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CarSelection : MonoBehaviour {

	public static int tractorSelected;
	private int totalScores;
	public  Image dialog;
	public Image mTractor;
	
	public Sprite tracorImage1;
	public Sprite tracorImage2;
	public Sprite tracorImage3;
	public Sprite tracorImage4;
	public Sprite tracorImage5;
	

	public RectTransform panel ;
	public Text tractorText;                       
	/// <summary>
	/// Unlock thresholds indexed by tractor number, so tractor n reads carScores[n]; with tscores
	/// 1500, tractor 2 (800) opens and tractor 3 (1500) stays locked.
	/// </summary>
	private int[] carScores={0,800,1500,2000,3000,4000};

	/// <summary>
	/// Starts true and Start never calls checkCar, so the restored tractor is selectable until Next
	/// or Previous re-checks.
	/// </summary>
	private bool unlockCar=true;

	// Use this for initialization
	void Start () {
		totalScores=PlayerPrefs.GetInt("tscores",0);
		panel.gameObject.SetActive(false);
		dialog.GetComponent<Animation>().Play("DialogIn");

		// An unset pref reads 0, so the first launch stores tractor 1.
		if(PlayerPrefs.GetInt("Car",0) == 0){
			PlayerPrefs.SetInt("Car",1);
			tractorSelected=1;
		}
		else{
			tractorSelected=PlayerPrefs.GetInt("Car",1);
		}
		if(tractorSelected == 1){
			mTractor.sprite = tracorImage1;
			tractorText.text="Tractor-1";
		}
		else if (tractorSelected == 2) {
			tractorText.text="Tractor-2";
			mTractor.sprite = tracorImage2;
		}
		else if(tractorSelected == 3){
			tractorText.text="Tractor-3";
			mTractor.sprite = tracorImage3;
		}
		else if(tractorSelected == 4){
			tractorText.text="Tractor-4";
			mTractor.sprite = tracorImage4;
		}
		else if(tractorSelected == 5){
			tractorText.text="Tractor-5";
			mTractor.sprite = tracorImage5;
		}
	
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			OnClickBack();
		}
	}

	public void onClickNext(){
		playClickSound();
		if(tractorSelected < 5){
			tractorSelected++;
				if(tractorSelected == 2)
				{
					checkCar(2);
					tractorText.text="Tractor-2";
					mTractor.sprite=tracorImage2;

				}
				else if(tractorSelected == 3)
				{
					checkCar(3);
					tractorText.text="Tractor-3";
					mTractor.sprite=tracorImage3;
				}
				else if(tractorSelected == 4)
				{
					checkCar(4);
					tractorText.text="Tractor-4";
					mTractor.sprite=tracorImage4;
				}
				else if(tractorSelected == 5)
				{
					checkCar(5);
					tractorText.text="Tractor-5";
					mTractor.sprite=tracorImage5;
				}
		}
	}
	
	public void onClickPrevious(){
		playClickSound();
		if(tractorSelected > 1){
			
			if(tractorSelected == 5)
			{
				checkCar(4);
				tractorText.text="Tractor-4";
				mTractor.sprite=tracorImage4;
			
			}
			else if(tractorSelected == 4)
			{
				checkCar(3);
				tractorText.text="Tractor-3";
				mTractor.sprite=tracorImage3;
			}
			else if(tractorSelected == 3)
			{
				checkCar(2);
				tractorText.text="Tractor-2";
				mTractor.sprite=tracorImage2;
			}
			else if(tractorSelected == 2)
			{
				panel.gameObject.SetActive(false);
				unlockCar=true;
				tractorText.text="Tractor-1";
				mTractor.sprite=tracorImage1;
			}
			// The branches test the old index to show the one below it, so the decrement must come
			// after them; moving to tractor 1 clears the lock without checkCar.
			tractorSelected--;
		}


	}
	private void checkCar(int car){
		// Strictly greater, so a total equal to the threshold keeps the tractor locked.
		if(totalScores > carScores[car])
		{
			panel.gameObject.SetActive(false);
			unlockCar=true;
		}
		else
		{
			panel.gameObject.SetActive(true);
			unlockCar=false;
		}

	}
	public void OnClickSelect(){
		playClickSound();
		if(unlockCar)
		{
			dialog.GetComponent<Animation>().Play("DialogOut");
			StartCoroutine(LoadLevel());
		}
	}
	public void OnClickBack() {
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Waits 0.5 s of scaled time so DialogOut can play before scene 7 loads.
	/// </summary>
	IEnumerator  LoadLevel() {
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(7);
	}

	private void playClickSound(){
		// Sound counts as on when the "sounds" pref is unset or "true"; any other value mutes the
		// click.
		if(PlayerPrefs.GetString("sounds",string.Empty) == string.Empty || PlayerPrefs.GetString("sounds",string.Empty) == "true"){
			this.gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
