// Stand-in for the Unity engine's built-in components: rendering, physics, audio, animation, lights, cameras, GUI elements, particles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Every texture here reports 64 by 64. In Unity, width and height give the texture's real size
	/// in pixels.
	/// </summary>
	public class Texture : Object { public int width = 64, height = 64; }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color = Color.white;
		public Texture mainTexture;
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { float v; return floats.TryGetValue(property, out v) ? v : 0; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] materialList = { new Material() };
		public Material material { get { return materialList[0]; } set { materialList[0] = value; } }
		/// <summary>
		/// The stored array itself is handed out, so writing an element changes the renderer. Unity
		/// returns a copy of the array, and changes to that copy have to be assigned back.
		/// </summary>
		public Material[] materials { get { return materialList; } set { materialList = value; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float drag;
		/// <summary>
		/// Unity's default force mode divides the force by the body's mass. This stub has no mass,
		/// so every force acts as if on a mass of 1.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		/// <summary>
		/// The position is ignored, so no turning force results, unlike in Unity.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }

		/// <summary>
		/// Gravity is never applied here, whatever useGravity says, and nothing collides. Unity's
		/// physics does both.
		/// </summary>
		internal void Step(float dt)
		{
			if (isKinematic) return;
			transform.position += velocity * dt;
			velocity *= Mathf.Max(0, 1 - drag * dt);
			if (velocity.sqrMagnitude < 1e-6f) velocity = Vector3.zero;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, time;
		public bool loop, isPlaying;
		public void Play() { isPlaying = true; time = 0; }
		public void Stop() { isPlaying = false; time = 0; }

		internal void Step(float dt)
		{
			if (!isPlaying) return;
			time += dt;
			float length = clip != null ? clip.length : 0;
			if (time < length) return;
			if (loop && length > 0) time %= length;
			else Stop();
		}
	}

	public class AudioListener : Behaviour { public static float volume = 1; }

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length = 1;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clip = "";

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// Unity's indexer gives null for a name with no clip. This stub makes a state of
				// length 1 for any name and makes it the default clip if none is set.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				if (clip == "") clip = name;
				return s;
			}
		}

		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { return this[name].enabled; }
		public bool Play() { return Play(clip); }

		public bool Play(string name)
		{
			if (name == "") return false;
			AnimationState s = this[name];
			if (!s.enabled && (s.speed > 0 ? s.time >= s.length : s.speed < 0 && s.time <= 0)) s.time = s.speed > 0 ? 0 : s.length;
			s.enabled = true;
			return true;
		}

		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }

		internal void Step(float dt)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.enabled) continue;
				s.time += s.speed * dt;
				if (s.time >= s.length && s.speed > 0) { s.time = s.length; s.enabled = false; }
				else if (s.time <= 0 && s.speed < 0) { s.time = 0; s.enabled = false; }
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1, range = 10, spotAngle = 30;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy || go.destroyed) continue;
					Camera c = go.camera;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = (float)Math.Tan(Math.PI / 6) * local.z; // a 60 degree field of view
			float w = h * Screen.width / Screen.height;
			return new Vector3(0.5f + local.x / (2 * w), 0.5f + local.y / (2 * h), local.z);
		}
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
	}

	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true, emit = true;
		public int particleCount;
		public void Emit() { particleCount++; }
		public void Emit(int count) { particleCount += count; }
	}

	public class ParticleAnimator : Component { public Vector3 rndForce; }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Terrain : Behaviour { public float detailObjectDistance = 80; }
}
