using UnityEngine;

public class Godown : MonoBehaviour {

	private bool collideOnce=true;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("scores",0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D obj){
		if(obj.gameObject.name == "tractor" && collideOnce) {
			countItems();
			LevelController.isLevelComplete=true;
			AdManager.showUnityAd();


			// Stops scoring from running again on later entries.
			collideOnce=false;
		}
	}

	//Counts Seeded and fertilizers
	private void countItems(){
		int items=0;
		// Each of item1..item10 still found adds 100, so 0..1000.
		for(int i=1;i<=10;i++)
		{
			if(GameObject.Find("item"+i))
			{
				items+=100;
				PlayerPrefs.SetInt("scores",items);
				Debug.Log(items);
			}
		}
		//saving scores if greater than previous
		int scores=PlayerPrefs.GetInt("score"+LevelSelection.levelSelected,0);
		if(items > scores  && items >= 10)
		{
				
				PlayerPrefs.SetInt("score"+LevelSelection.levelSelected,items);
				int tscores=PlayerPrefs.GetInt("tscores",0);
				// Adds the gain over the previous best: 300 then 500 adds 200.
				tscores+=items-scores;
				PlayerPrefs.SetInt("tscores",tscores);
		
		
		}
		Time.timeScale = 0f;

	}

}
