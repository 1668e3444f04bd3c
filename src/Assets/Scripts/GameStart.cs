/*
 * Holds one static flag, GameFirstIn, which starts false.
 */
using System;

[Serializable]
public class GameStart
{
	public static bool GameFirstIn;
}
