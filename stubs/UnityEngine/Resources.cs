// Stand-in for UnityEngine.Resources (Unity engine): Load reads the view file Resources/<path> into a prefab that
// Instantiate clones; the prefab itself is not in the scene and runs nothing.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			if (!loaded.TryGetValue(path, out GameObject prefab))
			{
				string file = Path.Combine(Engine.Root, "Resources", path);
				loaded[path] = prefab = File.Exists(file) ? ViewLoader.Load(file, false)[0] : null;
			}
			return prefab;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }

		internal static void Reset() { loaded.Clear(); }
	}
}
