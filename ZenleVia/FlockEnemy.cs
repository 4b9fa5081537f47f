/*
 * Component with no members, looked up on each spawned flock member.
 */
using UnityEngine;

namespace ZenleVia
{
    public class FlockEnemy : MonoBehaviour
    {
    }
}
