/*
 * Shows a short dialogue on a timer: Start hides four dialogue objects and two backgrounds, and
 * Update reveals them in 3-second slots. startTime is left at its default 0, so the slots count
 * from level load.
 */
using UnityEngine;

public class SwitchDialog : MonoBehaviour
{

    float startTime;

    /// <summary>
    /// Slot n spans 3n to 3n + 3 seconds.
    /// </summary>
    float switchDelay = 3;

    GameObject bg1;
    GameObject bg2;

    GameObject d1;
    GameObject d2;
    GameObject d3;
    GameObject d4;

    // Use this for initialization
    void Start()
    {
        d1 = GameObject.Find("d1");
        d2 = GameObject.Find("d2");
        d3 = GameObject.Find("d3");
        d4 = GameObject.Find("d4");

        bg1 = GameObject.Find("bg1");
        bg2 = GameObject.Find("bg2");

        NGUITools.SetActive(d1, false);
        NGUITools.SetActive(d2, false);
        NGUITools.SetActive(d3, false);
        NGUITools.SetActive(d4, false);

        NGUITools.SetActive(bg1, false);
        NGUITools.SetActive(bg2, false);

    }

    // Update is called once per frame
    void Update()
    {

        // From 3 to 6 s bg1 and d1 appear; from 6 to 9 s bg2 and d2 join them. Neither background
        // is hidden again.
        if (Time.timeSinceLevelLoad > startTime + switchDelay && Time.timeSinceLevelLoad < startTime + switchDelay * 2)
        {
            NGUITools.SetActive(bg1, true);
            NGUITools.SetActive(d1, true);
        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 2 && Time.timeSinceLevelLoad < startTime + switchDelay * 3)
        {
            NGUITools.SetActive(bg2, true);
            NGUITools.SetActive(d2, true);
        }

        // These last two checks are plain ifs rather than else-ifs. From 9 to 12 s d3 replaces d1.
        // After 12 s d4 replaces d2 on every frame.
        if (Time.timeSinceLevelLoad > startTime + switchDelay * 3 && Time.timeSinceLevelLoad < startTime + switchDelay * 4)
        {
            NGUITools.SetActive(d1, false);
            NGUITools.SetActive(d3, true);

        }

        if (Time.timeSinceLevelLoad > startTime + switchDelay * 4)
        {
            NGUITools.SetActive(d2, false);
            NGUITools.SetActive(d4, true);

        }

    }
}
