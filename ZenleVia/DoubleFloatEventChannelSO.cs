using ZenleVia.EventChannels;
using System;
using UnityEngine;
namespace ZenleVia
{
    /// <summary>
    /// Event for Actions with two float arguments
    /// </summary>
    [CreateAssetMenu(menuName = "Logic/Events/Double Float Event Channel", fileName = "new Double Float Event Channel")]
    public class DoubleFloatEventChannelSO : EventChannelSO<float, float> { }
}
