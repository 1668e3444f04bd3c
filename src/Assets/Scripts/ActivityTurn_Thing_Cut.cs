/*
 * Drives a 33-slot prize wheel. Awake caches the slot children by name, and HxTableTurnInit fills
 * each slot's count, sprite cell and click data. FixedUpdate steps a selection marker around the
 * slots while select_start is set, first fast, then slower in the isTurnLast phase. set_turn ends
 * the spin when the marker lands on trunLastNum and hands off to HxTattooGetData. A "One" result
 * flies a frame out from the won slot and then posts TurnEnd, while "Many" posts TurnEnd at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ActivityTurn_Thing_Cut : MonoBehaviour
{
	/// <summary>
	/// Slot transforms indexed 0–32 by the numeric suffix of their child names; a child that is not
	/// found is stored as null.
	/// </summary>
	private ArrayList AllTableturn;

	public Transform turn_now;

	public Transform TableTurn_move_frame;

	public Transform Table_turn_select;

	public bool select_start;

	public string trunType;

	public int trunLastNum;

	public int time_s;

	public int turnNum;

	private bool isTurnLast;

	public void Awake()
	{
		HxTattooTurn_Create_all_tattoo();
	}

	public void HxTattooTurn_Create_all_tattoo()
	{
		AllTableturn = new ArrayList();
		for (int i = 0; i < 33; i++)
		{
			string name = "ActivityTurn_common" + i;
			Transform tableturn_p = transform.Find(name);
			AllTableturn.Add(tableturn_p);
		}
	}

	public void HxTableTurnInit(int num, haxe.lang.DynamicObject _v)
	{
		Transform tableturn_p = AllTableturn[num] as Transform;
		Transform btn_p = tableturn_p.FindChild("ActivityTurn_common_btn");
		ActivityTurn_click_good activityTurn_click_good = (ActivityTurn_click_good)btn_p.GetComponent("ActivityTurn_click_good");
		Transform num_text_p = tableturn_p.FindChild("Num_Text");
		TextMesh textMesh = (TextMesh)num_text_p.GetComponent("TextMesh");
		// A count of 1 or less shows no text; e.g. Num 3 shows "x3".
		int count = RuntimeServices.UnboxInt32(global::Reflect.field(_v, "Num"));
		if (count > 1)
		{
			textMesh.text = "x" + count;
		}
		else
		{
			textMesh.text = string.Empty;
		}
		The_2D_Tile_Sprite_MeshUV uVSprite = (The_2D_Tile_Sprite_MeshUV)btn_p.GetComponent("The_2D_Tile_Sprite_MeshUV");
		uVSprite.SpriteX = RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(_v, "Map"), "X"));
		uVSprite.SpriteY = RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(_v, "Map"), "Y"));
		uVSprite.set_mesh_uv();
		object obj = global::Reflect.field(_v, "SampleId");
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		// The slot button keeps its SampleId and Index for the GoodsClick event it posts on
		// release.
		activityTurn_click_good.set_Prop_param((string)obj, RuntimeServices.UnboxInt32(global::Reflect.field(_v, "Index")));
	}

	public IEnumerator Hxmove_postion(Vector3 v_p, int x, int y)
	{
		// The frame starts on the won slot showing that slot's sprite, then tweens for 0.5 s; the
		// 0.8 s wait lets the tween finish before the frame is moved out to y = -40 and TurnEnd is
		// posted.
		TableTurn_move_frame.position = v_p;
		The_2D_Tile_Sprite_MeshUV script_p = (The_2D_Tile_Sprite_MeshUV)TableTurn_move_frame.GetComponent("The_2D_Tile_Sprite_MeshUV");
		script_p.SpriteX = x;
		script_p.SpriteY = y;
		script_p.set_mesh_uv();
		TweenPositionObject position2 = new TweenPositionObject();
		position2.tweenValue = new Vector3(3.227196f, 2.240368f, 20f);
		position2.totalTime = 0.5f;
		UnityTween tween = (UnityTween)TableTurn_move_frame.GetComponent("UnityTween");
		tween.TweenPosition(position2);
		yield return new WaitForSeconds(0.8f);
		Vector3 position = TableTurn_move_frame.position;
		position.y = -40f;
		TableTurn_move_frame.position = position;
		sendHxTattooData();
		Vector3 position3 = turn_now.position;
		position3.y = -20f;
		turn_now.position = position3;
	}

	public IEnumerator HxTattooGet(int num)
	{
		// Stops both spin phases so FixedUpdate no longer moves the marker, which is parked on the
		// won slot during the 1 s pause.
		select_start = false;
		isTurnLast = false;
		time_s = 0;
		Transform tableturn_p = AllTableturn[num] as Transform;
		The_2D_Tile_Sprite_MeshUV uv = (The_2D_Tile_Sprite_MeshUV)tableturn_p.FindChild("ActivityTurn_common_btn").GetComponent("The_2D_Tile_Sprite_MeshUV");
		setFinalPosition(num);
		yield return new WaitForSeconds(1f);
		StartCoroutine_Auto(Hxmove_postion(tableturn_p.position, (int)uv.SpriteX, (int)uv.SpriteY));
	}

	public IEnumerator HxTattooGetTwo(int num)
	{
		isTurnLast = false;
		// The marker resets to slot 0 but turnNum does not, so the spin resumes counting from
		// turnNum's previous value; trunType is forced to "One".
		setFinalPosition(0);
		yield return new WaitForSeconds(2f);
		time_s = 0;
		select_start = true;
		trunType = "One";
	}

	public void HxTattooGetData(string typed, int index)
	{
		if (typed == "One")
		{
			StartCoroutine_Auto(HxTattooGet(index));
			return;
		}
		// Any type other than "One" or "Many" does nothing.
		if (typed != "Many")
		{
			return;
		}
		select_start = false;
		isTurnLast = false;
		time_s = 0;
		sendHxTattooData();
		Vector3 position = turn_now.position;
		position.y = -20f;
		turn_now.position = position;
	}

	public void setFinalPosition(int num)
	{
		Transform tableturn_p = AllTableturn[num] as Transform;
		// Subtracting the offset shifts the marker slightly left and down and 4 units further
		// along z than the slot.
		Vector3 v = tableturn_p.position - new Vector3(0.122786f, 0.104459f, -4f);
		Table_turn_select.position = v;
	}

	public void Deleate_AllTableturn()
	{
		int count = AllTableturn.Count;
		for (int i = 0; i < count; i++)
		{
			Transform tableturn_p = AllTableturn[i] as Transform;
			UnityEngine.Object.DestroyImmediate(tableturn_p.gameObject);
		}
		AllTableturn.Clear();
	}

	public void set_turn()
	{
		// turnNum only grows and index is its remainder by 33: turnNum 5 gives index 5, 33 gives
		// laps 1 and index 0, 34 gives index 1.
		turnNum++;
		int laps = turnNum / 33;
		int index = 0;
		if (turnNum > 33 * laps)
		{
			index = ((laps <= 0) ? turnNum : (turnNum - 33 * laps));
		}
		Transform tableturn_p = AllTableturn[index] as Transform;
		Vector3 v = tableturn_p.position - new Vector3(0.122786f, 0.104459f, -4f);
		Table_turn_select.position = v;
		// Reaching the target slot ends the spin only in the slow phase.
		if (isTurnLast && index == trunLastNum)
		{
			HxTattooGetData(trunType, trunLastNum);
		}
	}

	public void sendHxTattooData()
	{
		haxe.lang.DynamicObject obj = new haxe.lang.DynamicObject();
		global::Reflect.setField(obj, "EventType", "click");
		global::Reflect.setField(obj, "EventNode", "TurnTable");
		global::Reflect.setField(obj, "EventFrom", "UITurnTable");
		global::Reflect.setField(obj, "EventThingsName", "TurnEnd");
		global::Reflect.setField(obj, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", obj);
	}

	public void FixedUpdate()
	{
		// Nothing moves unless the current window id is 64.
		if (Und3WindowId.Get_WIN_id() == 64)
		{
			if (select_start)
			{
				// Fast phase: steps on even ticks 2–18, then on every tick from 20 to 100, i.e. 9
				// + 81 = 90 steps, then switches to the slow phase.
				time_s++;
				if (time_s < 20 && time_s % 2 == 0)
				{
					set_turn();
				}
				else if (time_s >= 20)
				{
					set_turn();
				}
				if (time_s == 100)
				{
					select_start = false;
					isTurnLast = true;
					time_s = 0;
				}
			}
			// Slow phase reuses time_s from 0 and steps every third tick up to 99, i.e. 33 steps,
			// one full lap, so any trunLastNum in 0–32 is reached.
			if (isTurnLast)
			{
				time_s++;
				if (time_s < 100 && time_s % 3 == 0)
				{
					set_turn();
				}
			}
		}
	}

	public void Main()
	{
	}
}
