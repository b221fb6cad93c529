/*
 * Runs the main menu. The "sounds" PlayerPrefs string is shared with the other scripts: an unset
 * value or "true" means on, and OnClickSound flips it and swaps the button sprite. Play loads
 * scene 6. The rate and more-games buttons request an ad before opening their links. Escape shows
 * the exit dialog, where Yes quits and No hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    public RectTransform exitDialog;
    public Button playBtn;
    public Button soundBtn;
    public Sprite soundONSprite, soundOFFSprite;

    private string rateUsUrl = "market://details?id=com.example.hill.climb.farm.tractor.racer";
    private string moreGamesUrl = "https://play.google.com/store/apps/developer?id=Sample Developer";

    // Use this for initialization
    void Start () {

        // An unset key counts as on, so a first launch shows the on sprite.
        if (PlayerPrefs.GetString("sounds", string.Empty) == string.Empty || PlayerPrefs.GetString("sounds", string.Empty) == "true")
        {
            soundBtn.image.sprite = soundONSprite;
        }

        else {
            soundBtn.image.sprite = soundOFFSprite;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
        if (Input.GetKeyDown(KeyCode.Escape)) {
            exitDialog.gameObject.SetActive(true);
        }
	}


    public void OnClickPlay() {
        // The click sound plays before the scene load is requested.
        playClickSound();
        Application.LoadLevel(6);
    }

    public void OnClickRateUs()
    {
        // The ad request comes before the link opens.
        showAds();
        playClickSound();
        Application.OpenURL(rateUsUrl);   
    }

    public void OnClickMoreGames()
    {
        showAds();
        playClickSound();
        Application.OpenURL(moreGamesUrl);   
    }

    public void OnClickSound()
    {
        // Same on test as in Start, so the toggle always moves to the opposite of what the button
        // currently shows.
        if (PlayerPrefs.GetString("sounds", string.Empty) == string.Empty || PlayerPrefs.GetString("sounds", string.Empty) == "true")
        {
            soundBtn.image.sprite = soundOFFSprite;
            // Muting writes "false" and plays no click.
            PlayerPrefs.SetString("sounds", "false");
        }

        else {
            // The click plays after the flag changes, so turning sound on is heard.
            soundBtn.image.sprite = soundONSprite;
            PlayerPrefs.SetString("sounds", "true");
            playClickSound();
        }
    }

    void playClickSound() {
        if (PlayerPrefs.GetString("sounds", string.Empty) == string.Empty || PlayerPrefs.GetString("sounds", string.Empty) == "true")
        {
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Hides the dialog that Escape opened in Update.
    /// </summary>
    public void OnClickNo() {
        exitDialog.gameObject.SetActive(false);
    }

    public void OnClickYes()
    {
        Application.Quit();
    }

    void showAds()
    {
        AdManager.showAdMob();
    }

}
