// Stand-in for the Unity engine's math and physics (not Unity itself): Vector3, Rigidbody, box
// colliders with trigger enters and exits, raycasts from the camera. Positions are the scene's
// own units.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public static Vector3 operator / (Vector3 a, float f) => new Vector3 (a.x / f, a.y / f, a.z / f);

		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	/// <summary>Mass 1: a force adds force x fixedDeltaTime to the velocity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		public void AddForce (Vector3 force)
		{
			velocity += force * Time.fixedDeltaTime;
		}
	}

	public class Collider : Behaviour
	{
	}

	/// <summary>A box of size around the object's position (x and y).</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal bool Contains (Vector3 p, Vector3 half)
		{
			Vector3 c = transform.position;
			return System.Math.Abs (p.x - c.x) < size.x / 2 + half.x && System.Math.Abs (p.y - c.y) < size.y / 2 + half.y;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	/// <summary>Screen points are scene positions.</summary>
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (position, Vector3.forward);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();

		/// <summary>The nearest enabled collider under the ray's origin (smallest z, newest first).</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			foreach (BoxCollider c in Enabled ())
				if (c.Contains (ray.origin, Vector3.zero) && (hit.collider is null || c.transform.position.z <= hit.transform.position.z))
					hit.collider = c;
			return !(hit.collider is null);
		}

		/// <summary>Moves the rigidbodies, then sends OnTriggerEnter to both colliders of each pair
		/// that starts to overlap, and OnTriggerExit to those of each pair that stops. Moves made by
		/// those calls are seen at the next step.</summary>
		internal static void Step ()
		{
			foreach (Rigidbody r in Engine.Live<Rigidbody> ().Where (r => !r.isKinematic)) {
				if (r.useGravity)
					r.velocity += gravity * Time.fixedDeltaTime;
				r.transform.localPosition += r.velocity * Time.fixedDeltaTime;
			}
			HashSet<(BoxCollider, BoxCollider)> before = touching;
			touching = Overlaps ();
			foreach (var (a, b) in touching.Where (p => !before.Contains (p)).ToList ()) {
				Send (a, b, "OnTriggerEnter");
				Send (b, a, "OnTriggerEnter");
			}
			List<BoxCollider> enabled = Enabled ();
			foreach (var (a, b) in before.Where (p => !touching.Contains (p) && enabled.Contains (p.Item1) && enabled.Contains (p.Item2)).ToList ()) {
				Send (a, b, "OnTriggerExit");
				Send (b, a, "OnTriggerExit");
			}
		}

		static List<BoxCollider> Enabled ()
		{
			return Engine.Live<BoxCollider> ().Where (c => c.enabled).ToList ();
		}

		static HashSet<(BoxCollider, BoxCollider)> Overlaps ()
		{
			List<BoxCollider> cs = Enabled ();
			var pairs = new HashSet<(BoxCollider, BoxCollider)> ();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if (cs [i].Contains (cs [j].transform.position, cs [j].size / 2))
						pairs.Add ((cs [i], cs [j]));
			return pairs;
		}

		static void Send (Collider self, Collider other, string message)
		{
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				if (b.enabled && self.gameObject.activeInHierarchy)
					Engine.Call (b, message, other);
		}
	}
}
