// Unity's part: the scripts' objects, built in code, then Awake.
using System;
using UnityEngine;

/// <summary>
/// Builds the object tree that the scripts find by name and path, wires their references, registers
/// the Observer, then runs Awake once; the tests call it again to start afresh.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		// Marks the previous objects destroyed and drops them and all coroutines, so a rebuild
		// leaves nothing old findable.
		Engine.Reset();
		GameObject page = Make("AskQuitPage", null, -1000f);
		new GameObject("QuitButton", page).AddComponent<Android_Ask_Quit_Btn_Clicked>();
		GameObject receiver = new GameObject("AndroidMsgReceiver");
		receiver.AddComponent<AndroidMsgReceiver>();
		receiver.AddComponent<Android_Ask_Quit_Page_Show>().AskQuitPage = page;

		SignInOut_State_Machine gui = new GameObject("GUI").AddComponent<SignInOut_State_Machine>();
		gui.LoadingObject = new GameObject("Loading", gui.gameObject);

		ActivityTurn_Thing_Cut table = new GameObject("TurnTable").AddComponent<ActivityTurn_Thing_Cut>();
		// Places 33 tiles, common0 to common32, on a circle of radius 3 in steps of 0.19 rad: tile
		// 7 sits near (2.91, 0.72), and the last tile is at 6.08 rad, just short of a full turn.
		for (int i = 0; i < 33; i++)
		{
			GameObject tile = new GameObject("ActivityTurn_common" + i, table.gameObject);
			tile.transform.localPosition = new Vector3(3f * MathF.Sin(i * 0.19f), 3f * MathF.Cos(i * 0.19f), 0f);
			GameObject button = new GameObject("ActivityTurn_common_btn", tile);
			button.AddComponent<ActivityTurn_click_good>();
			// The MeshFilter goes on the same object because set_mesh_uv reads it through
			// GetComponent.
			button.AddComponent<The_2D_Tile_Sprite_MeshUV>();
			button.AddComponent<MeshFilter>();
			new GameObject("Num_Text", tile).AddComponent<TextMesh>();
		}
		GameObject frame = new GameObject("TurnTable_move_frame");
		frame.AddComponent<The_2D_Tile_Sprite_MeshUV>();
		frame.AddComponent<MeshFilter>();
		frame.AddComponent<UnityTween>();
		table.TableTurn_move_frame = frame.transform;
		table.Table_turn_select = new GameObject("Table_turn_select").transform;
		table.turn_now = new GameObject("turn_now").transform;

		ActivityTurn_Init init = new GameObject("TurnInit").AddComponent<ActivityTurn_Init>();
		init.select_s = new[] { Make("Select5", init.gameObject, -20f), Make("Select10", init.gameObject, -20f), Make("Select50", init.gameObject, -20f) };
		ActivityTurn_Button_Down_RT turnButton = new GameObject("TurnButton").AddComponent<ActivityTurn_Button_Down_RT>();
		turnButton.time = 1;
		foreach (int time in new[] { 5, 10, 50 })
		{
			ActivityTurn_time_Down_RT timeButton = new GameObject("Time" + time).AddComponent<ActivityTurn_time_Down_RT>();
			timeButton.time = time;
			timeButton.Tattoo_turn_tattoo_button_T = turnButton.transform;
			timeButton.Tattoo_turn_T = init.transform;
		}
		new GameObject("TurnNowButton").AddComponent<ActivityTurn_now_Button_Down_RT>();
		new GameObject("GoodGetHide").AddComponent<ActivityTurn_get_Hide>();
		GameObject tip = new GameObject("Tip");
		new GameObject("Close", tip).AddComponent<ActivityTurn_tip_move>().ParentObject = tip;

		Observer observer = new GameObject("Observer").AddComponent<Observer>();
		// Each name matches an Observer method, which the center's SendMessage needs, since a
		// message with no receiver throws.
		foreach (string name in new[] { "main_on_event", "system_tip_show_text", "set_all_to_no_login", "load_scence_from_main_scence" })
		{
			NotificationCenter.DefaultCenter().AddObserver(observer, name);
		}
		// Set before Awake, so the scripts start on the server-select scene number.
		Game_Scence_Info.GameNowScence = Game_Scence_Info.ServerSelectScenceNum;
		Und3WindowId.WIN_id = 64;
		// Runs last, so every script's Awake sees the fields wired above.
		Engine.Awake();
	}

	static GameObject Make(string name, GameObject parent, float y)
	{
		GameObject g = new GameObject(name, parent);
		g.transform.localPosition = new Vector3(0f, y, 0f);
		return g;
	}
}
