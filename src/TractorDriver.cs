/*
 * Drives the tractor each frame from the shared LevelController flags. The engine clip plays only
 * when the game is unpaused and sound is on. When the tractor stops or rolls back, a
 * "StopReversing" prefab is spawned 30 units behind it and is removed once the tractor drives back
 * past that point. The race, brake and idle states set both wheel motors and ramp the engine pitch
 * and exhaust smoke toward their limits. Contact with an object named "Cart" sets the static
 * isCartStrike flag, and leaving it clears the flag.
 */
using UnityEngine;

public class TractorDriver : MonoBehaviour {


    private float h_axis;
    private WheelJoint2D[] wheelJoint;
    private JointMotor2D frontWheel;
    private JointMotor2D backWheel;

    public static bool isCartStrike = false;

    float velocityX;

    public ParticleSystem tractorSmoke;

    float lastPosition;

    AudioSource engineSound;

    public Sprite tractorImage1;
    public Sprite tractorImage2;
    public Sprite tractorImage3;
    public Sprite tractorImage4;
    public Sprite tractorImage5;

    // Use this for initialization
    void Start () {


        engineSound = this.gameObject.GetComponent<AudioSource>();

        // Index 0 is treated as the front wheel and index 1 as the back wheel, so the object needs
        // at least two WheelJoint2D components or Start throws.
        wheelJoint = gameObject.GetComponents<WheelJoint2D>();

        // JointMotor2D is a struct, so these are copies; each change below is written back through
        // wheelJoint[i].motor to take effect.
        frontWheel = wheelJoint[0].motor;
        backWheel = wheelJoint[1].motor;
	}
	
	// Update is called once per frame
	void Update () {



        //Sound effect player

        if (!LevelController.isGamePaused)
        {
            if (PlayerPrefs.GetString("sounds", string.Empty) == string.Empty || PlayerPrefs.GetString("sounds", string.Empty) == "true")
            {
                // The isPlaying check keeps Play from restarting the clip every frame.
                if (!engineSound.isPlaying)
                {
                    engineSound.Play();
                    Debug.Log("KKK");
                }
            }

            else
            {
                if (engineSound.isPlaying)
                {
                    engineSound.Stop();
                    Debug.Log("LLL");
                }
            }
        }

        else
        {
            // Pausing silences the engine whatever the sound setting.
            if (engineSound.isPlaying)
            {
                engineSound.Stop();

            }
        }
        

        velocityX = GetComponent<Rigidbody2D>().velocity.x;

        // When the tractor is stopped or moving backward and no barrier exists, one is spawned;
        // lastPosition stores the barrier's x, 30 units behind the tractor.
        if (velocityX <= 0 && !GameObject.Find("StopReversing(Clone)")) {
            lastPosition = this.transform.position.x;
            lastPosition = lastPosition - 30;
            Instantiate(Resources.Load("StopReversing"));
            // Unity names instantiated copies with a "(Clone)" suffix, and every Find in this
            // method relies on that name.
            GameObject.Find("StopReversing(Clone)").transform.position = new Vector3(this.transform.position.x - 30, this.transform.position.y, this.transform.position.y);
        }

        else if(velocityX > 0 && GameObject.Find("StopReversing(Clone)")) {
            // lastPosition + 30 is the x where the tractor was when the barrier spawned. Example:
            // spawned at x = 100, so the barrier sits at 70 and is destroyed once the tractor is
            // moving forward at x >= 100.
            if (this.transform.position.x >= lastPosition + 30) {

                Destroy(GameObject.Find("StopReversing(Clone)"));
            }

        }

        else if (GameObject.Find("StopReversing(Clone)")) {
            // While the tractor is still not moving forward, the barrier stays at its stored x and
            // follows the tractor's height.
            GameObject.Find("StopReversing(Clone)").transform.position = new Vector3(lastPosition, this.transform.position.y, this.transform.position.y);
        }

        

        
        // race is tested first, so it wins when both race and brake are set.
        if (LevelController.race)
        {
            frontWheel.maxMotorTorque = 50;
            // Race and brake use the same torque with opposite motor speed signs, driving the
            // wheels in opposite directions.
            frontWheel.motorSpeed = -1000;
            wheelJoint[0].motor = frontWheel;

            backWheel.maxMotorTorque = 50;
            backWheel.motorSpeed = -1000;
            wheelJoint[1].motor = backWheel;

            // Pitch climbs 0.01 per frame and stops once it passes 2.5; from 1.0 that takes about
            // 150 frames.
            if (engineSound.pitch <= 2.5f) {
                engineSound.pitch = engineSound.pitch + 0.01f;
            }


            // Smoke speed rises 0.05 per frame until it passes 10, and the particle cap is raised
            // to 200 during the ramp.
            if (tractorSmoke.startSpeed <= 10) {
                tractorSmoke.startSpeed = tractorSmoke.startSpeed + 0.05f;
                tractorSmoke.maxParticles = 200;
            }


            if (tractorSmoke.startSize <= 2) {
                tractorSmoke.startSize = tractorSmoke.startSize + 0.01f;
            }
                
         
        }

        else if (LevelController.brake)
        {
            frontWheel.maxMotorTorque = 50;
            frontWheel.motorSpeed = 1000;
            wheelJoint[0].motor = frontWheel;

            backWheel.maxMotorTorque = 50;
            backWheel.motorSpeed = 1000;
            wheelJoint[1].motor = backWheel;

            if (engineSound.pitch <= 2.5f)
            {
                engineSound.pitch = engineSound.pitch + 0.01f;
            }

            if (tractorSmoke.startSpeed <= 10)
            {
                tractorSmoke.startSpeed = tractorSmoke.startSpeed + 0.05f;
                tractorSmoke.maxParticles = 200;
            }


            if (tractorSmoke.startSize <= 2)
            {
                tractorSmoke.startSize = tractorSmoke.startSize + 0.01f;
            }
          
        }

        else
        {
            // A zero-speed motor with low torque holds the wheels only weakly; the back wheel gets
            // ten times the front's holding torque.
            frontWheel.maxMotorTorque = 0.1f;
            frontWheel.motorSpeed = 0;
            wheelJoint[0].motor = frontWheel;

            backWheel.maxMotorTorque = 1f;
            backWheel.motorSpeed = 0;
            wheelJoint[1].motor = backWheel;

            // While idle, pitch falls toward 1, and smoke speed and size fall toward about 0.78
            // and 0.53, undoing the race and brake ramps.
            if (engineSound.pitch > 1f)
            {
                engineSound.pitch = engineSound.pitch - 0.01f;
            }


            if (tractorSmoke.startSpeed > 0.78)
            {
                tractorSmoke.startSpeed = tractorSmoke.startSpeed - 0.05f;
                tractorSmoke.maxParticles = 35;
            }


            if (tractorSmoke.startSize > 0.53)
            {
                tractorSmoke.startSize = tractorSmoke.startSize - 0.01f;
            }
        }
	}

    void OnCollisionEnter2D(Collision2D obj)
    {

        // Matches the exact name "Cart", so a spawned copy named "Cart(Clone)" would not match.
        if (obj.gameObject.name == "Cart") {
            isCartStrike = true;
        }
    }

    void OnCollisionExit2D(Collision2D obj) {
        if (obj.gameObject.name == "Cart")
        {
            isCartStrike = false;
        }
    }
}
