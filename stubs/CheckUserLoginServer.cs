// Stand-in for the game server's duoku/check_user_login: {"code":0} when appid, uid and sessionid are all non-empty, else {"code":1}.
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class CheckUserLoginServer
{
	public static void Start(string baseUrl)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add(baseUrl + "duoku/check_user_login/");
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext c = listener.GetContext();
				var form = HttpUtility.ParseQueryString(new StreamReader(c.Request.InputStream).ReadToEnd());
				bool ok = new[] { "appid", "uid", "sessionid" }.All(k => !string.IsNullOrEmpty(form[k]));
				c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(ok ? "{\"code\":0}" : "{\"code\":1}"));
				c.Response.Close();
			}
		}) { IsBackground = true }.Start();
	}
}
