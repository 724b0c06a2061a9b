using UnityEngine;

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Equipment slot that will be checked to see if a weapon should be displayed.
	/// </summary>

	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attaches the specified prefab to this attachment point, destroying previous child object if it exists.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// The same prefab keeps the current child as is. A different prefab, or null, destroys the
		// old child first.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform myTrans = transform;

				mChild = Instantiate(mPrefab, myTrans.position, myTrans.rotation) as GameObject;
				Transform t = mChild.transform;
				// Parenting keeps the world pose, so the local values are reset afterwards. This
				// puts the model exactly on the point at unit local scale.
				t.parent = myTrans;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
