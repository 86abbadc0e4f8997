/*
 * An empty component that adds no behaviour of its own.
 */
using UnityEngine;

namespace LEVEL51
{
    public class Trigger : MonoBehaviour
    {
        
    }
}
