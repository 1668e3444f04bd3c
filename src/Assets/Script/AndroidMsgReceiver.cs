/*
 * Receives string callbacks from the native Android side as Unity messages and turns them into
 * game actions. An SDK-init result starts a login. A login result is either handled as a logout or
 * checked against the server by posting the app id, user id and session id. A purchase result
 * closes the charge loading panel. The sign-in state machine is found lazily by null_check and
 * every use is guarded, so callbacks outside the server-select scene skip the loading and openid
 * steps. Results reach the UI through NotificationCenter posts, and the Escape key opens the quit
 * prompt.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class AndroidMsgReceiver : MonoBehaviour
{
	/// <summary>
	/// Set only by null_check while the server-select scene is current; elsewhere it can stay null,
	/// which is why each use is wrapped in an if.
	/// </summary>
	private SignInOut_State_Machine GameStart_p;

	private Android_Ask_Quit_Page_Show Android_Ask_p;

	private bool User_Change_91_Account;

	public void Awake()
	{
		// Looked up on this same GameObject; Update calls it on every Escape release, so the
		// component must be present here.
		Android_Ask_p = (Android_Ask_Quit_Page_Show)gameObject.GetComponent("Android_Ask_Quit_Page_Show");
	}

	public void null_check()
	{
		// Once the component is cached, the scene test still runs but GameObject.Find is skipped.
		if (Game_Scence_Info.GameNowScence == Game_Scence_Info.ServerSelectScenceNum && GameStart_p == null)
		{
			GameStart_p = (SignInOut_State_Machine)GameObject.Find("GUI").GetComponent("SignInOut_State_Machine");
		}
	}

	public void anroid_91_U3dNdInitSDK(string _result)
	{
		// Any value other than exactly "Done" only shows a tip and starts no login.
		if (_result == "Done")
		{
			null_check();
			if (GameStart_p)
			{
				GameStart_p.hide_loading();
			}
			Bonjour.login();
		}
		else
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>" + "平台初始化失败");
		}
	}

	public IEnumerator anroid_91_U3dNdLogin(string _result)
	{
		// _result is pipe-separated: "false|reason" or "true|appid|uid|sessionid", e.g.
		// "true|123|456|abc" gives result[1]="123", result[2]="456", result[3]="abc";
		// StringSplitOptions.None keeps empty fields so the positions stay fixed.
		string[] stringSeparators = new string[1] { "|" };
		string[] result = _result.Split(stringSeparators, StringSplitOptions.None);
		null_check();
		if (result[0] == "false")
		{
			ClickLayer.NowClickLayer = 1;
			if (GameStart_p)
			{
				GameStart_p.hide_loading();
			}
			// Only the exact reason "Login Out" resets login state; other false results just hide
			// the loading.
			if (result[1] == "Login Out")
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "set_all_to_no_login", null);
				// In the main scene a logout also forces a change-account return through the
				// loading scene, flagged as a disconnect.
				if (Game_Scence_Info.GameNowScence == Game_Scence_Info.GameMainScenceNum)
				{
					GameStart.GameFirstIn = true;
					ClickLayer.NowClickLayer = 0;
					SignInOut_State_Machine.STATE_MACHINE = SignInOut_State_Machine.CHANGE_ACCOUNT_STATE;
					haxe.lang.DynamicObject _data = new haxe.lang.DynamicObject();
					global::Reflect.setField(_data, "NextScene", Game_Scence_Info.LoadingScenceNum);
					global::Reflect.setField(_data, "IfDisconnect", true);
					NotificationCenter.DefaultCenter().PostNotification(this, "load_scence_from_main_scence", _data);
				}
			}
		}
		else
		{
			// A first field that is neither "false" nor "true" ends the coroutine with no
			// feedback.
			if (result[0] != "true")
			{
				yield break;
			}
			string URL = SHUserInfo.php_login_charge + "duoku/check_user_login";
			WWWForm form = new WWWForm();
			form.AddField("appid", result[1]);
			form.AddField("uid", result[2]);
			form.AddField("sessionid", result[3]);
			WWW www = new WWW(URL, form);
			// Yields the request until it finishes or reports an error, so the code below runs
			// only once the request has settled.
			while (!www.isDone && www.error == null)
			{
				yield return www;
			}
			if (www.error != null)
			{
				if (GameStart_p)
				{
					GameStart_p.hide_loading();
				}
				Bonjour.loginOut();
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>" + "验证sessionId失败");
				yield break;
			}
			// The response is URL-unescaped before JSON parsing; the parsed object must carry an
			// integer "code", where 0 means the session was accepted.
			string _result2 = WWW.UnEscapeURL(www.text);
			object data = haxe.Json.parse(_result2);
			if (!(data is haxe.lang.DynamicObject))
			{
				data = RuntimeServices.Coerce(data, typeof(haxe.lang.DynamicObject));
			}
			haxe.lang.DynamicObject _data2 = (haxe.lang.DynamicObject)data;
			int _code = RuntimeServices.UnboxInt32(global::Reflect.field(_data2, "code"));
			if (_code == 0)
			{
				if (GameStart_p)
				{
					// On success the loading panel is not hidden here; the state machine receives
					// the player id instead.
					GameStart_p.ios_in_91_set_openid(Bonjour.getPlayerID());
				}
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>" + "登陆成功");
			}
			else
			{
				if (GameStart_p)
				{
					GameStart_p.hide_loading();
				}
				Bonjour.loginOut();
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>" + "验证sessionId失败");
			}
		}
	}

	public void anroid_91_U3dNdCheckUpdate(string _data)
	{
		null_check();
		// Not logged in starts a login; otherwise the current player id goes to the state machine,
		// as after a successful check.
		if (!Bonjour.isLogined())
		{
			Bonjour.login();
		}
		else
		{
			if (GameStart_p)
			{
				GameStart_p.ios_in_91_set_openid(Bonjour.getPlayerID());
			}
		}
	}

	public void Hide_charge_loading()
	{
		// Builds the event payload read by main_on_event listeners: a click on Loding_Send from
		// UIChargeLoading asking it to Hide.
		haxe.lang.DynamicObject obj = new haxe.lang.DynamicObject();
		global::Reflect.setField(obj, "EventType", "click");
		global::Reflect.setField(obj, "EventNode", "Loding_Send");
		global::Reflect.setField(obj, "EventFrom", "UIChargeLoading");
		global::Reflect.setField(obj, "EventThingsName", "Hide");
		global::Reflect.setField(obj, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", obj);
	}

	public void kNdCPBuyResultNotification(string _data)
	{
		// The purchase result text is ignored; any result just closes the charge loading panel.
		Hide_charge_loading();
	}

	public void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Android_Ask_p.android_ask_quit_page_show();
		}
	}

	public void Main()
	{
	}
}
