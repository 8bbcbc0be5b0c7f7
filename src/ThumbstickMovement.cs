using UnityEngine;
using UnityEngine.XR;
using UnityEngine.XR.Interaction.Toolkit;

public class ThumbstickMovement : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (controller.inputDevice.TryGetFeatureValue(CommonUsages.primary2DAxis, out Vector2 inputAxis))
		{
			float forwardAxis = inputAxis.y;
			Vector3 direction = mainCamera.transform.forward;
			// Only the stick's y axis moves the player, along the camera's full forward, including
			// any up or down tilt.
			transform.position += direction * forwardAxis * speed * Time.deltaTime;
			Debug.Log(inputAxis.ToString());
		}
	}

	public XRController controller;

	public GameObject mainCamera;

	public float speed = 1.0f;
}
