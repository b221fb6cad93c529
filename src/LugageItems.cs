/*
 * Removes this item two seconds after it hits the current level's terrain object, whose name is
 * built from the shared selected level number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LugageItems : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D Obj)
    {
        // Example: with level 3 selected, only an object named exactly "Level3_T1" matches.
        if (Obj.gameObject.name == ("Level" + LevelSelection.levelSelected + "_T1"))
        {
            StartCoroutine(destroyItem());
        }
    }

    IEnumerator destroyItem() {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
