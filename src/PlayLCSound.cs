using UnityEngine;

public class PlayLCSound : MonoBehaviour 
{
		
		// variable to hold the sound
		public AudioClip lcSound;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		void OnTriggerEnter(Collider other )
		{
				// check to see if it is player collider
				if(other.tag == "Player")
				{
				// play sound
				if(lcSound)
				AudioSource.PlayClipAtPoint(lcSound,transform.position);
						
						
						
						
				}
		}
		
}
