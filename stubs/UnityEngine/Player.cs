// Stands in for the Unity player itself: the frame loop, the scene builders, and the typed commands read from standard input (Type.Method, click, key, wait, network, show, quit), in namespace StandIn, used by the game's start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Player
	{
		static bool quitPending;

		public static bool QuitRequested { get; private set; }

		/// <summary>Registers the builder of a scene: it creates the scene's GameObjects and components.</summary>
		public static void RegisterScene(string name, Action build) { SceneManager.Register(name, build); }

		/// <summary>Loads the first scene and runs one frame; the application then has focus.</summary>
		public static void Boot(string firstScene)
		{
			SceneManager.LoadScene(firstScene);
			Frame();
			if (QuitRequested) return;
			Runtime.Broadcast("OnApplicationFocus", true);
			EndQuit();
		}

		/// <summary>One frame of the player loop (a fixed step of 1/30 s).</summary>
		public static void Frame()
		{
			if (QuitRequested) return;
			Runtime.Frame();
			EndQuit();
		}

		/// <summary>Reads commands, one per line, until quit or the end of input; the player then quits.</summary>
		public static void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null)
				if (!Command(line)) break;
			if (!QuitRequested) { quitPending = true; EndQuit(); }
		}

		/// <summary>Destroys every object, drops the objects' sceneLoaded handlers, stops coroutines and invokes, resets the clock, input and network, and reloads PlayerPrefs.</summary>
		public static void Reset()
		{
			Runtime.Clear();
			SceneManager.ClearPending();
			SceneManager.ClearInstanceHandlers();
			Runtime.activeScene = new Scene(0, "", -1);
			Time.ResetClock();
			Input.Clear();
			Application.reachable = true;
			PlayerPrefs.Load();
			QuitRequested = false;
			quitPending = false;
		}

		internal static void RequestQuit() { quitPending = true; }

		static void EndQuit()
		{
			if (!quitPending || QuitRequested) return;
			Runtime.Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		/// <summary>One typed command, then one frame. False once the player has quit.</summary>
		public static bool Command(string line)
		{
			if (QuitRequested) return false;
			List<string> words = Split(line);
			if (words.Count == 0) { Frame(); return !QuitRequested; }
			string cmd = words[0];
			string rest = words.Count > 1 ? line.Trim().Substring(cmd.Length).Trim() : "";
			switch (cmd)
			{
				case "quit":
					quitPending = true;
					EndQuit();
					return false;
				case "wait":
					float seconds;
					if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Console.WriteLine("ERROR: wait needs seconds"); break; }
					float end = Time.unscaledTime + seconds - 1e-4f;
					do Frame(); while (Time.unscaledTime < end && !QuitRequested);
					return !QuitRequested;
				case "key":
					KeyCode key;
					if (Enum.TryParse(rest, out key)) Input.Press(key);
					else Console.WriteLine("ERROR: no KeyCode " + rest);
					break;
				case "network":
					if (rest == "on" || rest == "off") Application.reachable = rest == "on";
					else Console.WriteLine("ERROR: network on|off");
					break;
				case "click":
					Click(rest);
					break;
				case "show":
					Show();
					break;
				default:
					if (cmd.IndexOf('.') > 0) CallMethod(cmd, words.GetRange(1, words.Count - 1));
					else Console.WriteLine("ERROR: unknown command " + cmd);
					break;
			}
			Frame();
			return !QuitRequested;
		}

		static List<string> Split(string line)
		{
			List<string> words = new List<string>();
			StringBuilder sb = null;
			bool quoted = false;
			foreach (char ch in line.Trim())
			{
				if (ch == '"') { quoted = !quoted; if (sb == null) sb = new StringBuilder(); continue; }
				if (char.IsWhiteSpace(ch) && !quoted)
				{
					if (sb != null) { words.Add(sb.ToString()); sb = null; }
					continue;
				}
				if (sb == null) sb = new StringBuilder();
				sb.Append(ch);
			}
			if (sb != null) words.Add(sb.ToString());
			return words;
		}

		// ---------------------------------------------------------------- Type.Method args
		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		static Type FindType(string name)
		{
			Type found;
			if (typeCache.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t == null || (t.Name != name && t.FullName != name)) continue;
					if (found == null || (Runtime.IsEngineType(found) && !Runtime.IsEngineType(t))) found = t;
				}
			}
			if (found != null) typeCache[name] = found;
			return found;
		}

		static void CallMethod(string target, List<string> args)
		{
			int dot = target.LastIndexOf('.');
			string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
			Type type = FindType(typeName);
			if (type == null) { Console.WriteLine("ERROR: no type " + typeName); return; }
			object instance = null;
			bool haveInstance = false;
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				if (m.Name != methodName || m.IsGenericMethodDefinition) continue;
				object[] values;
				if (!Convert(m.GetParameters(), args, out values)) continue;
				if (!m.IsStatic && !haveInstance)
				{
					instance = FindInstance(type);
					haveInstance = true;
				}
				if (!m.IsStatic && instance == null) { Console.WriteLine("ERROR: no " + typeName + " in the scene"); return; }
				object result;
				try { result = m.Invoke(m.IsStatic ? null : instance, values); }
				catch (TargetInvocationException e) { Runtime.PrintException(e.InnerException); return; }
				if (result is IEnumerator && instance is MonoBehaviour)
					Runtime.StartCoroutine((MonoBehaviour)instance, (IEnumerator)result, null);
				else if (m.ReturnType != typeof(void))
					Console.WriteLine(Format(result));
				return;
			}
			Console.WriteLine("ERROR: no public method " + typeName + "." + methodName + " taking " + args.Count + " argument(s) like these");
		}

		static object FindInstance(Type type)
		{
			Object any = null;
			foreach (Object o in Runtime.FindAll(type, true))
			{
				GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
				if (go != null && go.activeInHierarchy) return o;
				if (any == null) any = o;
			}
			return any;
		}

		static bool Convert(ParameterInfo[] ps, List<string> args, out object[] values)
		{
			values = new object[ps.Length];
			if (args.Count > ps.Length) return false;
			for (int i = 0; i < ps.Length; i++)
			{
				if (i >= args.Count)
				{
					if (!ps[i].HasDefaultValue) return false;
					values[i] = ps[i].DefaultValue;
					continue;
				}
				object v;
				if (!ConvertOne(args[i], ps[i].ParameterType, out v)) return false;
				values[i] = v;
			}
			return true;
		}

		static bool ConvertOne(string s, Type t, out object v)
		{
			v = null;
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (t == typeof(string) || t == typeof(object)) { v = s; return true; }
			if (t.IsEnum)
			{
				object e;
				if (!Enum.TryParse(t, s, true, out e)) return false;
				v = e;
				return true;
			}
			if (t == typeof(bool)) { bool b; if (!bool.TryParse(s, out b)) return false; v = b; return true; }
			if (t == typeof(int)) { int i; if (!int.TryParse(s, NumberStyles.Integer, inv, out i)) return false; v = i; return true; }
			if (t == typeof(long)) { long l; if (!long.TryParse(s, NumberStyles.Integer, inv, out l)) return false; v = l; return true; }
			if (t == typeof(float)) { float f; if (!float.TryParse(s, NumberStyles.Float, inv, out f)) return false; v = f; return true; }
			if (t == typeof(double)) { double d; if (!double.TryParse(s, NumberStyles.Float, inv, out d)) return false; v = d; return true; }
			if (typeof(GameObject) == t) { v = GameObject.Find(s); return v != null; }
			return false;
		}

		static string Format(object result)
		{
			if (ReferenceEquals(result, null)) return "null";
			if (result is bool) return (bool)result ? "true" : "false";
			return System.Convert.ToString(result, CultureInfo.InvariantCulture);
		}

		// ---------------------------------------------------------------- click
		static void Click(string name)
		{
			GameObject go = null;
			foreach (GameObject g in Runtime.objects.ToArray())
				if (g.activeInHierarchy && Runtime.MatchesPath(g, name)) { go = g; break; }
			if (go == null) { Console.WriteLine("ERROR: no active GameObject " + name); return; }
			PointerEventData data = new PointerEventData(EventSystem.current);
			data.pointerEnter = go;
			// Only the named object's own components get these events; Unity's EventSystem finds
			// the target by raycast and passes each event up to the nearest parent that handles
			// it.
			foreach (Component c in go.components.ToArray())
				if (c is IPointerDownHandler && Sends(c)) Guard(() => ((IPointerDownHandler)c).OnPointerDown(data));
			foreach (Component c in go.components.ToArray())
				if (c is IPointerUpHandler && Sends(c)) Guard(() => ((IPointerUpHandler)c).OnPointerUp(data));
			foreach (Component c in go.components.ToArray())
				if (c is IPointerClickHandler && Sends(c)) Guard(() => ((IPointerClickHandler)c).OnPointerClick(data));
			Button button = go.GetComponent<Button>();
			if (button != null && button.IsActive() && button.IsInteractable()) Guard(() => button.onClick.Invoke());
		}

		// Events go only to enabled components of active objects, as Unity's ExecuteEvents sends them.
		static bool Sends(Component c) { return !(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled; }

		static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Runtime.PrintException(e); }
		}

		// ---------------------------------------------------------------- show
		static void Show()
		{
			Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
			Type menu = FindType("MenuSystem");
			if (menu != null)
			{
				object inst = Member(menu, null, "instance");
				if (inst is Object ? (Object)inst != null : inst != null)
					Console.WriteLine("state: " + Member(menu, inst, "CurrentStateID"));
			}
			Type tmp = Type.GetType("TMPro.TMP_Text");
			foreach (GameObject go in Runtime.objects.ToArray())
				if (go.transform.parent == null) ShowTree(go, tmp);
		}

		static void ShowTree(GameObject go, Type tmp)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				string text = null;
				if (c is Text) text = ((Text)c).text;
				else if (tmp != null && tmp.IsInstanceOfType(c)) text = Member(tmp, c, "text") as string;
				else continue;
				if (((Behaviour)c).enabled && !string.IsNullOrEmpty(text))
					Console.WriteLine(PathOf(go) + ": " + text.Replace("\r", "").Replace("\n", "\\n"));
			}
			foreach (Transform child in go.transform.children.ToArray()) ShowTree(child.gameObject, tmp);
		}

		static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			return path;
		}

		static object Member(Type type, object target, string name)
		{
			BindingFlags f = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.FlattenHierarchy;
			FieldInfo fi = type.GetField(name, f);
			if (fi != null) return fi.GetValue(target);
			PropertyInfo pi = type.GetProperty(name, f);
			return pi != null ? pi.GetValue(target) : null;
		}
	}
}
