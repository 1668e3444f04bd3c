/*
 * Holds an array of GameObjects, select_s; its Main does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivityTurn_Init : MonoBehaviour
{
	public GameObject[] select_s;

	public void Main()
	{
	}
}
