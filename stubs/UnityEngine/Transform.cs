// Stand-in for the Unity engine: an object's place in the scene and in the hierarchy. Positions add
// up along the hierarchy; a parent's rotation and scale do not move its children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParent(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		/// <summary>Over a copy of the children, so a loop may move or destroy them.</summary>
		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		internal void SetParent(Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}
	}
}
