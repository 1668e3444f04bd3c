/*
 * Holds the prize id and slot index given by the wheel's HxTableTurnInit and, when its button is
 * released, posts them as the parameter of the turntable's GoodsClick event.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ActivityTurn_click_good : MonoBehaviour
{
	private haxe.lang.DynamicObject p;

	public void set_Prop_param(string _id, int _index)
	{
		p = new haxe.lang.DynamicObject();
		global::Reflect.setField(p, "SampleId", _id);
		global::Reflect.setField(p, "Index", _index);
	}

	public void on_release()
	{
		// An Index of -1 suppresses the event; p must have been set by set_Prop_param before any
		// release.
		if (!RuntimeServices.EqualityOperator(global::Reflect.field(p, "Index"), -1))
		{
			haxe.lang.DynamicObject obj = new haxe.lang.DynamicObject();
			global::Reflect.setField(obj, "EventType", "click");
			global::Reflect.setField(obj, "EventNode", "TurnTable");
			global::Reflect.setField(obj, "EventFrom", "UITurnTable");
			global::Reflect.setField(obj, "EventThingsName", "GoodsClick");
			global::Reflect.setField(obj, "EventParam", p);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", obj);
		}
	}

	public void Main()
	{
	}
}
