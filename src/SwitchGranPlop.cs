/*
 * Plays a longer dialogue on a timer. Start finds thirteen dialogue objects and two backgrounds
 * and hides them all. Update then shows one line per 3-second slot from 3 s to 42 s, hiding the
 * line shown in the slot before. The lines run in the order d2, d6, d7, d8, d9, d10, d4, d5, d13,
 * d11, d14, d12, d15. startTime is never set, so slots count from level load.
 */
using UnityEngine;

public class SwitchGranPlop : MonoBehaviour
{

    float startTime;

    /// <summary>
    /// Slot n spans 3n to 3n + 3 seconds; the branches cover slots 1 through 13.
    /// </summary>
    float switchDelay = 3;

    GameObject bg1;
    GameObject bg2;

    /// <summary>
    /// Fields follow the lookup order, not the order the lines appear; Update holds the display
    /// sequence.
    /// </summary>
    GameObject d5;
    GameObject d2;
    GameObject d6;
    GameObject d4;
    GameObject d7;
    GameObject d8;
    GameObject d9;
    GameObject d10;
    GameObject d11;
    GameObject d12;
    GameObject d13;
    GameObject d14;
    GameObject d15;

    // Use this for initialization
    void Start()
    {
        d5 = GameObject.Find("d5");
        d2 = GameObject.Find("d2");
        d6 = GameObject.Find("d6");
        d4 = GameObject.Find("d4");
        d7 = GameObject.Find("d7");
        d8 = GameObject.Find("d8");
        d9 = GameObject.Find("d9");
        d10 = GameObject.Find("d10");
        d11 = GameObject.Find("d11");
        d12 = GameObject.Find("d12");
        d13 = GameObject.Find("d13");
        d14 = GameObject.Find("d14");
        d15 = GameObject.Find("d15");


        bg1 = GameObject.Find("bg1");
        bg2 = GameObject.Find("bg2");

        // All lines and both backgrounds must start hidden, because each Update branch turns on
        // only one new line and relies on the rest being off.
        NGUITools.SetActive(d5, false);
        NGUITools.SetActive(d2, false);
        NGUITools.SetActive(d6, false);
        NGUITools.SetActive(d4, false);
        NGUITools.SetActive(d7, false);
        NGUITools.SetActive(d8, false);
        NGUITools.SetActive(d9, false);
        NGUITools.SetActive(d10, false);
        NGUITools.SetActive(d11, false);
        NGUITools.SetActive(d12, false);
        NGUITools.SetActive(d13, false);
        NGUITools.SetActive(d14, false);
        NGUITools.SetActive(d15, false);

        NGUITools.SetActive(bg1, false);
        NGUITools.SetActive(bg2, false);

    }

    // Update is called once per frame
    void Update()
    {

        // Nothing shows before 3 s. Example: t = 20 gives 18 < 20 < 21, the sixth slot, so d10
        // appears and d9 is hidden. At an exact multiple of 3, no branch matches for that frame.
        if (Time.timeSinceLevelLoad > startTime + switchDelay && Time.timeSinceLevelLoad < startTime + switchDelay * 2)
        {
            NGUITools.SetActive(bg2, true);
            NGUITools.SetActive(d2, true);
        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 2 && Time.timeSinceLevelLoad < startTime + switchDelay * 3)
        {
            NGUITools.SetActive(d6, true);
            // Each slot hides only the line from the slot just before it, so the sequence assumes
            // a frame lands in every slot.
            NGUITools.SetActive(d2, false);
        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 3 && Time.timeSinceLevelLoad < startTime + switchDelay *4)
        {
            NGUITools.SetActive(d7, true);
            NGUITools.SetActive(d6, false);
        }
        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 4 && Time.timeSinceLevelLoad < startTime + switchDelay * 5)
        {
            NGUITools.SetActive(d8, true);
            NGUITools.SetActive(d7, false);
        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 5 && Time.timeSinceLevelLoad < startTime + switchDelay * 6)
        {
            NGUITools.SetActive(d9, true);
            NGUITools.SetActive(d8, false);
        }
        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 6 && Time.timeSinceLevelLoad < startTime + switchDelay * 7)
        {
            NGUITools.SetActive(d10, true);
            NGUITools.SetActive(d9, false);
        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 7 && Time.timeSinceLevelLoad < startTime + switchDelay * 8)
        {
            NGUITools.SetActive(d4, true);
            NGUITools.SetActive(d10, false);

        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 8 && Time.timeSinceLevelLoad < startTime + switchDelay * 9)
        {
            NGUITools.SetActive(d5, true);
            NGUITools.SetActive(d4, false);
        }


        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 9 && Time.timeSinceLevelLoad < startTime + switchDelay * 10)
        {
            // From 27 s bg1 is turned on while bg2, enabled at 3 s, is left active.
            NGUITools.SetActive(bg1, true);
            NGUITools.SetActive(d13, true);
            NGUITools.SetActive(d5, false);
        }
        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 10 && Time.timeSinceLevelLoad < startTime + switchDelay * 11)
        {

            // From 30 to 33 s d11 replaces d13.
            NGUITools.SetActive(d11, true);
            NGUITools.SetActive(d13, false);
        }
        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 11 && Time.timeSinceLevelLoad < startTime + switchDelay * 12)
        {

            NGUITools.SetActive(d14, true);
            NGUITools.SetActive(d11, false);
        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 12 && Time.timeSinceLevelLoad < startTime + switchDelay * 13)
        {

            // From 36 to 39 s d12 replaces d14.
            NGUITools.SetActive(d12, true);
            NGUITools.SetActive(d14, false);
        }

        else if (Time.timeSinceLevelLoad > startTime + switchDelay * 13 && Time.timeSinceLevelLoad < startTime + switchDelay * 14)
        {
            // Final slot, 39 to 42 s. After 42 s no branch matches, so d15 and both backgrounds
            // stay as they are.
            NGUITools.SetActive(d15, true);
            NGUITools.SetActive(d12, false);

        }




    }
}
