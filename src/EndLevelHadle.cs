using UnityEngine;

public class EndLevelHadle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D obj){
		if(obj.gameObject.name == "tractor") {
			// Making the body kinematic stops physics from moving the object named tractor.
			obj.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		}
		
	}
	
}
