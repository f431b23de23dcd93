// Part of the Unity stand-in: JsonUtility, mapping serialized fields by name, on System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		const int MaxDepth = 10;

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			var stream = new MemoryStream();
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				WriteObject(w, obj, 0);
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		static object FromJson(string json, Type type)
		{
			if (string.IsNullOrWhiteSpace(json)) return null;
			// For a type derived from UnityEngine.Object, such as a MonoBehaviour, this builds a
			// bare instance with no game object, while Unity's FromJson throws an
			// ArgumentException for such types.
			object obj = New(type);
			FromJsonOverwrite(json, obj);
			return obj;
		}
		/// <summary>
		/// This is private here, while Unity's JsonUtility.FromJsonOverwrite is public, so project
		/// code can't overwrite an existing object through this stub.
		/// </summary>
		static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			JsonDocument doc;
			try { doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true }); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
			using (doc)
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
				Fill(objectToOverwrite, doc.RootElement, 0);
			}
		}

		// Public and [SerializeField] instance fields, base class first, as Unity's serializer lists them.
		static IEnumerable<FieldInfo> FieldsInOrder(Type type)
		{
			var chain = new List<Type>();
			for (Type k = type; k != null && k != typeof(object) && k != typeof(MonoBehaviour); k = k.BaseType) chain.Insert(0, k);
			foreach (Type k in chain)
				foreach (FieldInfo f in Placeholders.SerializedFields(k, k.BaseType))
					if (Supported(f.FieldType)) yield return f;
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
		static Type ElementType(Type t) { return t.IsArray ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : null; }
		static bool IsClassLike(Type t)
		{
			return !t.IsPrimitive && !t.IsEnum && t != typeof(string) && t != typeof(decimal) && !typeof(Object).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
				&& t.Assembly != typeof(object).Assembly;
		}
		static bool Supported(Type t)
		{
			Type e = ElementType(t);
			if (e != null) return ElementType(e) == null && (t.IsArray ? t.GetArrayRank() == 1 : true) && Supported(e);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsClassLike(t);
		}

		static object New(Type t)
		{
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
		}

		static void WriteObject(Utf8JsonWriter w, object obj, int depth)
		{
			w.WriteStartObject();
			if (depth <= MaxDepth)
				foreach (FieldInfo f in FieldsInOrder(obj.GetType()))
				{
					w.WritePropertyName(f.Name);
					WriteValue(w, f.GetValue(obj), f.FieldType, depth);
				}
			w.WriteEndObject();
		}

		static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
		{
			Type e = ElementType(t);
			if (e != null)
			{
				w.WriteStartArray();
				if (v != null) foreach (object item in (IEnumerable)v) WriteValue(w, item, e, depth + 1);
				w.WriteEndArray();
			}
			else if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
			else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
			else if (t == typeof(float)) w.WriteNumberValue((float)v);
			else if (t == typeof(double)) w.WriteNumberValue((double)v);
			else if (t == typeof(char)) w.WriteNumberValue((char)v);
			else if (t == typeof(ulong)) w.WriteNumberValue((ulong)v);
			else if (t.IsEnum || t.IsPrimitive) w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture));
			else if (typeof(Object).IsAssignableFrom(t))
			{
				w.WriteStartObject();
				w.WriteNumber("instanceID", v is Object o && o ? o.GetInstanceID() : 0);
				w.WriteEndObject();
			}
			else WriteObject(w, v ?? New(t), depth + 1);
		}

		static void Fill(object obj, JsonElement json, int depth)
		{
			foreach (FieldInfo f in FieldsInOrder(obj.GetType()))
			{
				if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
				object value = f.GetValue(obj);
				if (json.TryGetProperty(f.Name, out JsonElement e)) value = Read(e, f.FieldType, value, depth);
				if (value == null && depth < MaxDepth && (ElementType(f.FieldType) != null || IsClassLike(f.FieldType)))
					value = Read(default, f.FieldType, null, depth);
				f.SetValue(obj, value);
			}
		}

		static object Read(JsonElement e, Type t, object current, int depth)
		{
			JsonValueKind k = e.ValueKind;
			Type et = ElementType(t);
			if (et != null)
			{
				var items = new List<object>();
				if (k == JsonValueKind.Array) foreach (JsonElement i in e.EnumerateArray()) items.Add(Read(i, et, null, depth + 1));
				if (t.IsArray)
				{
					Array arr = Array.CreateInstance(et, items.Count);
					for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
					return arr;
				}
				var list = (IList)Activator.CreateInstance(t);
				foreach (object i in items) list.Add(i);
				return list;
			}
			if (t == typeof(string))
				return k == JsonValueKind.String ? e.GetString() : k == JsonValueKind.Number ? e.GetRawText() : k == JsonValueKind.Undefined ? current : "";
			if (t == typeof(bool))
				return k == JsonValueKind.True || (k == JsonValueKind.Number && e.GetDouble() != 0) || (k == JsonValueKind.String && e.GetString().Equals("true", StringComparison.OrdinalIgnoreCase)) ? true
					: k == JsonValueKind.False || k == JsonValueKind.Number || k == JsonValueKind.String ? false : current ?? false;
			if (t.IsEnum || t.IsPrimitive)
			{
				Type nt = t.IsEnum ? Enum.GetUnderlyingType(t) : t;
				object n = current ?? Activator.CreateInstance(t);
				if (k == JsonValueKind.Number) n = Number(e.GetRawText(), nt);
				else if (k == JsonValueKind.String && t.IsEnum && Enum.TryParse(t, e.GetString(), true, out object ev)) return ev;
				else if (k == JsonValueKind.String) n = Number(e.GetString(), nt) ?? n;
				else if (k == JsonValueKind.True || k == JsonValueKind.False) n = Convert.ChangeType(k == JsonValueKind.True ? 1 : 0, nt);
				return t.IsEnum && n != null && n.GetType() != t ? Enum.ToObject(t, n) : n;
			}
			if (!IsClassLike(t)) return current;
			if (depth >= MaxDepth) return current;
			object obj = current ?? New(t);
			Fill(obj, k == JsonValueKind.Object ? e : EmptyObject, depth + 1);
			return obj;
		}

		static readonly JsonElement EmptyObject = JsonDocument.Parse("{}").RootElement;

		static object Number(string text, Type t)
		{
			if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return null;
			if (t == typeof(float)) return (float)d;
			if (t == typeof(double)) return d;
			if (t == typeof(long) && long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
			if (t == typeof(ulong) && ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong u)) return u;
			try { return Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture); }
			catch (OverflowException) { return Activator.CreateInstance(t); }
		}
	}
}
