/*
 * Numbers the scenes 0, 1 and 2 and keeps the current one in GameNowScence.
 */
using System;

[Serializable]
public class Game_Scence_Info
{
	public static int GameNowScence;

	public static int LoadingScenceNum = 0;

	public static int ServerSelectScenceNum = 1;

	public static int GameMainScenceNum = 2;
}
