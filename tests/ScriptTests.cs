/*
 * Runs the example scene's scripts under xUnit and checks their effects on positions, fields,
 * static state and printed output. xUnit makes a fresh instance for each test, and its constructor
 * gives Console a new StringWriter and rebuilds the scene, so Out holds only what that test
 * printed, including the Observer's notification lines. The static constructor starts the
 * login-check listener once for the class. Tests drive the scripts by SendMessage on objects found
 * by path, by direct calls and by Engine frames, then read the results back through the stub
 * objects.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// On the example's scene, which is static: one class, so the tests run one at a time.
public class ScriptTests
{
	/// <summary>
	/// Read once, before any test reassigns php_login_charge, so the constructor can restore it
	/// after LoginCheckedByServer points it elsewhere.
	/// </summary>
	static readonly string Server = SHUserInfo.php_login_charge;
	StringWriter output = new StringWriter();

	static ScriptTests() => CheckUserLoginServer.Start(Server);

	public ScriptTests()
	{
		SHUserInfo.php_login_charge = Server;
		// Redirected before Scene.Build, so anything printed during Awake also lands in this
		// test's writer.
		Console.SetOut(output);
		Scene.Build();
	}

	string Out => output.ToString();

	/// <summary>
	/// arg reaches only methods that take a parameter; the stub throws if no component on the
	/// object has the method.
	/// </summary>
	static void Send(string path, string method, string arg = null) => GameObject.Find(path).SendMessage(method, arg);

	static void Android(string method, string arg) => Send("AndroidMsgReceiver", method, arg);

	static float Y(string path) => GameObject.Find(path).transform.localPosition.y;

	/// <summary>
	/// The stub matches components by simple type name, so typeof(T).Name finds the component that
	/// Scene added.
	/// </summary>
	static T Get<T>(string path) where T : Component => (T)GameObject.Find(path).GetComponent(typeof(T).Name);

	[Fact]
	public void SdkInit()
	{
		Bonjour.loginOut();
		Android("anroid_91_U3dNdInitSDK", "Done");
		Assert.Equal(-1000f, Y("GUI/Loading"));
		Assert.True(Bonjour.isLogined());
		Android("anroid_91_U3dNdInitSDK", "Fail");
		Assert.EndsWith("平台初始化失败\n", Out);
	}

	[Fact]
	public void LoginCheckedByServer()
	{
		Bonjour.playerID = "9001";
		Game_Scence_Info.GameNowScence = Game_Scence_Info.GameMainScenceNum;
		Android("anroid_91_U3dNdLogin", "true|101|9001|abc");
		// Build resets GameNowScence to ServerSelectScenceNum, so the second login runs in the
		// server-select scene rather than the main one.
		Scene.Build();
		Android("anroid_91_U3dNdLogin", "true|101|9001|abc");
		Assert.Equal("9001", Get<SignInOut_State_Machine>("GUI").openid);
		Assert.EndsWith("登陆成功\n", Out);
		Bonjour.login();
		Android("anroid_91_U3dNdLogin", "true|101|9001|");
		Assert.False(Bonjour.isLogined());
		Assert.Equal(-1000f, Y("GUI/Loading"));
		Assert.EndsWith("验证sessionId失败\n", Out);
		Bonjour.login();
		// This base URL is not the one the listener was started on, so the login post does not
		// reach it, and the test expects the login to be undone.
		SHUserInfo.php_login_charge = "http://127.0.0.1:1/";
		Android("anroid_91_U3dNdLogin", "true|101|9001|abc");
		Assert.False(Bonjour.isLogined());
	}

	[Fact]
	public void LoginOut()
	{
		ClickLayer.NowClickLayer = 0;
		Android("anroid_91_U3dNdLogin", "false|Cancel");
		Assert.Equal(1, ClickLayer.NowClickLayer);
		Assert.Equal(-1000f, Y("GUI/Loading"));
		GameStart.GameFirstIn = false;
		SignInOut_State_Machine.STATE_MACHINE = 0;
		Game_Scence_Info.GameNowScence = Game_Scence_Info.GameMainScenceNum;
		Android("anroid_91_U3dNdLogin", "false|Login Out");
		// Assert.Equal on the whole output requires exactly these two notification lines; the
		// Observer prints DynamicObject data as JSON.
		Assert.Equal("set_all_to_no_login\nload_scence_from_main_scence {\"NextScene\":0,\"IfDisconnect\":true}\n", Out);
		Assert.True(GameStart.GameFirstIn);
		Assert.Equal(SignInOut_State_Machine.CHANGE_ACCOUNT_STATE, SignInOut_State_Machine.STATE_MACHINE);
	}

	[Fact]
	public void UpdateCheck()
	{
		Bonjour.loginOut();
		Game_Scence_Info.GameNowScence = Game_Scence_Info.GameMainScenceNum;
		Android("anroid_91_U3dNdCheckUpdate", "");
		Assert.True(Bonjour.isLogined());
		Android("anroid_91_U3dNdCheckUpdate", "");
		// The rebuild sets the scene back to server-select before the third update check.
		Scene.Build();
		Bonjour.playerID = "9002";
		Android("anroid_91_U3dNdCheckUpdate", "");
		Assert.Equal("9002", Get<SignInOut_State_Machine>("GUI").openid);
	}

	[Fact]
	public void PurchaseResult()
	{
		Android("kNdCPBuyResultNotification", "");
		Assert.Contains("UIChargeLoading", Out);
	}

	[Fact]
	public void BackKeyAndQuit()
	{
		// Input.GetKeyUp(Escape) is true only during this one frame's FixedUpdate and Update.
		Engine.Frame(KeyCode.Escape);
		Assert.Equal(0f, Y("AskQuitPage"));
		Send("AskQuitPage/QuitButton", "on_release");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void TileInitTapAndDelete()
	{
		const string tile = "TurnTable/ActivityTurn_common";
		ActivityTurn_Thing_Cut table = Get<ActivityTurn_Thing_Cut>("TurnTable");
		table.HxTableTurnInit(3, (haxe.lang.DynamicObject)haxe.Json.parse("{\"Num\":5,\"Map\":{\"X\":2,\"Y\":1},\"SampleId\":1001,\"Index\":3}"));
		table.HxTableTurnInit(4, (haxe.lang.DynamicObject)haxe.Json.parse("{\"Num\":1,\"Index\":-1}"));
		Assert.Equal("x5", Get<TextMesh>(tile + "3/Num_Text").text);
		Assert.Equal("", Get<TextMesh>(tile + "4/Num_Text").text);
		// set_mesh_uv with 8 by 8 tiles, SpriteX 2 and SpriteY 1 gives left 2/8 = 0.25 and bottom
		// 1 - 2/8 = 0.75, matching Map X 2, Y 1.
		Assert.Equal(new Vector2(0.25f, 0.75f), Get<MeshFilter>(tile + "3/ActivityTurn_common_btn").mesh.uv[0]);
		Send(tile + "4/ActivityTurn_common_btn", "on_release");
		Assert.Equal("", Out);
		Send(tile + "3/ActivityTurn_common_btn", "on_release");
		Assert.Contains("\"GoodsClick\",\"EventParam\":{\"SampleId\":\"1001\",\"Index\":3}", Out);
		table.Deleate_AllTableturn();
		Assert.Null(GameObject.Find(tile + "3"));
	}

	[Fact]
	public void SpinStopsOnLastNum()
	{
		ActivityTurn_Thing_Cut table = Get<ActivityTurn_Thing_Cut>("TurnTable");
		table.trunLastNum = 7;
		Engine.StartCoroutine(table.HxTattooGetTwo(7));
		// 6 s at deltaTime 0.02 is 300 frames and must not end the spin; 2 s more, 100 frames,
		// must finish it.
		Engine.Run(6f);
		Assert.Equal("", Out);
		Engine.Run(2f);
		// Compared with Vector3's default field-by-field equality, so the float sums must match
		// exactly.
		Assert.Equal(GameObject.Find("TurnTable/ActivityTurn_common7").transform.position - new Vector3(0.122786f, 0.104459f, -4f), table.Table_turn_select.position);
		Assert.Equal(new Vector3(3.227196f, -40f, 20f), table.TableTurn_move_frame.position);
		Assert.Equal(-20f, Y("turn_now"));
		Assert.Contains("TurnEnd", Out);
	}

	[Fact]
	public void SpinMany()
	{
		Get<ActivityTurn_Thing_Cut>("TurnTable").HxTattooGetData("Many", 7);
		Assert.Contains("TurnEnd", Out);
	}

	[Fact]
	public void TurnCount()
	{
		Send("Time10", "on_release");
		Assert.Equal(10, Get<ActivityTurn_Button_Down_RT>("TurnButton").time);
		Assert.Equal(0f, Y("TurnInit/Select10"));
		Send("Time50", "on_release");
		// A second press of Time50 is expected to return the count to 1 and put both selects back
		// at y -20.
		Send("Time50", "on_release");
		Assert.Equal(1, Get<ActivityTurn_Button_Down_RT>("TurnButton").time);
		Assert.Equal(new[] { -20f, -20f }, new[] { Y("TurnInit/Select10"), Y("TurnInit/Select50") });
	}

	[Fact]
	public void TurnNowHideAndTip()
	{
		Send("TurnNowButton", "on_release");
		Send("GoodGetHide", "on_release");
		Assert.Contains("TurnNow", Out);
		Assert.Contains("UIGoodGet", Out);
		ClickLayer.NowClickLayer = 0;
		Send("Tip/Close", "on_release");
		Assert.Equal(-1000f, Y("Tip"));
		Assert.Equal(1, ClickLayer.NowClickLayer);
	}
}
