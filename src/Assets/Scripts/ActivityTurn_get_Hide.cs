/*
 * On release, posts a click event asking the turntable's UIGoodGet panel to Hide, with no event
 * parameter.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivityTurn_get_Hide : MonoBehaviour
{
	public void on_release()
	{
		haxe.lang.DynamicObject obj = new haxe.lang.DynamicObject();
		global::Reflect.setField(obj, "EventType", "click");
		global::Reflect.setField(obj, "EventNode", "TurnTable");
		global::Reflect.setField(obj, "EventFrom", "UIGoodGet");
		global::Reflect.setField(obj, "EventThingsName", "Hide");
		global::Reflect.setField(obj, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", obj);
	}

	public void Main()
	{
	}
}
