// Replacement for the Haxe runtime: DynamicObject, Reflect, haxe.Json.parse (on System.Text.Json).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace haxe.lang
{
	public class DynamicObject : Dictionary<string, object>
	{
	}
}

namespace haxe
{
	public static class Json
	{
		public static object parse(string text) => Value(JsonDocument.Parse(text).RootElement);

		static object Value(JsonElement e) => e.ValueKind switch
		{
			JsonValueKind.Object => e.EnumerateObject().Aggregate(new lang.DynamicObject(), (o, p) => { o[p.Name] = Value(p.Value); return o; }),
			JsonValueKind.Array => e.EnumerateArray().Select(Value).ToArray(),
			JsonValueKind.Number => e.TryGetInt32(out int i) ? i : e.GetDouble(),
			JsonValueKind.String => e.GetString(),
			JsonValueKind.True => true,
			JsonValueKind.False => false,
			_ => null,
		};
	}
}

public static class Reflect
{
	/// <summary>
	/// Gives null for anything but a DynamicObject, while Haxe's Reflect.field also reads the
	/// fields of class instances.
	/// </summary>
	public static object field(object o, string field) => o is haxe.lang.DynamicObject d && d.TryGetValue(field, out object v) ? v : null;

	public static void setField(object o, string field, object value) => ((haxe.lang.DynamicObject)o)[field] = value;
}
