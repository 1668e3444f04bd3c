/*
 * Keeps a public int, time; its Main does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivityTurn_Button_Down_RT : MonoBehaviour
{
	public int time;

	public void Main()
	{
	}
}
