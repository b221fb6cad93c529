/*
 * Runs a level-picker screen for five levels. Start reads the highest unlocked level from the
 * PlayerPrefs key "Level", treating a missing key or 1 as first play, and shows that level's
 * sprite and label. Next and Previous step the static levelSelected within 1 to 5, swap the
 * sprite, and call checkLevel to show or hide the lock panel. OnSelectLevel applies the same
 * unlock test, plays the dialog's out animation, and loads scene 8 half a second later. Other
 * scripts read levelSelected to build level-specific object names.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    /// <summary>
    /// Static, so it keeps its value across scene loads and other scripts can read it; the buttons
    /// keep it between 1 and 5.
    /// </summary>
    public static int levelSelected;
    public Image LevelImage;
    public Sprite levelSprite1, levelSprite2, levelSprite3, levelSprite4, levelSprite5;

    public RectTransform lockPanel;
    public Text lockText, leveText;

    public Image dialog;

    // Use this for initialization
    void Start () {
        dialog.GetComponent<Animation>().Play("DialogIn");
        // GetInt returns the default 0 when the key is absent, so both branches of the test mean
        // first play; storing 1 makes later reads agree.
        if (PlayerPrefs.GetInt("Level", 0) == 0 || PlayerPrefs.GetInt("Level", 0) == 1)
        {
            PlayerPrefs.SetInt("Level", 1);
            levelSelected = 1;
            lockPanel.gameObject.SetActive(false);
        }
        
        else
        {
            // Any other stored value is used as is; a value outside 1 to 5 matches none of the
            // branches below, so the image and label keep whatever the scene set.
            levelSelected = PlayerPrefs.GetInt("Level", 1);                
        }

        // The level shown at start is the highest unlocked one, so every branch hides the lock
        // panel.
        if (levelSelected == 1)
        {
            lockPanel.gameObject.SetActive(false);
            LevelImage.sprite = levelSprite1;
            leveText.text = "Level-1";
        }

        else if (levelSelected == 2)
        {
            lockPanel.gameObject.SetActive(false);
            LevelImage.sprite = levelSprite2;
            leveText.text = "Level-2";
        }

        else if (levelSelected == 3)
        {
            lockPanel.gameObject.SetActive(false);
            LevelImage.sprite = levelSprite3;
            leveText.text = "Level-3";
        }

        else if (levelSelected == 4)
        {
            lockPanel.gameObject.SetActive(false);
            LevelImage.sprite = levelSprite4;
            leveText.text = "Level-4";
        }

        else if (levelSelected == 5)
        {
            lockPanel.gameObject.SetActive(false);
            LevelImage.sprite = levelSprite5;
            leveText.text = "Level-5";
        }

    }
	
	// Update is called once per frame
	void Update () {
	
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClickBack();
        }

    }

    #region NEXT
    public void OnClickNext() {
        playClickSound();
        // The bound of 5 matches the five sprites; at 5 a click only plays the sound.
        if (levelSelected < 5) {

            levelSelected++;

            if (levelSelected == 2)
            {
                // checkLevel sets the lock panel and the label text; only the sprite is set here.
                checkLevel();
                LevelImage.sprite = levelSprite2;
            }
            else if (levelSelected == 3)
            {
                checkLevel();
                LevelImage.sprite = levelSprite3;
            }
            else if (levelSelected == 4)
            {
                checkLevel();
                LevelImage.sprite = levelSprite4;
            }
            else if (levelSelected == 5)
            {
                checkLevel();
                LevelImage.sprite = levelSprite5;
            }
        }
    }
    #endregion

    #region PREVIOUS
    public void OnClickPrevious()
    {
        playClickSound();
        // The lower bound is 1; at 1 a click only plays the sound.
        if (levelSelected > 1)
        {

            levelSelected--;

            if (levelSelected == 4)
            {
                checkLevel();
                LevelImage.sprite = levelSprite4;
            }

            else if (levelSelected == 3)
            {
                checkLevel();
                LevelImage.sprite = levelSprite3;
            }

            else if (levelSelected == 2)
            {
                checkLevel();
                LevelImage.sprite = levelSprite2;

            }

            else if (levelSelected == 1)
            {
                checkLevel();
                LevelImage.sprite = levelSprite1;
            }

        }
    }
    #endregion


    #region CHECKLEVEL
    void checkLevel() {
        //if current level is lower or equal than last level

        if (levelSelected <= PlayerPrefs.GetInt("Level", 0) || levelSelected == 1)
        {
            lockPanel.gameObject.SetActive(false);
            leveText.text = "Level-" + levelSelected;
        }

        else
        {
            lockPanel.gameObject.SetActive(true);
            lockText.text = "Complete level " + (levelSelected-1) + " to unlock";
            leveText.text = "Level-" + levelSelected;
        }

    }
    #endregion

    #region SELECTLEVEL
    public void OnSelectLevel() {
        playClickSound();
        // Same unlock test as checkLevel, so clicking a locked level only plays the sound.
        if (levelSelected <= PlayerPrefs.GetInt("Level", 0) || levelSelected == 1)
        {
            dialog.GetComponent<Animation>().Play("DialogOut");
            // The coroutine delays the scene load so the DialogOut animation can play first.
            StartCoroutine(LoadLevel());
        }
    }
    #endregion

    #region BACK
    public void OnClickBack()
    {
        // Loads the scene at build index 6, the same index MainMenu's Play button loads.
        Application.LoadLevel(6);
    }
    #endregion


    #region LOADLEVEL
    IEnumerator LoadLevel()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(8);
    }
    #endregion


    #region PLAYSOUND
    void playClickSound()
    {
        // Sound counts as on when the key is unset or "true"; any other value, such as the "false"
        // MainMenu writes, mutes the click.
        if (PlayerPrefs.GetString("sounds", string.Empty) == string.Empty || PlayerPrefs.GetString("sounds", string.Empty) == "true")
        {
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
    #endregion

}
