/*
 * Plays an intro cutscene one click at a time: Start hides six dialogue renderers and looks up two
 * cameras, then each OnClick bumps a counter that shows one dialogue and hides the one before,
 * switching cameras at clicks 2 and 5 and loading the level selection scene at click 7.
 */
using UnityEngine;

public class Startscene : MonoBehaviour {
	
	/// <summary>
	/// Number of clicks so far; after 7 no branch matches, so further clicks change nothing.
	/// </summary>
	private int counter;
	private GameObject d1;
	private GameObject d2;
	private GameObject d3;
	private GameObject d4;
	private GameObject d5;
	private GameObject d6;
	private GameObject mainCam;
	private GameObject cam1;
	private GameObject cam2;
	void Start () {
		d1 = GameObject.Find("dialogueplop1");
		d1.renderer.enabled = false;
		
		d5 = GameObject.Find("dialogueplop2");
		d5.renderer.enabled = false;
		d6 = GameObject.Find("dialogueplop3");
		d6.renderer.enabled = false;
		d2 = GameObject.Find("dialogueelder1");
		d2.renderer.enabled = false;
		d3 = GameObject.Find("dialogueelder2");
		d3.renderer.enabled = false;
		d4 = GameObject.Find("dialogueelder3");
		d4.renderer.enabled = false;
		cam2 = GameObject.Find("Cam2");

		cam1 = GameObject.Find("Cam1");
	}
	
	void OnClick() {
		counter++;
		if(counter ==1)
		{
			d1.renderer.enabled = true;
		}
		else if(counter == 2)
		{
			// Cam1 stays on for d2 to d4; click 5 switches back to Cam2 for d5 and d6.
			cam1.SetActive(true);
			cam2.SetActive(false);
			d1.renderer.enabled = false;
			d2.renderer.enabled = true;
		}
		else if(counter == 3)
		{
			d2.renderer.enabled = false;
			d3.renderer.enabled = true;
		}
		else if(counter ==4)	
		{
			d3.renderer.enabled = false;
			d4.renderer.enabled = true;
		}
		else if(counter == 5)
		{
			cam1.SetActive(false);
			cam2.SetActive(true);
			d4.renderer.enabled = false;
			d5.renderer.enabled = true;
		}
		else if(counter == 6)
		{
			d5.renderer.enabled = false;
			d6.renderer.enabled = true;
		}
		else if(counter == 7)
		{
			Application.LoadLevel("levelselection");
		}
		
	}
}
