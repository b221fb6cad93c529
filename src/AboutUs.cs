using UnityEngine;

public class AboutUs : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnClickBack() {
		// Scene 0 is the main menu, also loaded by the other Back and MainMenu handlers.
		Application.LoadLevel(0);
		
	}
}
