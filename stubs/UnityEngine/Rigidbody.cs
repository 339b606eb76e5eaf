// Stand-in for the Unity engine's Rigidbody: keeps its settings and the forces and torques it is
// given (in world space), and where a force at a position is applied; there is no simulation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public List<Vector3> forces = new List<Vector3>();
		public List<Vector3> forcePositions = new List<Vector3>();
		public List<Vector3> torques = new List<Vector3>();

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { forces.Add(force); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { forces.Add(force); forcePositions.Add(position); }
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { forces.Add(transform.rotation * force); }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { torques.Add(torque); }
	}
}
