// Part of the Unity stand-in: assets (blank sprites, textures, clips) and Resources read from Engine.ResourcesPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		/// <summary>
		/// This stub always gives IntPtr.Zero, unlike Unity, which returns the graphics API's
		/// handle for the texture.
		/// </summary>
		public IntPtr GetNativeTexturePtr() { return IntPtr.Zero; }
	}

	public sealed class Texture2D : Texture
	{
	}

	public sealed class Sprite : Object
	{
		Texture2D m_Texture;
		/// <summary>
		/// The texture is a new blank one named after the sprite, made on first read, unlike Unity,
		/// where it is the texture the sprite was cut from.
		/// </summary>
		public Texture2D texture { get { return m_Texture ?? (m_Texture = new Texture2D { name = name }); } }
	}

	public sealed class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
		public void SetFloat(string name, float value) { }     // a shader setting: nothing draws it
	}

	public sealed class AudioClip : Object { }

	public sealed class Mesh : Object { }

	public sealed class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public string text { get { return new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8).ReadToEnd(); } }
		public byte[] bytes { get { return m_Bytes; } }
	}

	// Reads data files under Engine.ResourcesPath; a missing prefab is a blank placeholder, missing art a blank asset.
	public static class Resources
	{
		internal static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			if (s_Cache.TryGetValue((path, type), out Object cached) && cached) return cached;
			string file = FindFile(path);
			// The project keeps its sprite atlases under SpriteAtlas/ and loads them untyped.
			if (type == typeof(Object) && file == null && path.StartsWith("SpriteAtlas/")) type = typeof(UnityEngine.U2D.SpriteAtlas);
			string last = path.Substring(path.LastIndexOf('/') + 1);
			Object result;
			// A file found for an untyped load is read as a TextAsset whatever its kind, where
			// Unity would give an image as a texture or a prefab as a GameObject.
			if (type == typeof(TextAsset) || (type == typeof(Object) && file != null))
				result = file != null ? new TextAsset(File.ReadAllBytes(file)) { name = last } : null;
			else if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = Placeholders.NewObject(last, true);
				result = type == typeof(Object) || type == typeof(GameObject) ? go : go.GetOrAdd(type);
			}
			else if (!type.IsAbstract || type == typeof(Texture))
			{
				result = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
				result.name = last;
			}
			else result = null;
			if (result != null) s_Cache[(path, type)] = result;
			return result;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Engine.ResourcesPath, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).Select(f => Load<T>(path + "/" + Path.GetFileNameWithoutExtension(f))).Where(a => a != null).ToArray();
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Engine.ResourcesPath, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta"));
		}
	}
}
