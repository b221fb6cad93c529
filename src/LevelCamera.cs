using UnityEngine;

public class LevelCamera : MonoBehaviour {
	private GameObject tractor;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Find is retried every frame until an object named tractor exists.
		if(tractor == null) {
			if(GameObject.Find("tractor"))
			{
				tractor=GameObject.Find("tractor");
				Debug.Log(tractor);
			}
		}

		if(tractor != null) {
			// Sits 2 units right of the tractor, keeping its own z.
			transform.position = new Vector3(tractor.transform.position.x+2f,tractor.transform.position.y,transform.position.z);//camera to center
		}
	}


}
