using ZenleVia.EventChannels;
using UnityEngine;
namespace ZenleVia
{
    /// <summary>
    /// Event for Actions with one integer argument
    /// </summary>
    [CreateAssetMenu(menuName = "Logic/Events/Int Event Channel", fileName = "new Int Event Channel")]
    public class IntEventChannelSO : EventChannelSO<int> { }
}
