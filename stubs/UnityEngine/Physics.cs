// Stand-in for the Unity engine's physics: plain bodies that move by their velocity and fall while they touch nothing, and box colliders whose overlaps send trigger messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112, FreezePosition = 14, FreezeAll = 126 }
	public enum ForceMode { Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public RigidbodyConstraints constraints;

		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity = velocity + (mode == ForceMode.Impulse ? force / mass : force);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 HalfSize { get { return new Vector3 (0.5f, 0.5f, 0.5f); } }

		internal bool Overlaps (Collider o)
		{
			Vector3 a = Center, b = o.Center, ha = HalfSize, hb = o.HalfSize;
			return System.Math.Abs (a.x - b.x) < ha.x + hb.x && System.Math.Abs (a.y - b.y) < ha.y + hb.y && System.Math.Abs (a.z - b.z) < ha.z + hb.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return transform.position + center; } }
		internal override Vector3 HalfSize { get { return size * 0.5f; } }
	}

	public struct JointSpring { public float spring, damper, targetPosition; }
	public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, rpm;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction;
		internal override Vector3 HalfSize { get { return new Vector3 (radius, radius, radius); } }

		public void GetWorldPose (out Vector3 pos, out Quaternion quat)
		{
			// Gives the wheel object's own transform here. Unity's pose also follows suspension
			// travel and wheel spin.
			pos = transform.position;
			quat = transform.rotation;
		}
	}

	public struct RaycastHit { public Vector3 point; }

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			// Never hits anything in this stub and always returns false, unlike Unity, which tests
			// the ray against scene colliders.
			hitInfo = new RaycastHit ();
			return false;
		}

		/// <summary>Moves each free body; one whose colliders touch no other collider falls under gravity, and one that lands stops falling.</summary>
		internal static void Step (float dt)
		{
			Dictionary<Collider, Rigidbody> body = EngineHost.ColliderBodies ();
			foreach (GameObject g in EngineHost.SceneObjects ().Where (g => g.activeInHierarchy).ToList ()) {
				Rigidbody rb = g.GetComponent<Rigidbody> ();
				if (rb == null || rb.constraints == RigidbodyConstraints.FreezeAll) continue;
				bool touching = body.Any (c => c.Value == rb && body.Any (o => o.Value != rb && c.Key.Overlaps (o.Key)));
				if (!touching) rb.velocity.y -= 9.81f * dt;
				else if (rb.velocity.y < 0) rb.velocity.y = 0;
				g.transform.position = g.transform.position + rb.velocity * dt;
			}
		}
	}
}
