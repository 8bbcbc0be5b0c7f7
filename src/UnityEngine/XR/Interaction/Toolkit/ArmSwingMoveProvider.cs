using System;
using System.Collections.Generic;
using UnityEngine.XR.Interaction.Toolkit.Utilities;

namespace UnityEngine.XR.Interaction.Toolkit
{
	/// <summary>
	/// Continuous Move Provider that moves according to the velocity of the controllers while their trigger is held.
	/// </summary>
	/// <seealso cref="ContinuousMoveProviderBase"/>
	public class ArmSwingMoveProvider : ContinuousMoveProviderBase
	{
		[SerializeField]
		[Tooltip("The 2D Input Axis on the controller devices that will be used to trigger a move.")]
		InputAxes m_InputBinding = InputAxes.Primary2DAxis;
		/// <summary>
		/// The 2D input axis that will trigger movement.
		/// </summary>
		public InputAxes inputBinding
		{
			get { return m_InputBinding; }
			set { m_InputBinding = value; }
		}

		[SerializeField]
		[Tooltip("A list of controllers that allow move.  If an XRController is not enabled, or does not have input actions enabled, move will not work.")]
		List<XRBaseController> m_Controllers = new List<XRBaseController>();
		/// <summary>
		/// A list of controllers that allow move.
		/// Cannot move unless at least one controller is present.
		/// </summary>
		public List<XRBaseController> controllers
		{
			get { return m_Controllers; }
			set { m_Controllers = value; }
		}

		[SerializeField]
		[Tooltip("Value below which input values will be clamped. After clamping, values will be renormalized to [0, 1] between min and max.")]
		float m_DeadzoneMin = 0.125f;
		/// <summary>
		/// Value below which input values will be clamped. After clamping, values will be renormalized to [0, 1] between min and max.
		/// </summary>
		public float deadzoneMin
		{
			get { return m_DeadzoneMin; }
			set { m_DeadzoneMin = value; }
		}

		[SerializeField]
		[Tooltip("Value above which input values will be clamped. After clamping, values will be renormalized to [0, 1] between min and max.")]
		float m_DeadzoneMax = 0.925f;
		/// <summary>
		/// Value above which input values will be clamped. After clamping, values will be renormalized to [0, 1] between min and max.
		/// </summary>
		public float deadzoneMax
		{
			get { return m_DeadzoneMax; }
			set { m_DeadzoneMax = value; }
		}

		static readonly InputFeatureUsage<Vector2>[] k_Vec2UsageList =
		{
			CommonUsages.primary2DAxis,
			CommonUsages.secondary2DAxis,
		};

		/// <summary>
		/// An Enum that lets you specify the 2D axis you'd like to use for movement.
		/// </summary>
		public enum InputAxes
		{
			/// <summary>
			/// Used to query the value of the primary 2D axis control.
			/// </summary>
			Primary2DAxis,

			/// <summary>
			/// Used to query the value of the secondary 2D axis control.
			/// </summary>
			Secondary2DAxis,
		}

		/// <summary>
		/// See <see cref="ContinuousMoveProviderBase.ReadInput"/>.
		/// </summary>
		/// <returns>Returns the negated horizontal velocity of the controllers whose trigger is pressed.</returns>
		/// <remarks>
		/// In the event that more than one controller exist, input of all controllers will be additively combined.
		/// </remarks>
		/// <seealso cref="ContinuousMoveProviderBase.ReadInput"/>
		protected override Vector2 ReadInput()
		{
			if (m_Controllers.Count == 0)
				return Vector2.zero;

			var combinedValue = Vector2.zero;
			var inputUsage = CommonUsages.triggerButton;
			var velocityUsage = CommonUsages.deviceVelocity;

			for (var index = 0; index < m_Controllers.Count; index++)
			{
				// Only XRController entries can report velocity and trigger; other controller
				// types add nothing.
				var c = m_Controllers[index] as XRController;
				if (c != null && c.enableInputActions)
				{
					if(c.inputDevice.TryGetFeatureValue(velocityUsage, out Vector3 velocity))
					{
						bool isPressed;
						// If the trigger can't be read, isPressed stays false and that hand adds
						// nothing.
						c.inputDevice.TryGetFeatureValue(inputUsage, out isPressed);
						if (isPressed)
						{
							// Negated so swinging a hand backward moves the player forward;
							// vertical velocity is dropped. A hand moving back at z = -1.0 gives y
							// = 1.0.
							Vector2 inputValue = new Vector2(-1 * velocity.x, -1 * velocity.z);
							// Sums each pressed hand after deadzone, so two hands can give
							// magnitude up to 2.
							combinedValue += GetDeadzoneAdjustedValue(inputValue);

						}
					}
				}
			}

			return combinedValue;
		}

		/// <summary>
		/// Returns the processed value.
		/// </summary>
		/// <param name="value"></param>
		/// <remarks>
		/// Adjusts the processed value if the magnitude is below the specified max deadzone and above the deadzone min or below
		/// the negation of the max deadzone and above the negation of the deadzone min.
		/// </remarks>
		/// <returns>Returns processed value.</returns>
		protected Vector2 GetDeadzoneAdjustedValue(Vector2 value)
		{
			var magnitude = value.magnitude;
			var newMagnitude = GetDeadzoneAdjustedValue(magnitude);
			if (Mathf.Approximately(newMagnitude, 0.0f))
			{
				value = Vector2.zero;
			}
			else
			{
				// Scales the vector to the new length and keeps its direction. magnitude is at
				// least deadzoneMin here, so it is not zero unless deadzoneMin is zero.
				value *= newMagnitude / magnitude;
			}

			return value;
		}

		/// <summary>
		/// Returns the processed value using the provided input
		/// </summary>
		/// <param name="value"></param>
		/// <returns>Returns processed value.</returns>
		protected float GetDeadzoneAdjustedValue(float value)
		{
			float deadzoneMin = m_DeadzoneMin;
			float deadzoneMax = m_DeadzoneMax;

			var abs = Mathf.Abs(value);

			// Expects deadzoneMin < deadzoneMax; equal values divide by zero below.
			if (abs < deadzoneMin)
				return 0.0f;

			// Anything above max becomes full strength, 1 with the input's sign.
			if (abs > deadzoneMax)
				return Mathf.Sign(value);

			// Maps [min, max] linearly onto [0, 1]. With 0.125 and 0.925, 0.525 gives 0.4 / 0.8 =
			// 0.5.
			return Mathf.Sign(value) * ((abs - deadzoneMin) / (deadzoneMax - deadzoneMin));
		}
	}
}
