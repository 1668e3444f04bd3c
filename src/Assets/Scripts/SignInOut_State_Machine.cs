/*
 * Holds the static STATE_MACHINE value and its CHANGE_ACCOUNT_STATE constant, an openid that
 * ios_in_91_set_openid stores, and hides LoadingObject by moving it to y -1000.
 */
using System;
using UnityEngine;

[Serializable]
public class SignInOut_State_Machine : MonoBehaviour
{
	public static int STATE_MACHINE;

	public static int CHANGE_ACCOUNT_STATE = 1;

	public GameObject LoadingObject;

	public string openid;

	public void hide_loading()
	{
		LoadingObject.transform.localPosition = new Vector3(0f, -1000f, 0f);
	}

	public void ios_in_91_set_openid(string _id)
	{
		openid = _id;
	}

	public void Main()
	{
	}
}
