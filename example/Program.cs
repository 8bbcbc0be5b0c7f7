// Plays the engine's part: builds the player rig, sets the controllers' input from the command line
// (the left stick's y, the left and the right hand's forward velocity), calls Start once and runs two
// seconds of frames.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.XR;
using UnityEngine.XR.Interaction.Toolkit;

float Argument(int index)
{
	return index < args.Length ? float.Parse(args[index], CultureInfo.InvariantCulture) : 0;
}

XRController Hand(string name, float forwardVelocity)
{
	var hand = new GameObject(name).AddComponent<XRController>();
	hand.inputDevice.SetFeatureValue(CommonUsages.triggerButton, true);
	hand.inputDevice.SetFeatureValue(CommonUsages.deviceVelocity, new Vector3(0, 0, forwardVelocity));
	return hand;
}

var leftHand = Hand("Left Hand", Argument(1));
var rightHand = Hand("Right Hand", Argument(2));
leftHand.inputDevice.SetFeatureValue(CommonUsages.primary2DAxis, new Vector2(0, Argument(0)));

var player = new GameObject("Player");
var characterController = player.AddComponent<CharacterController>();
player.AddComponent<AudioSource>();
var walkingSounds = player.AddComponent<PlayWalkingSounds>();
walkingSounds.characterController = characterController;
walkingSounds.audioClips = new[] { new AudioClip { name = "Step1" }, new AudioClip { name = "Step2" } };
var thumbstickMovement = player.AddComponent<ThumbstickMovement>();
thumbstickMovement.controller = leftHand;
thumbstickMovement.mainCamera = new GameObject("Main Camera");
player.AddComponent<ArmSwingMoveProvider>().controllers = new List<XRBaseController> { leftHand, rightHand };

player.SendMessage("Start");
Time.deltaTime = 0.1f;
for (var frame = 0; frame < 20; frame++)
{
	player.SendMessage("Update");
}
Debug.Log(player.transform.position);
