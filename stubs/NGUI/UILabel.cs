// Stand-in for NGUI, the user-interface package: a label that shows a text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
