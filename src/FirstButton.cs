/*
 * Hides six dialogue objects and the dialogue button at scene start; a click then hides the main
 * camera and start button and shows the dialogue button.
 */
using UnityEngine;

public class FirstButton : MonoBehaviour {

		private GameObject startButton;
		private GameObject dialogueButton;
		private GameObject mainCam;
		private GameObject cam1;
	private GameObject cam2;
	private GameObject d1,d2,d3,d4,d5,d6;
		
	
		// Use this for initialization
		void Start () {
		// Each name must match an active scene object, since Find skips inactive ones and a miss
		// throws on renderer.
		d1 = GameObject.Find ("dialogueplop1");
		d1.renderer.enabled = false;
		d5 = GameObject.Find ("dialogueplop2");
		d5.renderer.enabled = false;
		d6 = GameObject.Find ("dialogueplop3");
		d6.renderer.enabled = false;
		d2 = GameObject.Find ("dialogueelder1");
		d2.renderer.enabled = false;
		d3 = GameObject.Find ("dialogueelder2");
		d3.renderer.enabled = false;
		d4 = GameObject.Find ("dialogueelder3");
		d4.renderer.enabled = false;
			startButton = GameObject.Find ("StartButton");
			dialogueButton = GameObject.Find ("DialogueButton");
			// Found before deactivating, since Find cannot locate it once inactive.
			dialogueButton.SetActive(false);
			mainCam = GameObject.Find ("MainCam");
			cam1 = GameObject.Find ("Cam1");
			cam2 = GameObject.Find ("Cam2");
		}
		void OnClick() {
			mainCam.SetActive(false);
			dialogueButton.SetActive(true);
			startButton.SetActive (false);
		
		}

		
		// Update is called once per frame
		void Update () {
		
		}
	}
