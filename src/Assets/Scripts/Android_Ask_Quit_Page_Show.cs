/*
 * Shows AskQuitPage by setting its localPosition to zero, the parent's origin.
 */
using System;
using UnityEngine;

[Serializable]
public class Android_Ask_Quit_Page_Show : MonoBehaviour
{
	public GameObject AskQuitPage;

	public void android_ask_quit_page_show()
	{
		AskQuitPage.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public void Main()
	{
	}
}
