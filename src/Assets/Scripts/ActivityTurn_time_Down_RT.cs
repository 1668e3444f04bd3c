/*
 * A spin-count option button: Awake maps its configured time (5, 10 or 50) to option slot t. On
 * release it toggles that slot's highlight in ActivityTurn_Init.select_s, hides the other two
 * highlights and writes the chosen count into the spin button's time field.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ActivityTurn_time_Down_RT : MonoBehaviour
{
	public int time;

	public Transform Tattoo_turn_tattoo_button_T;

	public Transform Tattoo_turn_T;

	private ActivityTurn_Button_Down_RT tattoo_btn;

	private ActivityTurn_Init Tattoo_turn_accept_p;

	public int t;

	/// <summary>
	/// Any time other than 5, 10 or 50 leaves t at -1, so on_release hides all three highlights and
	/// sets no count.
	/// </summary>
	public ActivityTurn_time_Down_RT()
	{
		time = -1;
		t = -1;
	}

	public void Awake()
	{
		tattoo_btn = (ActivityTurn_Button_Down_RT)Tattoo_turn_tattoo_button_T.GetComponent("ActivityTurn_Button_Down_RT");
		Tattoo_turn_accept_p = (ActivityTurn_Init)Tattoo_turn_T.GetComponent("ActivityTurn_Init");
		if (time == 5)
		{
			t = 0;
		}
		else if (time == 10)
		{
			t = 1;
		}
		else if (time == 50)
		{
			t = 2;
		}
	}

	public void on_release()
	{
		for (int i = 0; i < 3; i++)
		{
			if (i == t)
			{
				// A y of 0 means the highlight is showing: clicking again hides it and falls back
				// to a count of 1; otherwise it is shown and the button takes this option's count,
				// e.g. 10.
				if (Tattoo_turn_accept_p.select_s[i].transform.localPosition.y == 0)
				{
					tattoo_btn.time = 1;
					Vector3 localPosition = Tattoo_turn_accept_p.select_s[i].transform.localPosition;
					localPosition.y = -20f;
					Tattoo_turn_accept_p.select_s[i].transform.localPosition = localPosition;
				}
				else
				{
					tattoo_btn.time = time;
					Vector3 localPosition2 = Tattoo_turn_accept_p.select_s[i].transform.localPosition;
					localPosition2.y = 0f;
					Tattoo_turn_accept_p.select_s[i].transform.localPosition = localPosition2;
				}
			}
			else
			{
				Vector3 localPosition3 = Tattoo_turn_accept_p.select_s[i].transform.localPosition;
				localPosition3.y = -20f;
				Tattoo_turn_accept_p.select_s[i].transform.localPosition = localPosition3;
			}
		}
	}

	public void Main()
	{
	}
}
