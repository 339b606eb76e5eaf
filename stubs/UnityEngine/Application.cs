// Stand-in for the Unity engine's Application: the data folder, the loaded scene, LoadLevel.
using System;
using System.IO;

namespace UnityEngine
{
	public class Application
	{
		static string _loadedLevelName = "";

		public static bool isEditor { get { return false; } }

		public static string loadedLevelName { get { return _loadedLevelName; } internal set { _loadedLevelName = value; } }

		// The folder named by PROGRAM_DATA_PATH, else ./data; created when missing.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PROGRAM_DATA_PATH");
				path = Path.GetFullPath(string.IsNullOrEmpty(path) ? "data" : path);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// The scene registered with Player.RegisterScene is built at the end of the current frame.
		public static void LoadLevel(string name) { Player.pendingLoad = name; }
	}
}
