using UnityEngine;

/// <summary>
/// Marks a level that has a HUD: trophies count on the trophy displays only when one is present.
/// </summary>
public class GUIManager : MonoBehaviour {
}
