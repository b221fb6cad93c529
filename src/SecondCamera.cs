using UnityEngine;

public class SecondCamera : MonoBehaviour {

    private float pos;
    private float alpha;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame for as long as "items" exists; alpha passes 1 after 100 frames and
        // keeps rising, and the scale grows without bound.
        if (GameObject.Find("items"))
        {
            
            // Moves 0.05 units a frame, so the speed depends on frame rate.
            GameObject.Find("items").transform.Translate(0.05f, 0, 0);


            alpha += 0.01f;

            GameObject.Find("menu_about_btn").GetComponent<SpriteRenderer>().color = new Color(1,1,1,alpha);
            GameObject.Find("menu_about_btn").transform.localScale = new Vector2(GameObject.Find("menu_about_btn").transform.localScale.x + 0.01f, GameObject.Find("menu_about_btn").transform.localScale.y + 0.01f);
        }
	
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    // Needs a GUITexture on this object; the hit test has no effect.
                    if (GetComponent<GUITexture>().HitTest(touch.position))
                    {
                    }
                }
            }
        }
	}
}
