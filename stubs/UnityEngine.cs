// Stand-in for the parts of the Unity engine (UnityEngine) that the scripts call, and for the engine's
// part in running them: game objects, components and SendMessage. Not the engine: no rendering,
// physics or sound; playing a clip is a line on standard output.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : System.Attribute
	{
	}

	public class TooltipAttribute : System.Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public class GameObject
	{
		readonly List<Component> m_Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public string name;

		public Transform transform = new Transform();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			m_Components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}

		// Calls the method on each component, private ones too, as the engine does.
		public void SendMessage(string methodName)
		{
			foreach (var component in m_Components)
			{
				for (var type = component.GetType(); type != null; type = type.BaseType)
				{
					var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
					if (method != null)
					{
						method.Invoke(component, null);
						break;
					}
				}
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	// Has no rotation: forward is set as it is.
	public class Transform
	{
		public Vector3 position;

		public Vector3 forward = new Vector3(0, 0, 1);
	}

	public class CharacterController : Component
	{
		public Vector3 velocity { get; private set; }

		public void Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = motion * (1 / Time.deltaTime);
		}
	}

	// A blank placeholder: a clip with a name and no sound.
	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log("Playing " + clip.name + " at volume " + volumeScale.ToString("F2", CultureInfo.InvariantCulture));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		// max is exclusive.
		public static int Range(int min, int max)
		{
			return s_Random.Next(min, max);
		}
	}

	public static class Time
	{
		// Set by the engine's part each frame.
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static bool Approximately(float a, float b)
		{
			return System.Math.Abs(a - b) < 1e-6f;
		}

		public static float Abs(float value)
		{
			return System.Math.Abs(value);
		}

		// Gives 1 for 0.
		public static float Sign(float value)
		{
			return value < 0 ? -1 : 1;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);

		public float magnitude => (float)System.Math.Sqrt(x * x + y * y);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}
