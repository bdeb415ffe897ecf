using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The scene's answer to the messages that no script of src/ receives.
/// </summary>
public class Receiver : MonoBehaviour
{
	/// <summary>
	/// Filled in arrival order, so tests can assert both which messages came and how many.
	/// </summary>
	public readonly List<string> messages = new List<string>();

	void ExecuteTrigger() { messages.Add("ExecuteTrigger"); }
	void Obj2() { messages.Add("Obj2"); }
}

public class ScriptTests : Scene
{
	Behaviour[] controls;

	/// <summary>
	/// The player's controls and an objective screen that locks them.
	/// </summary>
	ObjectiveScreenSettingsOn ObjectiveScreen()
	{
		GameObject player = new GameObject("player"), camera = new GameObject("camera");
		// These are the four behaviours the lock acts on: three on the player, and a MouseLook2 on
		// the camera.
		controls = new Behaviour[] { player.AddComponent<FirstPersonDrifter>(), player.AddComponent<FootstepManager>(),
			player.AddComponent<MouseLook2>(), camera.AddComponent<MouseLook2>() };
		ObjectiveScreenSettingsOn screen = Put<ObjectiveScreenSettingsOn>("objective screen");
		screen.player = player;
		screen.mainCamera = camera;
		return screen;
	}

	bool ControlsOn(bool on)
	{
		// True only if all four match, so a single control left in the wrong state fails the
		// check.
		return controls.All(c => c.enabled == on);
	}

	static Transform Pose(string objectName, float x, float yaw)
	{
		Transform t = new GameObject(objectName).transform;
		// The object is a root, so the world pose set here is also its local pose; with only x and
		// yaw set, the midpoint of x 0 and 2, yaw 0 and 90, is x 1, yaw 45.
		t.position = new Vector3(x, 0, 0);
		t.eulerAngles = new Vector3(0, yaw, 0);
		return t;
	}

	static void AssertPose(Transform expected, Transform actual)
	{
		AssertNear(expected.position, actual.position);
		AssertNear(expected.eulerAngles, actual.eulerAngles);
	}

	[Fact]
	public void FadeInMusicWaitsItsDelayThenRaisesTheVolumeEachFixedStepUpToTheMaximum()
	{
		GameObject music = new GameObject("music");
		music.AddComponent<AudioSource>().volume = 0.5f;
		FadeInMusic fade = music.AddComponent<FadeInMusic>();
		fade.delay = 0.05f;
		fade.incrementAmount = 0.3f;

		// Frames end at 0.02, 0.04, 0.06 and 0.08 s. The volume must still be 0.5 at 0.06 s and
		// 0.3 at 0.08 s, so the fade sets the volume from zero rather than adding to the 0.5 it
		// found.
		Frames(3);
		Assert.Equal(0.5f, music.audio.volume);
		Frames(1);
		Assert.Equal(0.3f, music.audio.volume, 4);
		Frames(1);
		Assert.Equal(0.6f, music.audio.volume, 4);
		// Three more frames still leave 0.9, so the rise stops there instead of going on by 0.3 a
		// step.
		Frames(3);
		Assert.Equal(0.9f, music.audio.volume, 4);
	}

	[Fact]
	public void FootstepsAndPlaySFXPlayTheirAudioSourceOnTheirMessage()
	{
		GameObject feet = new GameObject("feet"), radio = new GameObject("radio");
		feet.AddComponent<AudioSource>();
		feet.AddComponent<Footsteps>();
		radio.AddComponent<AudioSource>();
		radio.AddComponent<PlaySFX>();
		// One frame first, so Start has run and both sources are shown not to play before their
		// messages.
		Frames(1);
		Assert.False(feet.audio.isPlaying || radio.audio.isPlaying);

		feet.SendMessage("PlayFootstep");
		radio.SendMessage("PlayThisSFX");
		Assert.True(feet.audio.isPlaying && radio.audio.isPlaying);
	}

