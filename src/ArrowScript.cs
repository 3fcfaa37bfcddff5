using UnityEngine;

/// <summary>
/// Guide arrow: PointHandler sends ChangeTarget once GameplayScript has switched on the next
/// checkpoint, which is then the last active child of LightParent.
/// </summary>
public class ArrowScript : MonoBehaviour {

	void ChangeTarget()
	{
		Transform checkPoints = GameObject.Find ("LightParent").transform;
		for (int i = checkPoints.childCount - 1; i >= 0; i--) {
			if (checkPoints.GetChild (i).gameObject.activeSelf) {
				transform.position = checkPoints.GetChild (i).position;
				return;
			}
		}
	}
}
