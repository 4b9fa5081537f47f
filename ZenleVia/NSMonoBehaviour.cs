/*
 * A MonoBehaviour subclass that declares no members of its own.
 */
using UnityEngine;

namespace ZenleVia
{
    public class NSMonoBehaviour : MonoBehaviour
    {
    }
}
