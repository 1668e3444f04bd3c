// Prints each notification that the game's main logic observes: name, then data.
using System;
using System.Text.Json;
using UnityEngine;

public class Observer : MonoBehaviour
{
	public void main_on_event(Notification n) => Print(n);

	public void system_tip_show_text(Notification n) => Print(n);

	public void set_all_to_no_login(Notification n) => Print(n);

	public void load_scence_from_main_scence(Notification n) => Print(n);

	/// <summary>
	/// DynamicObject data prints as JSON, other data as text; TrimEnd drops the space left when
	/// data is null.
	/// </summary>
	static void Print(Notification n) => Console.WriteLine((n.name + " " + (n.data is haxe.lang.DynamicObject ? JsonSerializer.Serialize(n.data) : n.data)).TrimEnd());
}
