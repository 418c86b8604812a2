// A stand-in for the Unity engine, written for this project's calls: colliders and a real ray cast against
// oriented boxes.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        // The nearest enabled box collider of an active object within maxDistance; one that holds the ray's
        // start is not met.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            // Only box colliders are cast against, with no layer mask, while Unity's Raycast meets
            // colliders of every shape and by default skips the Ignore Raycast layer.
            foreach (var box in Engine.Active<BoxCollider>())
            {
                if (!box.enabled) continue;
                var turn = Quaternion.Inverse(box.transform.rotation);
                Vector3 offset = origin - box.transform.position;
                Numerics.Vector3 start = (Numerics.Vector3)(turn * offset) - (Numerics.Vector3)box.center;
                Numerics.Vector3 way = Numerics.Vector3.Normalize(turn * direction), half = (Numerics.Vector3)box.size / 2;
                float near = 0, far = float.MaxValue;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    inside &= Math.Abs(start[axis]) < half[axis];
                    if (way[axis] == 0)
                    {
                        if (Math.Abs(start[axis]) > half[axis]) far = -1;
                        continue;
                    }
                    float t1 = (-half[axis] - start[axis]) / way[axis], t2 = (half[axis] - start[axis]) / way[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && near <= hitInfo.distance)
                    hitInfo = new RaycastHit { collider = box, distance = near };
            }
            return hitInfo.collider != null;
        }
    }
}
