// Stand-in for NGUI, the user-interface package, compiled with the game's scripts as Unity does:
// a small replacement for the helpers that the scripts call.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Shows or hides the object; a missing object is passed over.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}

	/// <summary>A whole number from min to max, both included.</summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
