// Replacement for the community script NotificationCenter: posts go to each observer of the name by SendMessage.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
	static NotificationCenter center = new NotificationCenter();
	List<(Component, string)> observers = new List<(Component, string)>();

	public static NotificationCenter DefaultCenter() => center;

	public void AddObserver(Component observer, string name) => observers.Add((observer, name));

	public void PostNotification(Component sender, string name, object data)
	{
		foreach ((Component o, string n) in observers.ToArray())
			if (n == name && o) o.gameObject.SendMessage(name, new Notification { sender = sender, name = name, data = data });
	}
}

public class Notification
{
	public Component sender;
	public string name;
	public object data;
}
