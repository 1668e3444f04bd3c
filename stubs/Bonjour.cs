// Stand-in for the 91 (Duoku) SDK's bridge, a sign-in service: logged-in state and player id; it sends nothing.
public static class Bonjour
{
	public static string playerID;
	static bool logined;

	public static void login() => logined = true;

	public static void loginOut() => logined = false;

	public static bool isLogined() => logined;

	public static string getPlayerID() => playerID;
}
