// The start (stand-in for the Unity player): loads Scenes/WelcomeScene, or the scene named on the command line, then runs
// the commands read from standard input, one a line: frames N, click NAME, key CODE, focus, pause, dump, quit.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		static bool focused = true, paused;

		public static void Main(string[] args)
		{
			Engine.LoadScene(args.Length > 0 ? args[0] : "WelcomeScene");
			Run(Console.In, Console.Out);
		}

		public static void Run(TextReader input, TextWriter output)
		{
			string line;
			while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				string arg = words.Length > 1 ? words[1] : "";
				switch (words.Length > 0 ? words[0] : "")
				{
					case "": break;
					case "frames": Engine.Frames(int.Parse(arg)); break;
					case "click": if (!Click(arg)) output.WriteLine("no active object " + arg + " to click"); break;
					case "key":
						if (Enum.TryParse(arg, true, out KeyCode key)) Key(key); else output.WriteLine("no key " + arg);
						break;
					case "focus": Send("OnApplicationFocus", focused = !focused); break;
					case "pause": Send("OnApplicationPause", paused = !paused); break;
					case "dump": Dump(output); break;
					case "quit": return;
					default: output.WriteLine("unknown command " + line); break;
				}
			}
		}

		// A key pressed for one frame and released the next.
		public static void Key(KeyCode key)
		{
			Input.keysDown.Add(key);
			Engine.Frame();
			Input.keysUp.Add(key);
			Engine.Frame();
		}

		// The tap on the active object NAME.
		public static bool Click(string name)
		{
			GameObject go = Engine.Find(name);
			if (go != null) Click(go);
			return go != null;
		}

		// The tap on an object: its scripts get OnClick and its UIEventListener calls onClick.
		public static void Click(GameObject go)
		{
			go.transform.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			UIEventListener listener = go.GetComponent<UIEventListener>();
			if (listener != null && listener.onClick != null)
			{
				try { listener.onClick(go); }
				catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim()); }
			}
		}

		static void Send(string message, bool value)
		{
			foreach (GameObject g in new List<GameObject>(Engine.Objects))
				if (g.activeInHierarchy) g.transform.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}

		// Each active object, indented by depth, with its label text and sprite name.
		static void Dump(TextWriter output)
		{
			foreach (GameObject g in Engine.Objects)
				if (g.transform.parent == null) Dump(output, g, 0);
		}

		static void Dump(TextWriter output, GameObject g, int depth)
		{
			if (!g.activeSelf) return;
			UILabel label = g.GetComponent<UILabel>();
			UISprite sprite = g.GetComponent<UISprite>();
			output.WriteLine(new string(' ', 2 * depth) + g.name + (label != null ? " text=\"" + label.text + "\"" : "") + (sprite != null ? " sprite=" + sprite.spriteName : ""));
			for (int i = 0; i < g.transform.childCount; i++) Dump(output, g.transform.GetChild(i).gameObject, depth + 1);
		}
	}
}
