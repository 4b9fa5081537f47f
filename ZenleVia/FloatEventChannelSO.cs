using ZenleVia.EventChannels;
using UnityEngine;
namespace ZenleVia
{
    /// <summary>
    /// Event for Actions with one float argument
    /// </summary>
    [CreateAssetMenu(menuName = "Logic/Events/Float Event Channel", fileName = "new Float Event Channel")]
    public class FloatEventChannelSO : EventChannelSO<float> { }
}
