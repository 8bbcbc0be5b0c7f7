using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.XR;
using UnityEngine.XR.Interaction.Toolkit;
using Xunit;

// Time.deltaTime and the console are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayWalkingSoundsTests
{
	// Runs the frames, moving the player by motion before each, and gives the step lines of each frame.
	static List<string[]> StepsPerFrame(float deltaTime, Vector3 motion, int frames)
	{
		var player = new GameObject("Player");
		var characterController = player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		var walkingSounds = player.AddComponent<PlayWalkingSounds>();
		walkingSounds.characterController = characterController;
		walkingSounds.audioClips = new[] { new AudioClip { name = "Step" } };
		Time.deltaTime = deltaTime;
		player.SendMessage("Start");
		var steps = new List<string[]>();
		for (var frame = 0; frame < frames; frame++)
		{
			// A fresh writer for each frame keeps each entry to that frame's lines; the console
			// stays redirected after the method returns.
			var output = new StringWriter();
			Console.SetOut(output);
			// Move runs before Update and sets velocity to motion / deltaTime, e.g. 0.125 / 0.25 =
			// 0.5 m/s.
			characterController.Move(motion);
			player.SendMessage("Update");
			steps.Add(output.ToString().Split('\n').Where(line => line.StartsWith("Playing")).ToArray());
		}
		return steps;
	}

	[Fact]
	public void StepPlaysAtTheSpeedOncePerInterval()
	{
		// 0.5 m/s; the timer passes 0.7 at 0.75, on the fourth frame.
		var steps = StepsPerFrame(0.25f, new Vector3(0, 0, 0.125f), 8);
		Assert.Equal(new[] { 0, 0, 0, 1, 0, 0, 0, 1 }, steps.Select(frame => frame.Length));
		Assert.Equal("Playing Step at volume 0.50", steps[3][0].Trim());
	}

	[Fact]
	public void NoStepAtTheThresholdSpeed()
	{
		// 0.05 / 0.5 gives 0.1 m/s, the speed this test treats as the threshold, so none of the
		// four frames may log a step.
		Assert.All(StepsPerFrame(0.5f, new Vector3(0, 0, 0.05f), 4), Assert.Empty);
	}
}

public class ThumbstickMovementTests
{
	static Vector3 PositionAfterTwoFrames(InputFeatureUsage<Vector2> usage)
	{
		var hand = new GameObject("Hand").AddComponent<XRController>();
		hand.inputDevice.SetFeatureValue(usage, new Vector2(0.3f, 0.5f));
		var camera = new GameObject("Camera");
		// A unit vector, since 0.6² + 0.8² = 1, so the expected position is this forward scaled by
		// the distance moved.
		camera.transform.forward = new Vector3(0, 0.6f, 0.8f);
		var movement = new GameObject("Player").AddComponent<ThumbstickMovement>();
		movement.controller = hand;
		movement.mainCamera = camera;
		movement.speed = 2;
		// Stick y 0.5 × speed 2 × 0.5 s × two frames = 1 unit along forward, which gives (0, 0.6,
		// 0.8); the stick's x of 0.3 must add nothing to x.
		Time.deltaTime = 0.5f;
		movement.gameObject.SendMessage("Update");
		movement.gameObject.SendMessage("Update");
		return movement.transform.position;
	}

	[Fact]
	public void StickYMovesAlongTheTiltedCameraForwardBySpeedPerSecond()
	{
		var position = PositionAfterTwoFrames(CommonUsages.primary2DAxis);
		// y and z are rounded because float products leave small errors.
		Assert.Equal((0, 0.6, 0.8), (position.x, Math.Round(position.y, 4), Math.Round(position.z, 4)));
	}

	[Fact]
	public void NoPrimaryAxisValueLeavesThePlayerWhereItIs()
	{
		// Only the secondary axis holds a value, so nothing is stored under primary2DAxis.
		var position = PositionAfterTwoFrames(CommonUsages.secondary2DAxis);
		Assert.Equal(0, position.magnitude);
	}
}

public class ArmSwingMoveProviderTests
{
	static XRController Hand(float forwardVelocity, bool trigger = true)
	{
		var hand = new GameObject("Hand").AddComponent<XRController>();
		hand.inputDevice.SetFeatureValue(CommonUsages.triggerButton, trigger);
		hand.inputDevice.SetFeatureValue(CommonUsages.deviceVelocity, new Vector3(0, 0, forwardVelocity));
		return hand;
	}

	// One frame of one second, so the move is what ReadInput gave.
	static double ForwardMove(params XRBaseController[] controllers)
	{
		var player = new GameObject("Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<ArmSwingMoveProvider>().controllers = controllers.ToList();
		Time.deltaTime = 1;
		player.SendMessage("Update");
		return Math.Round(player.transform.position.z, 4);
	}

	[Fact]
	public void HandSwungBackMovesThePlayerForward()
	{
		// Linear between the deadzones: (0.525 - 0.125) / 0.8.
		Assert.Equal(0.5, ForwardMove(Hand(-0.525f)));
	}

	/// <summary>
	/// -0.1 lies inside the lower deadzone of 0.125 and gives 0; -3 lies past the upper end and is
	/// clamped to 1.
	/// </summary>
	[Theory]
	[InlineData(-0.1f, 0)]
	[InlineData(-3f, 1)]
	public void DeadzonesClampTheSwing(float forwardVelocity, double expected)
	{
		Assert.Equal(expected, ForwardMove(Hand(forwardVelocity)));
	}

	[Fact]
	public void HandsThatCannotMoveAddNothing()
	{
		// Covers a trigger not pressed, input actions turned off, a controller that is not an
		// XRController, and an empty list.
		var disabled = Hand(-3);
		disabled.enableInputActions = false;
		Assert.Equal(0, ForwardMove(Hand(-3, false)));
		Assert.Equal(0, ForwardMove(disabled));
		Assert.Equal(0, ForwardMove(new GameObject("Hand").AddComponent<XRBaseController>()));
		Assert.Equal(0, ForwardMove());
	}

	[Fact]
	public void TwoHandsAddUp()
	{
		// The clamped hand gives 1 and the other gives 0.5.
		Assert.Equal(1.5, ForwardMove(Hand(-3), Hand(-0.525f)));
	}
}
