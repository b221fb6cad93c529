/*
 * On first contact with the current level's "_T1(Clone)" object, disables the hinge on
 * "chain_link" and sets the static reducePower flag; collideOnce blocks any repeat.
 */
using UnityEngine;

public class TractorTopCollider : MonoBehaviour {

    bool collideOnce = true;
    public static bool reducePower = false;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D obj)
    { 
        if(obj.gameObject.name == ("Level" + LevelSelection.levelSelected + "_T1(Clone)") && collideOnce){

            

            GameObject.Find("chain_link").GetComponent<HingeJoint2D>().enabled = false;

            // reducePower is static and never reset here, so it stays true after the first hit.
            reducePower = true;

            collideOnce = false;

        }
    }

}
