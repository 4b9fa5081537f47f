using UnityEngine;
using UnityEngine.Events;
namespace ZenleVia.EventChannels
{
    /// <summary>
    /// This class is used for Events that have 1 argument.
    /// </summary>
    public abstract class EventChannelSO<T> : ScriptableObject
    {
        /// <summary>
        /// Public delegate field, so any script can add or remove listeners; subscribers should
        /// unsubscribe when destroyed, since the asset outlives scenes.
        /// </summary>
        public UnityAction<T> OnEventRaised;

        public void RaiseEvent(T arg)
        {
            // With no listeners the delegate is null and raising does nothing.
            if (OnEventRaised != null)
                OnEventRaised.Invoke(arg);
        }
    }
    /// <summary>
    /// This class is used for Events that have 2 arguments.
    /// </summary>
    public abstract class EventChannelSO<T, U> : ScriptableObject
    {
        public UnityAction<T, U> OnEventRaised;

        public void RaiseEvent(T arg0, U arg1)
        {
            if (OnEventRaised != null)
                OnEventRaised.Invoke(arg0, arg1);
        }
    }
}
