/*
 * Empty component; Ball recognises the goal by its collider name.
 */
using UnityEngine;

namespace LEVEL65
{
    public class GoalArea : MonoBehaviour
    {
        
    }
}
