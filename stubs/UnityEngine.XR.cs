// Stand-in for the parts of UnityEngine.XR that the scripts call. InputDevice stands in for a
// controller device: the engine's part sets its values with SetFeatureValue.
using System.Collections.Generic;

namespace UnityEngine.XR
{
	public struct InputFeatureUsage<T>
	{
		public InputFeatureUsage(string name)
		{
			this.name = name;
		}

		public string name;
	}

	public static class CommonUsages
	{
		public static readonly InputFeatureUsage<Vector2> primary2DAxis = new InputFeatureUsage<Vector2>("Primary2DAxis");
		public static readonly InputFeatureUsage<Vector2> secondary2DAxis = new InputFeatureUsage<Vector2>("Secondary2DAxis");
		public static readonly InputFeatureUsage<bool> triggerButton = new InputFeatureUsage<bool>("TriggerButton");
		public static readonly InputFeatureUsage<Vector3> deviceVelocity = new InputFeatureUsage<Vector3>("DeviceVelocity");
	}

	public class InputDevice
	{
		readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public void SetFeatureValue<T>(InputFeatureUsage<T> usage, T value)
		{
			m_Values[usage.name] = value;
		}

		public bool TryGetFeatureValue<T>(InputFeatureUsage<T> usage, out T value)
		{
			var found = m_Values.TryGetValue(usage.name, out var stored);
			value = found ? (T)stored : default;
			return found;
		}
	}
}
