using UnityEngine;

public class ChartboostInitializer : MonoBehaviour {
	void Start () {
		// Keeps this object, and the ad session it owns, alive across level loads.
		DontDestroyOnLoad(gameObject);
	}
	void Update () {
	}
	
	//-----Chartboost Code-------
	
private void OnEnable() {
		//Replace the strings with your secret IDs from your dashboard
		Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		//if you need to load ads in your app, here's where you should start
		Chartboost.CBBinding.cacheInterstitial("Default");
	}
	private void OnApplicationPause(bool paused) {
		Chartboost.CBBinding.pause(paused);
	}
	/// <summary>
	/// Disabling or destroying this object shuts the ad binding down.
	/// </summary>
	private void OnDisable() {
		Chartboost.CBBinding.destroy();
	}
	//-------Chartboost code ends------
	
	void OnTriggerEnter (Collider other) {
	// Any collider entering fires an interstitial, not only the player.
	Chartboost.CBBinding.showInterstitial("Default");
	}
}
