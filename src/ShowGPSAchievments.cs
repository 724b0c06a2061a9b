using UnityEngine;

public class ShowGPSAchievments : MonoBehaviour {

    // Use this for initialization
    void Start () {
        
    }
	static System.Action<bool> onAuthComplete;

    // Update is called once per frame
    void Update () {	
	}
	
	/// <summary>
	/// Authenticates on every click. The achievements UI opens only if sign-in succeeded, and a
	/// failure shows nothing.
	/// </summary>
	void OnClick () {

	    Social.localUser.Authenticate ((bool success) => {
	        if (success) {
	            Social.ShowAchievementsUI();
	        }
	    });	
	 }
}
