/*
 * Routes named messages to methods on registered objects without keeping those objects alive.
 * Register scans a target's instance methods for the sink attribute and files each under its
 * message name; NotifyColleagues drops dead targets, then invokes every live sink of that name
 * with the one argument. A message that no sink has registered is ignored.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DiagramDesigner.Messenger
{
    /// <summary>
    /// Marks a method that receives the named message from the mediator.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MediatorMessageSinkAttribute : Attribute
    {
        public MediatorMessageSinkAttribute(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// Passes messages between parts that do not know each other: a registered object's methods
    /// marked with MediatorMessageSink receive the messages of their name.
    /// </summary>
    public sealed class Mediator
    {
        /// <summary>
        /// Each message name maps to pairs of a weakly held target and its sink method.
        /// </summary>
        private readonly Dictionary<string, List<KeyValuePair<WeakReference, MethodInfo>>> _sinks =
            new Dictionary<string, List<KeyValuePair<WeakReference, MethodInfo>>>();

        public static Mediator Instance { get; } = new Mediator();

        public void Register(object target)
        {
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (MediatorMessageSinkAttribute sink in method.GetCustomAttributes(typeof(MediatorMessageSinkAttribute), true))
                {
                    if (!_sinks.TryGetValue(sink.Message, out var targets))
                        _sinks[sink.Message] = targets = new List<KeyValuePair<WeakReference, MethodInfo>>();
                    // Registering the same object twice adds its sinks again, so each message then
                    // reaches it twice.
                    targets.Add(new KeyValuePair<WeakReference, MethodInfo>(new WeakReference(target), method));
                }
            }
        }

        public void NotifyColleagues(string message, object argument)
        {
            if (!_sinks.TryGetValue(message, out var targets))
                return;
            targets.RemoveAll(t => !t.Key.IsAlive);
            // Iterates a copy so that a sink which registers during the call does not break the
            // enumeration.
            foreach (var t in targets.ToArray())
            {
                // A target can still be collected after the pruning, so it is read once and
                // checked before use.
                object target = t.Key.Target;
                // The sink method must take exactly one parameter.
                if (target != null)
                    t.Value.Invoke(target, new[] { argument });
            }
        }
    }
}
