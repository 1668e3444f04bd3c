/*
 * Holds a static window id, WIN_id, which Get_WIN_id returns.
 */
using System;

[Serializable]
public class Und3WindowId
{
	public static int WIN_id;

	public static int Get_WIN_id()
	{
		return WIN_id;
	}
}
