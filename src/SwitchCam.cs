/*
 * Plays a timed intro cutscene and then loads "mainmenu". Start finds six cameras, leaves only
 * Cam1 rendering, hides the question object and the title and tap UI, and records the load time.
 * Update maps elapsed time to 5-second slots. Each slot enables the next camera and disables the
 * one before it, so the view passes from Cam1 to Cam6.
 */
using UnityEngine;

public class SwitchCam : MonoBehaviour
{

    GameObject camera1;
    GameObject camera2;
    GameObject camera3;
    GameObject camera4;
    GameObject camera5;
    GameObject camera6;
    GameObject player;
    GameObject question;

    GameObject skipButton;

    Camera cam1;
    Camera cam2;
    Camera cam3;
    Camera cam4;
    Camera cam5;
    Camera cam6;

    float startTime;
    /// <summary>
    /// Seconds per shot; slot n covers startTime + 5n to startTime + 5(n+1).
    /// </summary>
    float switchDelay = 5;	

	GameObject title;
	GameObject tap;

    // Use this for initialization
    void Start()
    {
		skipButton = GameObject.Find ("SkipButton");
		
        title = GameObject.Find("Title");
        tap = GameObject.Find("TapMessage");

        camera1 = GameObject.Find("Cam1");
        camera2 = GameObject.Find("Cam2");
        camera3 = GameObject.Find("Cam3");
        camera4 = GameObject.Find("Cam4");
        camera5 = GameObject.Find("Cam5");
        camera6 = GameObject.Find("Cam6");
        player = GameObject.Find("Armature");
        question = GameObject.Find("question");

        camera2.camera.enabled = false;
        camera3.camera.enabled = false;
        camera4.camera.enabled = false;
        camera5.camera.enabled = false;
        camera6.camera.enabled = false;
        question.renderer.enabled = false;

        // Slots are measured from this moment, so Update's thresholds are relative to when Start
        // ran.
        startTime = Time.timeSinceLevelLoad;

		NGUITools.SetActive(title, false);      
		NGUITools.SetActive(tap, false);      
    }

    // Update is called once per frame
    void Update()
    {

        // Each branch repeats every frame of its slot. At exactly a slot boundary, such as t = 10,
        // no branch matches and that frame changes nothing. Example: t = 12 gives 10 < 12 < 15,
        // the second slot, so Cam3 replaces Cam2.
        if (Time.timeSinceLevelLoad > startTime + switchDelay && Time.timeSinceLevelLoad < startTime + switchDelay * 2)
        {

            camera2.camera.enabled = true;
            camera1.camera.enabled = false;
        }


        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 2 && Time.timeSinceLevelLoad < startTime + switchDelay * 3)
        {
            camera3.camera.enabled = true;
            camera2.camera.enabled = false;
            // Runs on every frame of the 10–15 s slot, not just once.
            player.animation.Play();

        }
        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 3 && Time.timeSinceLevelLoad < startTime + switchDelay * 4)
        {

            camera4.camera.enabled = true;
            camera3.camera.enabled = false;

        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 4 && Time.timeSinceLevelLoad < startTime + switchDelay * 5)
        {
            camera5.camera.enabled = true;
            camera4.camera.enabled = false;
            camera5.animation.Play();
        }
        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 5 && Time.timeSinceLevelLoad < startTime + switchDelay * 6)
        {
            camera6.camera.enabled = true;
            camera5.camera.enabled = false;
            // The question object, hidden in Start, appears with the last shot from 25 to 30 s.
            question.renderer.enabled = true;
        }
        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 6)
        {
            // Past 30 s this runs on each frame until the new scene loads.
            Application.LoadLevel("mainmenu");
        }

    }
}
