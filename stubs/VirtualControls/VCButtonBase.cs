// Stand-in for the virtual-controls pad: an on-screen button that the host presses and releases as
// a finger would.
using System.Collections.Generic;
using UnityEngine;

public class VCButtonBase : MonoBehaviour
{
	static readonly List<VCButtonBase> enabledButtons = new List<VCButtonBase>();

	public string buttonName;

	/// <summary>True while a finger holds the button.</summary>
	public bool Pressed { get; private set; }

	/// <summary>The enabled button of that name, or null.</summary>
	public static VCButtonBase GetInstance(string name)
	{
		return enabledButtons.Find(button => button.buttonName == name);
	}

	/// <summary>The host's part: a finger touches the button.</summary>
	public void Press()
	{
		Pressed = true;
	}

	public void ForceRelease()
	{
		Pressed = false;
	}

	void OnEnable()
	{
		enabledButtons.Add(this);
	}

	void OnDisable()
	{
		enabledButtons.Remove(this);
	}
}
