// Stand-in for the engine's frame loop: the scene is every GameObject made since Clear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<IEnumerator> coroutines = new List<IEnumerator>();

		// Starts an empty scene: no objects, no coroutines, Time at 0.
		public static void Clear () {
			objects.Clear();
			coroutines.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
		}

		// One frame: Start on new scripts, Update, the coroutines of earlier frames, LateUpdate.
		public static void Step (float deltaTime) {
			Time.time += deltaTime;
			Time.deltaTime = deltaTime;
			List<IEnumerator> waiting = new List<IEnumerator>(coroutines);
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				// A Start that returns IEnumerator runs as a coroutine.
				IEnumerator routine = Call(script, "Start") as IEnumerator;
				if (routine != null && routine.MoveNext())
					coroutines.Add(routine);
			}
			foreach (MonoBehaviour script in scripts)
				Call(script, "Update");
			// Any yielded value waits one frame.
			foreach (IEnumerator routine in waiting)
				if (!routine.MoveNext())
					coroutines.Remove(routine);
			foreach (MonoBehaviour script in scripts)
				Call(script, "LateUpdate");
		}

		// The scripts declare these methods without a base method, so they are found by name.
		static object Call (MonoBehaviour script, string name) {
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method == null ? null : method.Invoke(script, null);
		}
	}
}
