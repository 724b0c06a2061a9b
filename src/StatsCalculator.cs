/*
 * On any trigger entry, finds the scene's TrophyDisplay and GemDisplay and copies their current
 * trophy and gem counts into this level's fields.
 */
using UnityEngine;

public class StatsCalculator : MonoBehaviour
{
    TrophyDisplay td;
    GemDisplay gd;

    int trophiesCollectedthisLevel;
    int gemsCollectedthisLevel;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter() {

        td = FindObjectOfType(typeof(TrophyDisplay)) as TrophyDisplay;
        gd = FindObjectOfType(typeof(GemDisplay)) as GemDisplay;

        trophiesCollectedthisLevel =  td.trophiesCollected;
        gemsCollectedthisLevel = gd.coinsCollected;

        if (gemsCollectedthisLevel > 3){

        }
    }
}
