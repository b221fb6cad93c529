using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Level N is expected at build index N, so scene indices 1 to 5 must stay the levels.
        Application.LoadLevel(LevelSelection.levelSelected);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
