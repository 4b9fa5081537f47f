// A stand-in for the Unity engine: its player loop, which runs frames, and the scene data that it loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static FrameContext context;

        /// <summary>The scene's objects, as the editor's hierarchy lists them.</summary>
        public static IReadOnlyList<GameObject> Objects => GameObject.scene;

        /// <summary>Starts an empty scene at time zero, whose frames run what this thread posts to its SynchronizationContext.</summary>
        public static void NewScene()
        {
            GameObject.scene.Clear();
            Time.time = Time.deltaTime = 0;
            SynchronizationContext.SetSynchronizationContext(context = new FrameContext());
        }

        /// <summary>Each frame: Start, FixedUpdate, rigidbody motion, Update, then the continuations posted before it.</summary>
        public static void Run(int frames, float deltaTime = 0.02f)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                Time.deltaTime = deltaTime;
                Time.time += deltaTime;
                foreach (Component started in Active().Where(c => !c.started))
                {
                    started.started = true;
                    GameObject.Send(started, "Start");
                }
                foreach (Component component in Active()) GameObject.Send(component, "FixedUpdate");
                foreach (Rigidbody2D body in Active().OfType<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * deltaTime);
                foreach (Component component in Active()) GameObject.Send(component, "Update");
                context.RunPosted();
            }
        }

        private static Component[] Active() => GameObject.ActiveComponents.ToArray();

        /// <summary>Sets a serialized field, or the backing field of a [field: SerializeField] property, as loaded scene and asset data would.</summary>
        public static T Set<T>(this T target, string name, object value)
        {
            object boxed = target;
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, GameObject.Members | BindingFlags.DeclaredOnly)
                    ?? type.GetField($"<{name}>k__BackingField", GameObject.Members | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(boxed, value);
                    return (T)boxed;
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        private class FrameContext : SynchronizationContext
        {
            private readonly Queue<(SendOrPostCallback callback, object state)> posted = new Queue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback callback, object state) => posted.Enqueue((callback, state));

            public void RunPosted()
            {
                for (int count = posted.Count; count > 0; count--)
                {
                    (SendOrPostCallback callback, object state) = posted.Dequeue();
                    callback(state);
                }
            }
        }
    }
}