	[Fact]
	public void FrustumDetectorSendsExecuteTriggerOnlyWhileThePlayerFrustumIsInside()
	{
		GameObject frustum = new GameObject("frustum"), other = new GameObject("other");
		frustum.AddComponent<Collider>();
		other.AddComponent<Collider>();
		Receiver trigger = Put<Receiver>("trigger");
		FrustumDetector window = Put<FrustumDetector>("window");
		window.playerFrustum = frustum;
		window.parentTrigger = trigger.gameObject;

		// A collider other than the frustum's enters first and must send nothing.
		window.gameObject.SendMessage("OnTriggerEnter", other.collider);
		window.gameObject.SendMessage("CheckPlayerFrustum");
		Assert.Empty(trigger.messages);
		window.gameObject.SendMessage("OnTriggerEnter", frustum.collider);
		window.gameObject.SendMessage("CheckPlayerFrustum");
		Assert.Equal(new[] { "ExecuteTrigger" }, trigger.messages);
		// After the exit, the check must not send again, so the count stays at one.
		window.gameObject.SendMessage("OnTriggerExit", frustum.collider);
		window.gameObject.SendMessage("CheckPlayerFrustum");
		Assert.Single(trigger.messages);
	}

	[Fact]
	public void HeadBobMovesAroundTheMidpointWhileAnAxisIsHeldAndReturnsToIt()
	{
		HeadBob head = Put<HeadBob>("head");
		Input.SetAxis("Horizontal", 0.5f);
		Frames(1);
		Assert.Equal(0.6f, head.transform.localPosition.y);
		// From the asserts: with Horizontal at 0.5, the second frame gives 0.6 + sin(0.25) × 0.05
		// × 0.5 ≈ 0.606. Adding Vertical at −1 makes the third frame 0.6 + sin(0.5) × 0.05 ≈
		// 0.624, a full amplitude with the phase 0.25 further on.
		Frames(1);
		Assert.Equal(0.6f + Mathf.Sin(0.25f) * 0.05f * 0.5f, head.transform.localPosition.y, 5);
		Input.SetAxis("Vertical", -1);
		Frames(1);
		Assert.Equal(0.6f + Mathf.Sin(0.5f) * 0.05f, head.transform.localPosition.y, 5);
		Input.ResetInputAxes();
		// With every axis cleared, one frame brings the head back to exactly 0.6.
		Frames(1);
		Assert.Equal(0.6f, head.transform.localPosition.y);
	}

	[Fact]
	public void IntermediateCameraBlendsFromThePlayerCameraThenHandsOverToTheAnimationCamera()
	{
		Transform player = Pose("player camera", 0, 0), animation = Pose("animation camera", 2, 90), halfway = Pose("halfway", 1, 45);
		// Inactive, so the hand-over shows as the animation camera's object switching on.
		animation.gameObject.SetActive(false);
		IntermediateCamera blend = Put<IntermediateCamera>("intermediate camera");
		blend.playerCamera = player.gameObject;
		blend.animationCamera = animation.gameObject;
		blend.lerpLength = 0.1f;

		// With 0.025 s frames and a 0.1 s blend, one frame leaves the player camera's pose and
		// three give the midpoint. By six frames the animation camera is on and the blend object
		// is off.
		Frames(1, 0.025f);
		AssertPose(player, blend.transform);
		Frames(2, 0.025f);
		AssertPose(halfway, blend.transform);
		Assert.False(animation.gameObject.activeSelf);
		Frames(3, 0.025f);
		Assert.True(animation.gameObject.activeSelf);
		Assert.False(blend.gameObject.activeSelf);
	}

	[Fact]
	public void ObjectiveScreenLocksControlsUntilObjSettingsOffAndObjSettingsOnLocksThemAgain()
	{
		ObjectiveScreenSettingsOn screen = ObjectiveScreen();
		Frames(1);
		Assert.True(ControlsOn(false));

		GameObject close = new GameObject("close");
		close.AddComponent<SendObjSettingsOff>().objectiveObject = screen.gameObject;
		Frames(2);
		Assert.True(ControlsOn(true));

		// Switched off first, so that in the next two frames only the opener acts on the lock.
		close.SetActive(false);
		new GameObject("open").AddComponent<SendObjSettingsOn>().objectiveObject = screen.gameObject;
		Frames(2);
		Assert.True(ControlsOn(false));
	}

