// Stand-in for the Unity 4 engine (UnityEngine), continued: its value types and the components the
// scripts use. Cameras map the screen plainly and orthographically along +z, rays hit BoxColliders
// only, animations and sounds only count their time, and WWW makes a real HTTP GET.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-9f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>
	/// Keeps only the Euler angles it was given, whereas Unity's Quaternion stores x, y, z and w
	/// components.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static int Abs(int value) { return Math.Abs(value); }

		// A critically damped spring toward target, with velocity kept by the caller.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float dt = Time.deltaTime;
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime;
			float x = omega * dt;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float output = target + (change + temp) * decay;
			if(target - current > 0 == output > target)
			{
				output = target;
				currentVelocity = dt > 0 ? (output - target) / dt : 0;
			}
			return output;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		/// <summary>The nearest enabled BoxCollider that the ray enters within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach(BoxCollider box in Host.Live<BoxCollider>())
			{
				if(!box.enabled) continue;
				Vector3 c = box.transform.position + box.center;
				float near = 0, far = distance;
				for(int i = 0; i < 3 && near <= far; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], lo = c[i] - box.size[i] / 2, hi = c[i] + box.size[i] / 2;
					if(Math.Abs(d) < 1e-6f)
					{
						if(o < lo || o > hi) far = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if(near <= far && near < hit.distance) hit = new RaycastHit { collider = box, distance = near };
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }

		public static Camera[] allCameras { get { return Host.Live<Camera>().Where(c => c.enabled).ToArray(); } }

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x / UnitsPerPixel + Screen.width / 2f, d.y / UnitsPerPixel + Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + new Vector3((p.x - Screen.width / 2f) * UnitsPerPixel, (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1)); }
	}

	public class AnimationState
	{
		public float time;
		public float length;
		internal bool playing;
	}

	/// <summary>Clips only count their time; a clip runs for Animation.lengths[name] seconds, 1 when unset.</summary>
	public class Animation : Behaviour
	{
		public static Dictionary<string, float> lengths = new Dictionary<string, float>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name makes a new state here, while Unity's indexer gives null for a
				// clip the component does not have.
				if(!states.TryGetValue(name, out s))
				{
					float length;
					states[name] = s = new AnimationState { length = lengths.TryGetValue(name, out length) ? length : 1 };
				}
				return s;
			}
		}

		// A clip that is already playing goes on from where it is; the others stop.
		public bool Play(string name)
		{
			foreach(KeyValuePair<string, AnimationState> s in states)
				if(s.Key != name) s.Value.playing = false;
			AnimationState state = this[name];
			if(!state.playing) { state.time = 0; state.playing = true; }
			// This always returns true. Unity returns false when no clip of that name can be
			// played.
			return true;
		}

		public void Stop(string name) { this[name].playing = false; this[name].time = 0; }

		public bool IsPlaying(string name) { return this[name].playing; }

		internal override void Tick(float deltaTime)
		{
			foreach(AnimationState s in states.Values)
			{
				if(!s.playing) continue;
				s.time += deltaTime;
				if(s.time >= s.length) s.playing = false;
			}
		}

		internal override Component Clone()
		{
			Animation a = (Animation)base.Clone();
			a.states = new Dictionary<string, AnimationState>();
			return a;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float playingUntil = -1;

		public void Play()
		{
			if(clip == null) return;
			playingUntil = Time.realtimeSinceStartup + clip.length;
			Host.Log("sound: " + clip.name);
		}

		public void PlayOneShot(AudioClip sound)
		{
			playingUntil = Math.Max(playingUntil, Time.realtimeSinceStartup + sound.length);
			Host.Log("sound: " + sound.name);
		}

		public bool isPlaying { get { return Time.realtimeSinceStartup < playingUntil; } }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public readonly byte[] data;
		public Texture2D(byte[] data) { this.data = data; }
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// The body is empty and nothing is simulated, while Unity's Sleep stops the rigidbody
		/// until it is woken.
		/// </summary>
		public void Sleep() { }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class GUIStyle { }

	public static class GUI
	{
		public static int depth;
		/// <summary>
		/// This draws nothing, unlike Unity, which draws the text in the rectangle during OnGUI.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	/// <summary>
	/// A real HTTP GET. The setting UNITY_WWW_REDIRECT ("host=otherhost:port", several split by ';')
	/// points a host at another, e.g. a server on this machine.
	/// </summary>
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> request;
		string failure;

		public WWW(string url) { request = Get(Redirect(url)); }

		async Task<byte[]> Get(string url)
		{
			try
			{
				HttpResponseMessage response = await client.GetAsync(url);
				if(response.IsSuccessStatusCode) return await response.Content.ReadAsByteArrayAsync();
				failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch(Exception e)
			{
				failure = e.Message;
			}
			return null;
		}

		static string Redirect(string url)
		{
			UriBuilder uri = new UriBuilder(url);
			foreach(string pair in (Environment.GetEnvironmentVariable("UNITY_WWW_REDIRECT") ?? "").Split(';'))
			{
				string[] part = pair.Split('=');
				if(part.Length != 2 || part[0] != uri.Host) continue;
				UriBuilder to = new UriBuilder("http://" + part[1]);
				uri.Host = to.Host;
				uri.Port = to.Port;
			}
			return uri.Uri.ToString();
		}

		public bool isDone { get { return request.IsCompleted; } }
		public byte[] bytes { get { return request.Result; } }
		public string error { get { request.Wait(); return failure; } }
		public string text { get { return bytes == null ? string.Empty : System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(bytes); } }
	}
}
