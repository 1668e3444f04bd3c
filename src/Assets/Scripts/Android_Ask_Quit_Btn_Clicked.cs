/*
 * Quits the application when its button is released.
 */
using System;
using UnityEngine;

[Serializable]
public class Android_Ask_Quit_Btn_Clicked : MonoBehaviour
{
	public void on_release()
	{
		Application.Quit();
	}

	public void Main()
	{
	}
}
