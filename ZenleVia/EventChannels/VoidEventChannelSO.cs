using UnityEngine;
using UnityEngine.Events;
namespace ZenleVia.EventChannels
{
    /// <summary>
    /// This class is used for Events that have no arguments (e.g. Menu events).<br/>
    /// Example: "Pause", "Resume", "ExtraLives"...
    /// </summary>
    [CreateAssetMenu(menuName = "Logic/Events/Void Event Channel", fileName = "new Void Event Channel")]
    public class VoidEventChannelSO : ScriptableObject
    {
        /// <summary>
        /// Subscribe with += and unsubscribe with -=; assigning with = replaces every existing
        /// listener.
        /// </summary>
        public UnityAction OnEventRaised;

        public void RaiseEvent()
        {
            // Null means no one is subscribed, so raising is skipped.
            if (OnEventRaised != null)
                OnEventRaised.Invoke();
        }
    }
}
