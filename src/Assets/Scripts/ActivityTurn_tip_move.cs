/*
 * Dismisses a tip by moving its parent to y = -1000 and sets the click layer back to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivityTurn_tip_move : MonoBehaviour
{
	public GameObject ParentObject;

	public void on_release()
	{
		ParentObject.transform.localPosition = new Vector3(0f, -1000f, 0f);
		ClickLayer.NowClickLayer = 1;
	}

	public void Main()
	{
	}
}
