// Stand-in for the parts of the XR Interaction Toolkit that the scripts call: controllers holding
// one device, and a move provider base that moves the CharacterController on its game object.
namespace UnityEngine.XR.Interaction.Toolkit.Utilities
{
}

namespace UnityEngine.XR.Interaction.Toolkit
{
	public class XRBaseController : MonoBehaviour
	{
	}

	public class XRController : XRBaseController
	{
		public InputDevice inputDevice = new InputDevice();

		public bool enableInputActions = true;
	}

	public abstract class ContinuousMoveProviderBase : MonoBehaviour
	{
		// In metres per second.
		public float moveSpeed = 1f;

		protected abstract Vector2 ReadInput();

		void Update()
		{
			var input = ReadInput();
			GetComponent<CharacterController>().Move(new Vector3(input.x, 0, input.y) * moveSpeed * Time.deltaTime);
		}
	}
}
