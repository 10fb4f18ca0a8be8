// Stand-in for the engine's player loop: the loaded objects, game time at a fixed step of 1/30 s,
// and the order of a frame (Start, the host's input, Update, coroutines and invokes, triggers,
// then the destroys and the level load that wait for the end of the frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float step = 1f / 30;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        internal static double time;
        internal static string level;
        internal static bool quit;
        internal static TextWriter output = Console.Out;
        static Action<string> load;

        /// <summary>A new run: nothing loaded, no time passed; load builds the scenes that LoadLevel names.</summary>
        internal static void Reset(TextWriter output, Action<string> load)
        {
            Unload(true);
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            time = 0;
            level = null;
            quit = false;
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.held = null;
            Engine.output = output;
            Engine.load = load;
        }

        /// <summary>Destroys every object whose root is not kept across loads, or every one.</summary>
        internal static void Unload(bool all)
        {
            foreach (var obj in objects.ToList())
            {
                var root = obj.transform;
                while (root.parent != null) root = root.parent;
                if (all || !root.gameObject.kept) Kill(obj);
            }
        }

        static void Kill(GameObject obj)
        {
            obj.destroyed = true;
            foreach (var component in obj.components) component.destroyed = true;
            objects.Remove(obj);
        }

        static bool Live(MonoBehaviour script)
        {
            return script && script.enabled && script.gameObject.activeInHierarchy;
        }

        internal static void Frame(Action input)
        {
            time += step;
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts)
                if (!script.started && Live(script))
                {
                    script.started = true;
                    script.Call("Start");
                }
            input?.Invoke();
            foreach (var script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (script.started && Live(script)) script.Call("Update");
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner) routines.Remove(routine);
                else if (time >= routine.due - 1e-6) routine.Resume();
            }
            Triggers();
            foreach (var obj in doomed)
            {
                if (obj is Component component) component.gameObject.components.Remove(component);
                obj.destroyed = true;
            }
            doomed.Clear();
            if (level != null)
            {
                string name = level;
                level = null;
                load(name);
            }
        }

        /// <summary>A trigger's object gets OnTriggerEnter and OnTriggerExit as its box starts and stops overlapping another.</summary>
        static void Triggers()
        {
            var boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (var trigger in boxes.Where(b => b.isTrigger))
                foreach (var other in boxes)
                    if (other.gameObject != trigger.gameObject && Overlap(trigger, other)) now.Add((trigger, other));
            foreach (var (trigger, other) in now.Except(touching)) trigger.gameObject.Send("OnTriggerEnter", other);
            foreach (var (trigger, other) in touching.Except(now))
                if (trigger) trigger.gameObject.Send("OnTriggerExit", other);
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }
    }
}
