// Stand-in for the Unity engine's built-in components and small types (Rigidbody, Renderer,
// Mesh, Animator, Physics, attributes, enums): only the members the game calls. There is no
// collision detection; a host sends OnTriggerEnter itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		Vector3 force;

		/// <summary>A force for one frame, on a mass of 1.</summary>
		public void AddForce(Vector3 force) { this.force += force; }

		internal void Move(float deltaTime)
		{
			velocity += force * deltaTime;
			force = Vector3.zero;
			transform.position += velocity * deltaTime;
		}
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		public int lightmapIndex;
		public Material sharedMaterial;
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer { }

	public class Material : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];

		/// <summary>Joins the given meshes' vertices, each moved by its matrix; an entry without a mesh is an error.</summary>
		public void CombineMeshes(CombineInstance[] combine)
		{
			if (combine.Any(c => c.mesh == null)) throw new ArgumentException("Combine mesh instance is null");
			vertices = combine.SelectMany(c => c.mesh.vertices.Select(c.transform.MultiplyPoint)).ToArray();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class Animator : Behaviour
	{
		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class ParticleSystem : Component
	{
		public float time;
	}

	public class AnimationCurve { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The colliders whose object lies within radius of the swept segment.</summary>
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance)
		{
			Vector3 d = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (Collider collider in Object.FindObjectsOfType<Collider>())
			{
				Vector3 p = collider.transform.position - origin;
				float along = Mathf.Clamp(Vector3.Dot(p, d), 0, maxDistance);
				if ((p - d * along).magnitude <= radius) hits.Add(new RaycastHit { collider = collider });
			}
			return hits.ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
}
