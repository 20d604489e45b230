// Stand-in for Facebook.MiniJSON (the Facebook SDK's JSON helper), written on System.Text.Json:
// objects become Dictionary<string, object>, arrays List<object>, integers long, other numbers double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json)) return ToObject(doc.RootElement);
			}
			catch (JsonException) { return null; }
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number:
					long l;
					if (e.TryGetInt64(out l)) return l;
					return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		public static string Serialize(object obj)
		{
			var sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object value)
		{
			if (value == null) sb.Append("null");
			else if (value is string s) WriteString(sb, s);
			else if (value is bool b) sb.Append(b ? "true" : "false");
			else if (value is IDictionary dict)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry kv in dict)
				{
					if (!first) sb.Append(',');
					first = false;
					WriteString(sb, kv.Key.ToString());
					sb.Append(':');
					Write(sb, kv.Value);
				}
				sb.Append('}');
			}
			else if (value is IList list)
			{
				sb.Append('[');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0) sb.Append(',');
					Write(sb, list[i]);
				}
				sb.Append(']');
			}
			else if (value is char c) WriteString(sb, c.ToString());
			else if (value is float || value is double) sb.Append(((IFormattable)value).ToString("R", CultureInfo.InvariantCulture));
			else if (value is decimal || value is int || value is uint || value is long || value is ulong || value is short || value is ushort || value is byte || value is sbyte)
				sb.Append(((IFormattable)value).ToString(null, CultureInfo.InvariantCulture));
			else WriteString(sb, value.ToString());
		}

		static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ' || c > '~') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}
}
