// Stands in for UnityEngine's assets: Resources (text assets from the output's Resources folder, blank art), TextAsset, Sprite, Texture2D, AssetBundle (a text list of asset names), ScriptableObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using StandIn;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] data = new byte[0];
		public TextAsset() { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal Texture2D() { }
	}

	public sealed class Sprite : Object
	{
		internal Sprite() { }
	}

	public class ScriptableObject : Object
	{
	}

	public static class Resources
	{
		static string Find(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			foreach (string f in Directory.GetFiles(dir))
				if (Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta")) return f;
			return null;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Find(path);
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				if (file == null) return null;
				TextAsset t = new TextAsset(File.ReadAllBytes(file));
				t.name = Path.GetFileName(path);
				return t;
			}
			// Art is not shipped here: any other asset type is a blank placeholder named after the path.
			return Placeholder.Make(systemTypeInstance, Path.GetFileName(path));
		}
	}

	public class AssetBundle : Object
	{
		readonly List<string> names = new List<string>();

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			AssetBundle b = new AssetBundle();
			foreach (string line in Encoding.UTF8.GetString(binary ?? new byte[0]).Split('\n'))
				if (line.Trim().Length > 0) b.names.Add(line.Trim());
			if (b.names.Count > 0) return b;
			// Data that holds no bundle loads nothing, as in Unity.
			Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
			return null;
		}

		/// <summary>
		/// With no type given, this returns only Sprites, whereas Unity's LoadAllAssets returns the
		/// bundle's assets of every type.
		/// </summary>
		public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Sprite)); }
		public Object[] LoadAllAssets(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (string n in names)
			{
				Object o = Placeholder.Make(type == typeof(Object) ? typeof(Sprite) : type, n);
				if (o != null) list.Add(o);
			}
			return list.ToArray();
		}

		/// <summary>
		/// The request is finished as soon as it is made, whereas Unity's request finishes on a
		/// later frame.
		/// </summary>
		public AssetBundleRequest LoadAllAssetsAsync<T>() { return new AssetBundleRequest(LoadAllAssets(typeof(T))); }

		/// <summary>
		/// The argument is ignored, whereas in Unity passing true also destroys the objects already
		/// loaded from the bundle.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		readonly Object[] assets;
		internal AssetBundleRequest(Object[] assets) { this.assets = assets; Complete(); }
		public Object asset { get { return assets.Length > 0 ? assets[0] : null; } }
		public Object[] allAssets { get { return assets; } }
	}
}
