// Stand-in for the Unity engine: a plain 2D physics step. Bodies fall, stand on edge-collider
// lines and enter trigger boxes; nothing turns and bodies don't meet each other.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1;
		public float drag;
		Vector2 force;
		bool grounded;

		/// <summary>
		/// A force along the body's own axes, for the next step.
		/// </summary>
		public void AddRelativeForce (Vector2 relativeForce)
		{
			float angle = transform.rotation.eulerAngles.z * Mathf.Deg2Rad;
			float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
			force += new Vector2(relativeForce.x * cos - relativeForce.y * sin, relativeForce.x * sin + relativeForce.y * cos);
		}

		internal static void Step (float dt)
		{
			Component[] scene = Object.FindObjectsOfType(typeof(Component)).Cast<Component>().ToArray();
			foreach (Rigidbody2D body in scene.OfType<Rigidbody2D>())
				if (body && !body.isKinematic)
					body.Move(dt, scene);
		}

		void Move (float dt, Component[] scene)
		{
			velocity += force / mass * dt;
			force = Vector2.zero;
			if (!grounded)
				velocity.y -= 9.81f * dt;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			Vector2 from = transform.position;
			Vector2 to = from + velocity * dt;
			// The ground is the highest line at the new x that is at or below the body, or a small step up.
			float? ground = scene.OfType<EdgeCollider2D>().Where(e => !e.isTrigger).Select(e => e.HeightAt(to.x)).Where(y => y <= from.y + 0.5f).Max();
			bool stands = ground != null && (grounded || to.y <= ground);
			if (stands)
			{
				to.y = ground.Value;
				velocity.y = 0;
			}
			transform.position = new Vector3(to.x, to.y, transform.position.z);
			if (stands != grounded)
			{
				grounded = stands;
				gameObject.BroadcastMessage(stands ? "OnCollisionEnter2D" : "OnCollisionExit2D", new Collision2D());
			}
			foreach (BoxCollider2D box in scene.OfType<BoxCollider2D>())
				if (box.isTrigger && box.Contains(to) && !box.Contains(from))
					box.gameObject.SendMessage("OnTriggerEnter2D", GetComponent<Collider2D>());
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	/// <summary>
	/// A box of that size around its object.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;

		internal bool Contains (Vector2 point)
		{
			Vector2 centre = transform.position;
			return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
		}
	}

	/// <summary>
	/// A line through points relative to its object, left to right.
	/// </summary>
	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];

		internal float? HeightAt (float x)
		{
			Vector2 origin = transform.position;
			for (int i = 1; i < points.Length; i++)
			{
				Vector2 a = points[i - 1] + origin, b = points[i] + origin;
				if (a.x <= x && x <= b.x)
					return a.y + (b.y - a.y) * (x - a.x) / (b.x - a.x);
			}
			return null;
		}
	}

	public class Collision2D
	{
	}
}
