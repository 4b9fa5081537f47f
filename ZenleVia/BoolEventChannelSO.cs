using ZenleVia.EventChannels;
using UnityEngine;
namespace ZenleVia
{
    /// <summary>
    /// Event for Actions with one bool argument
    /// </summary>
    [CreateAssetMenu(menuName = "Logic/Events/Bool Event Channel", fileName = "new Bool Event Channel")]
    public class BoolEventChannelSO : EventChannelSO<bool> { }
}
