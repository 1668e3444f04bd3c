/*
 * Holds one static int, NowClickLayer, that any code may read or set.
 */
using System;

[Serializable]
public class ClickLayer
{
	public static int NowClickLayer;
}
