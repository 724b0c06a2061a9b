using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using Debug = UnityEngine.Debug;
using GooglePlayGames.BasicApi.SavedGame;
using System.Runtime.Serialization.Formatters.Binary;

public class WakeGPSPlatform : MonoBehaviour {

    // Use this for initialization
    void Start () 
    {
		// Makes Play Games the Social.Active platform, so later Social calls route through it.
		PlayGamesPlatform.Activate();
    }
    
    // Update is called once per frame
    void Update () 
    {

    }
}
