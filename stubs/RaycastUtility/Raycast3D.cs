// Stand-in for RaycastUtility: its 3D ray cast, answered by the physics stand-in's query.
using UnityEngine;

namespace RaycastUtility
{
    public static class Raycast3D
    {
        public static RaycastHit[] CastRayHitAll(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Physics.RaycastAll(ray, maxDistance, layerMask, queryTriggerInteraction);
    }
}
