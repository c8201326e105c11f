// Stand-in for UnityEngine's physics: Rigidbody, box colliders and Physics.Raycast.
namespace UnityEngine
{
	public enum ForceMode { Force = 0, VelocityChange = 2 }

	// Moved by the engine each physics step: velocity × 0.02 s, gravity when useGravity.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1f;

		// Force adds force × fixedDeltaTime / mass; VelocityChange adds to the velocity.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
			velocity += mode == ForceMode.VelocityChange ? force : force * (Time.fixedDeltaTime / mass);
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The world box: an axis-aligned box around the shape.
		internal abstract void GetBounds(out Vector3 min, out Vector3 max);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// Center and size in the object's space (scaled and turned with it); the size by the absolute scale.
		internal override void GetBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Quaternion r = transform.rotation;
			Vector3 c = transform.position + r * Vector3.Scale(center, scale);
			Vector3 half = Vector3.Scale(size, scale) * 0.5f;
			Vector3 extent = Vector3.Abs(r * new Vector3(half.x, 0, 0)) + Vector3.Abs(r * new Vector3(0, half.y, 0)) + Vector3.Abs(r * new Vector3(0, 0, half.z));
			min = c - extent;
			max = c + extent;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider?.transform;
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		// The nearest enabled collider the ray enters within maxDistance; triggers too; boxes holding the origin are skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = float.MaxValue;
			foreach (Collider c in Engine.Colliders())
			{
				c.GetBounds(out Vector3 min, out Vector3 max);
				if (Enters(origin, d, min, max, out float t) && t <= maxDistance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
				}
			}
			return best < float.MaxValue;
		}

		static bool Enters(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float near = 0, far = float.MaxValue;
			bool inside = true;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				bool outside = o[i] < min[i] || o[i] > max[i];
				inside &= !outside;
				if (System.Math.Abs(d[i]) < 1e-9f)
				{
					if (outside) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
				if (near > far) return false;
			}
			t = near;
			return !inside;
		}
	}
}
