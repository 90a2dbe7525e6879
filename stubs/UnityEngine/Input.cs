// Stand-in for the engine: input. The virtual buttons and axes come from
// ProjectSettings/InputManager.txt; the host says which keys are held and where the pointer is.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Input {
		// name -> (kind, positive keys, negative keys)
		static Dictionary<string, (string kind, string[] positive, string[] negative)> settings;
		static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>(), toHold = new HashSet<string>();
		static Vector3 pointer, pointerBefore, pointerMove;

		public static Vector3 mousePosition => pointer;

		// For the host: the keys held from the next step on.
		public static void Hold(IEnumerable<string> keys) => toHold = new HashSet<string>(keys);

		// For the host: the pointer, in pixels from the bottom-left.
		public static void MovePointer(float x, float y) => pointer = new Vector3(x, y, 0);

		public static bool GetButton(string name) => Setting(name).positive.Any(held.Contains);
		public static bool GetButtonDown(string name) => Setting(name).positive.Any(k => held.Contains(k) && !heldBefore.Contains(k));

		// Keys give -1, 0 or 1; the mouse its movement since the last step times 0.1; there is no gamepad.
		public static float GetAxis(string name) {
			var s = Setting(name);
			switch (s.kind) {
				case "keys": return (s.positive.Any(held.Contains) ? 1 : 0) - (s.negative.Any(held.Contains) ? 1 : 0);
				case "mouse": return (s.positive[0] == "x" ? pointerMove.x : pointerMove.y) * 0.1f;
				default: return 0;
			}
		}

		// A name that the settings lack throws, as the engine does.
		static (string kind, string[] positive, string[] negative) Setting(string name) {
			if (settings == null) {
				settings = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.txt"))
					.Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
					.Select(l => l.Split('|').Select(f => f.Trim()).ToArray())
					.ToDictionary(f => f[0], f => (f[1], Keys(f, 2), Keys(f, 3)));
			}
			if (!settings.TryGetValue(name, out var s)) {
				throw new ArgumentException("Input Button " + name + " is not setup.");
			}
			return s;
		}

		static string[] Keys(string[] fields, int i) => i < fields.Length ? fields[i].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];

		internal static void BeginStep() {
			held = toHold;
			pointerMove = pointer - pointerBefore;
			pointerBefore = pointer;
		}

		internal static void EndStep() => heldBefore = held;
	}
}