	[Fact]
	public void ObjectiveScreenSettingsOffUnpausesTheAudioListener()
	{
		Put<ObjectiveScreenSettingsOff>("unpauser");
		// Set after Put but before the frame, so it is the unpauser's first frame that clears it;
		// Engine.NewScene does not reset this static flag.
		AudioListener.pause = true;
		Frames(1);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ParticleToggleSwitchesItsEmitterOnAndOff()
	{
		GameObject sparks = new GameObject("sparks");
		sparks.SetActive(false);
		ParticleToggle toggle = Put<ParticleToggle>("toggle");
		toggle.pEmitter = sparks;

		// No frames are run here: each message toggles the emitter object at once.
		toggle.gameObject.SendMessage("ParticleActivate");
		Assert.True(sparks.activeSelf);
		toggle.gameObject.SendMessage("ParticleDeactivate");
		Assert.False(sparks.activeSelf);
	}

	[Fact]
	public void PopupShowsHidesAnimatesAndDeactivatesOnItsMessages()
	{
		GameObject popup = new GameObject("popup");
		Material material = popup.AddComponent<Renderer>().material;
		Animator animator = popup.AddComponent<Animator>();
		popup.AddComponent<Popup>();
		Frames(1);
		Assert.Equal(0, material.color.a);

		// Colour changes are checked one frame after their messages, while the trigger and the
		// deactivation are checked at once.
		popup.SendMessage("MakeVisible");
		Frames(1);
		Assert.Equal(Color.white, material.color);
		popup.SendMessage("MakeInvisible");
		Frames(1);
		Assert.Equal(Color.clear, material.color);
		popup.SendMessage("PlayAnimation");
		Assert.Equal("PlayAnimation", animator.lastTrigger);
		popup.SendMessage("MakeInactive");
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void ReturnControlToPlayerPutsThePlayerUnderTheRigAtThisPoseAndHandsOver()
	{
		// The point sits at x 2, yaw 90 and the rig at x 7, yaw 30. The player starts inactive,
		// with the view as its child.
		Transform point = Pose("return point", 2, 90), rig = Pose("rig", 7, 30), player = Pose("player", 0, 0), view = Pose("view", 0, 0);
		player.gameObject.SetActive(false);
		view.parent = player;
		ReturnControlToPlayer hand = point.gameObject.AddComponent<ReturnControlToPlayer>();
		hand.playerController = player.gameObject;
		hand.parentObject = rig.gameObject;
		hand.rotateObject = view.gameObject;

		// After one frame the player's world pose equals the point's while its parent is the rig.
		// The view is turned to yaw 180 relative to the player, and the point has switched itself
		// off as the player came on.
		Frames(1);
		AssertPose(point, player);
		Assert.Same(rig, player.parent);
		AssertNear(new Vector3(0, 180, 0), view.localEulerAngles);
		Assert.False(point.gameObject.activeSelf);
		Assert.True(player.gameObject.activeSelf);
	}

	[Fact]
	public void ReturnToPlayerWithLerpBlendsToThePlayerCameraThenResetsInputAndHandsOver()
	{
		Transform start = Pose("start", 0, 0), camera = Pose("player camera", 2, 90), halfway = Pose("halfway", 1, 45);
		GameObject player = new GameObject("player");
		player.SetActive(false);
		ReturnToPlayerWithLerp back = Put<ReturnToPlayerWithLerp>("cutscene camera");
		back.playerController = player;
		back.playerCamera = camera.gameObject;
		back.cameraStartPos = start.gameObject;
		back.lerpLength = 0.1f;
		// Held at 1 so that the input reset at hand-over shows as the axis reading 0.
		Input.SetAxis("Vertical", 1);

		// Three 0.025 s frames into a 0.1 s blend, the cutscene camera sits at the midpoint
		// between start and player camera, and the player stays off.
		Frames(3, 0.025f);
		AssertPose(halfway, back.transform);
		Assert.False(player.activeSelf);
		Frames(3, 0.025f);
		Assert.Equal(0, Input.GetAxis("Vertical"));
		Assert.False(back.gameObject.activeSelf);
		Assert.True(player.activeSelf);
	}

	[Fact]
	public void SendMessageSendsItsFunctionToItsObjectOnStart()
	{
		Popup popup = Put<Popup>("popup");
		popup.gameObject.AddComponent<Renderer>();
		SendMessage send = Put<SendMessage>("sender");
		send.sendToObject1 = popup.gameObject;
		send.funcToExecute1 = "MakeVisible";

		Frames(1);
		// visible is read straight off the Popup script, which the sender reached during its first
		// frame.
		Assert.True(popup.visible);
	}

	[Fact]
	public void TeleportToEndingSceneLoadsTheEndingSceneOnStart()
	{
		Put<TeleportToEndingScene>("teleport");
		Frames(1);
		Assert.Equal("ending_scene", Application.loadedLevelName);
	}

	[Fact]
	public void ToiletManagerBlendsToTheAnimationCameraSitsDownAndHandsBack()
	{
		Transform main = Pose("main camera", 0, 0), animation = Pose("animation camera", 2, 90), halfway = Pose("halfway", 1, 45);
		// Put accepts any Component with a public constructor, and the Animator stub records the
		// last trigger set.
		Animator sit = Put<Animator>("toilet camera");
		Receiver objectives = Put<Receiver>("objectives");
		ToiletManager toilet = Put<ToiletManager>("toilet");
		toilet.mainCamera = main.gameObject.AddComponent<Camera>();
		toilet.intermediateCamera = Put<Camera>("intermediate camera");
		toilet.animationCamera = animation.gameObject.AddComponent<Camera>();
		toilet.animationCamera.enabled = false;
		toilet.toiletCamera = sit.gameObject;
		toilet.objectiveManager = objectives.gameObject;
		toilet.intermediateTotalTime = 0.1f;
		// One frame first, so the toilet's Start has run before the message arrives.
		Frames(1);

		toilet.gameObject.SendMessage("StartToiletIntermediate");
		// The message acts before any frame: the main camera goes off and the intermediate camera
		// takes the main camera's pose.
		Assert.False(toilet.mainCamera.enabled);
		AssertPose(main, toilet.intermediateCamera.transform);
		Frames(3, 0.025f);
		AssertPose(halfway, toilet.intermediateCamera.transform);
		// Halfway through the blend, the sit trigger must not be set yet.
		Assert.Null(sit.lastTrigger);
		Frames(2, 0.025f);
		Assert.False(toilet.intermediateCamera.enabled);
		Assert.True(toilet.animationCamera.enabled);
		Assert.Equal("SitOnToilet", sit.lastTrigger);

		// Handing back swaps the cameras again and sends Obj2, exactly once, to the objective
		// manager.
		toilet.gameObject.SendMessage("TransferControlToPlayer");
		Assert.False(toilet.animationCamera.enabled);
		Assert.True(toilet.mainCamera.enabled);
		Assert.Equal(new[] { "Obj2" }, objectives.messages);
	}

	[Fact]
	public void TransferControlToPlayerSwapsWakeUpAnimationManagerCamerasAndUnlocksControls()
	{
		ObjectiveScreenSettingsOn screen = ObjectiveScreen();
		WakeUpAnimationManager wakeUp = Put<WakeUpAnimationManager>("wake up");
		wakeUp.mainCamera = Put<Camera>("main camera");
		// Starts disabled so that the swap shows as it turning on.
		wakeUp.mainCamera.enabled = false;
		wakeUp.animationCamera = Put<Camera>("animation camera");
		Frames(1);
		Assert.True(ControlsOn(false));

		TransferControlToPlayer transfer = Put<TransferControlToPlayer>("transfer");
		transfer.targetObject = wakeUp.gameObject;
		transfer.objectiveObject = screen.gameObject;
		// Two frames let the transfer start and act on both the wake-up cameras and the locked
		// controls.
		Frames(2);
		Assert.True(wakeUp.mainCamera.enabled);
		Assert.False(wakeUp.animationCamera.enabled);
		Assert.True(ControlsOn(true));
	}
}
