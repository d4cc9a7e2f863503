// Stand-in for UnityEngine (engine not available): Resources (text files, host-registered prefabs, blank art placeholders), TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		internal static void Reset() => s_Cache.Clear();

		public static Object Load(string path) => Load(path, null);
		public static Object Load(string path, Type type)
		{
			if (EngineHost.s_Prefabs.TryGetValue(path, out var prefab) && prefab)
			{
				if (type == null || type.IsAssignableFrom(typeof(GameObject))) return prefab;
				if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
			}
			if (EngineHost.s_Assets.TryGetValue(path, out var asset) && asset && (type == null || type.IsInstanceOfType(asset))) return asset;
			string key = path + "|" + type;
			if (s_Cache.TryGetValue(key, out var cached)) return cached;
			Object made = null;
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
			{
				foreach (var ext in new[] { ".txt", ".json", ".bytes", "" })
				{
					string file = Path.Combine(EngineHost.ResourcesPath, path + ext);
					if (File.Exists(file)) { made = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) }; break; }
				}
			}
			else made = Placeholder(type, Path.GetFileName(path));
			if (made != null) s_Cache[key] = made;
			return made;
		}

		// Art has no data here: a blank object of the asked type, named after the path.
		static Object Placeholder(Type type, string name)
		{
			// Made for any path, even one with no asset behind it; Unity's Resources.Load returns
			// null when nothing is found.
			Object o = type == typeof(AudioClip) ? new AudioClip(name, 1f)
				: type == typeof(Texture) || type == typeof(Texture2D) ? new Texture2D()
				: null;
			if (o != null) o.name = name;
			return o;
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
		static ResourceRequest LoadAsync(string path, Type type) =>
			new ResourceRequest { m_Asset = Load(path, type), m_IsDone = true };
		public static AsyncOperation UnloadUnusedAssets()
		{
			s_Cache.Clear();
			return new AsyncOperation { m_IsDone = true };
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset => m_Asset;
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public string text => Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF');
		public override string ToString() => text;
	}
}
