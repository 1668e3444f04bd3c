// Unity's part, and the commands that README.md lists.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Started before the scene is built, so posts to this base URL are answered from the first command
// on.
CheckUserLoginServer.Start(SHUserInfo.php_login_charge);
Scene.Build();
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
	try
	{
		Run(line.Split(' '));
	}
	catch (Exception e)
	{
		// Invoke wraps a called method's exception in TargetInvocationException, so its
		// InnerException carries the script's own message.
		Console.WriteLine("error: " + (e.InnerException ?? e).Message);
	}
}
if (Application.hasQuit) Console.WriteLine("quit");

static void Run(string[] a)
{
	Type type;
	object target;
	switch (a[0])
	{
		// The words after the method name are joined back into one string argument, or null when
		// there are none.
		case "send":
			(GameObject.Find(a[1]) ?? throw new Exception("no object " + a[1])).SendMessage(a[2], a.Length > 3 ? string.Join(" ", a[3..]) : null);
			break;
		case "call":
			target = Target(a[1], a[2], out type);
			MethodInfo m = type.GetMethod(a[3]) ?? throw new MissingMemberException(a[2], a[3]);
			// Parameters take the following words in order, each converted by Arg; a returned
			// IEnumerator is run as a coroutine.
			if (m.Invoke(target, m.GetParameters().Select((p, i) => Arg(a[4 + i], p.ParameterType)).ToArray()) is IEnumerator routine) Engine.StartCoroutine(routine);
			break;
		case "set":
			target = Target(a[1], a[2], out type);
			FieldInfo f = type.GetField(a[3]) ?? throw new MissingMemberException(a[2], a[3]);
			f.SetValue(target, Arg(string.Join(" ", a[4..]), f.FieldType));
			break;
		case "get":
			target = Target(a[1], a[2], out type);
			// Each dotted step reads a field, else a property, else a parameterless method, on the
			// runtime type of the previous value.
			foreach (string n in a[3].Split('.'))
			{
				target = type.GetField(n) is FieldInfo field ? field.GetValue(target)
					: type.GetProperty(n) is PropertyInfo property ? property.GetValue(target)
					: (type.GetMethod(n, Type.EmptyTypes) ?? throw new MissingMemberException(type.Name, n)).Invoke(target, null);
				type = target?.GetType();
			}
			Console.WriteLine(target is Array items ? string.Join(" ", items.Cast<object>()) : target);
			break;
		case "key":
			Engine.Frame(Enum.Parse<KeyCode>(a[1]));
			break;
		case "run":
			Engine.Run(float.Parse(a[1], CultureInfo.InvariantCulture));
			break;
		default:
			throw new Exception("unknown command " + a[0]);
	}
}

static object Target(string path, string component, out Type type)
{
	// A path of - selects statics: the class is found by full name in any loaded assembly, and the
	// target is null.
	if (path == "-")
	{
		type = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(component)).FirstOrDefault(x => x != null) ?? throw new Exception("no class " + component);
		return null;
	}
	Component c = (GameObject.Find(path) ?? throw new Exception("no object " + path)).GetComponent(component) ?? throw new Exception("no component " + component);
	type = c.GetType();
	return c;
}

// DynamicObject parameters are parsed as JSON; other types go through Convert.ChangeType with
// invariant culture, so 0.5 reads the same in every locale.
static object Arg(string s, Type type) => type == typeof(haxe.lang.DynamicObject) ? haxe.Json.parse(s) : Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
