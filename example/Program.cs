using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: one small scene built as a level designer would, with each script of src/ on an
/// object, then played by a player who walks, enters a trigger zone and presses E.
/// </summary>
static class Program
{
	/// <summary>
	/// The scene's answer to ExecuteTrigger and Obj2, which no script of src/ receives.
	/// </summary>
	class ObjectiveManager : MonoBehaviour
	{
		void ExecuteTrigger() { print("objective manager: ExecuteTrigger"); }
		void Obj2() { print("objective manager: Obj2, the next objective"); }
	}

	static GameObject Make(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	static void Play(float seconds)
	{
		// Frames of 0.02 s match Time.fixedDeltaTime, so each frame runs exactly one FixedUpdate.
		// The 0.001 margin absorbs float drift in t. Play(0.1f) runs the frames at t = 0, 0.02,
		// 0.04, 0.06 and 0.08, then stops once t has summed to about 0.1. Without the margin, a
		// sum landing just under 0.1 would add a sixth frame.
		for (float t = 0; t < seconds - 0.001f; t += 0.02f) Engine.RunFrame(0.02f);
	}

	static ActionOutput Output(ActionOutput.ActionType action, GameObject target)
	{
		// Only the action and its target are set here; Main fills in whatever other fields each
		// action needs afterwards.
		return new ActionOutput { action = action, targetObject = target };
	}

	static void Main()
	{
		GameObject player = Make("Player");
		player.tag = "Player";
		Collider playerCollider = player.AddComponent<Collider>();
		player.AddComponent<FirstPersonDrifter>();
		player.AddComponent<MouseLook2>();
		player.AddComponent<FootstepManager>();
		player.AddComponent<Animation>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Footsteps>();
		player.AddComponent<PlaySFX>();
		GameObject camera = Make("Main Camera");
		// The player stands at the origin when the camera is parented, and the parent setter keeps
		// the world pose, so the camera's local pose equals its world pose.
		camera.transform.parent = player.transform;
		Camera mainCamera = camera.AddComponent<Camera>();
		camera.AddComponent<Collider>();
		camera.AddComponent<MouseLook2>();
		camera.AddComponent<HeadBob>();
		camera.AddComponent<MouseInverted>();
		GameObject manager = Make("Objective Manager");
		manager.AddComponent<ObjectiveManager>();

		// The level opens: the loading screen gives way to the objective, the player stands at its
		// start point, a popup shows, the music fades in and a hint turns on later.
		GameObject loading = Make("Loading Screen"), objectiveText = Make("Objective Text", false);
		objectiveText.AddComponent<TextMesh>().text = "Find the bathroom";
		ActivateObjectDeActivateOtherObject intro = Make("Intro").AddComponent<ActivateObjectDeActivateOtherObject>();
		intro.activateObject = objectiveText;
		intro.deactivateObject = loading;
		GameObject start = Make("Start Point");
		start.transform.position = new Vector3(2, 0, 5);
		start.transform.eulerAngles = new Vector3(0, 90, 0);
		ReturnControlToPlayer returnControl = start.AddComponent<ReturnControlToPlayer>();
		returnControl.playerController = player;
		returnControl.playerCamera = camera;
		returnControl.parentObject = Make("Player Rig");
		returnControl.rotateObject = camera;
		GameObject popup = Make("Popup");
		popup.AddComponent<Renderer>();
		popup.AddComponent<Animator>();
		popup.AddComponent<Popup>();
		SendMessage showPopup = Make("Popup Sender").AddComponent<SendMessage>();
		showPopup.sendToObject1 = popup;
		showPopup.funcToExecute1 = "MakeVisible";
		GameObject music = Make("Music");
		// The volume starts at zero and is printed after each walking step, so its rise after the
		// 0.1 s delay can be followed.
		music.AddComponent<AudioSource>().volume = 0;
		music.AddComponent<FadeInMusic>().delay = 0.1f;
		GameObject hint = Make("Hint", false);
		TurnOnObjectWithDelay hintTimer = Make("Hint Timer").AddComponent<TurnOnObjectWithDelay>();
		hintTimer.objectToTurnOn = hint;
		hintTimer.delay = 0.3f;
		GameObject sparks = Make("Sparks", false);
		GameObject sparkSwitch = Make("Spark Switch");
		sparkSwitch.AddComponent<ParticleToggle>().pEmitter = sparks;
		Make("Audio Unpauser").AddComponent<ObjectiveScreenSettingsOff>();

		// The objective screen locks the player's controls until SendObjSettingsOff unlocks them.
		GameObject objectiveScreen = Make("Objective Screen");
		ObjectiveScreenSettingsOn lockControls = objectiveScreen.AddComponent<ObjectiveScreenSettingsOn>();
		lockControls.player = player;
		lockControls.mainCamera = camera;
		// The two screen senders are made inactive so that each one's Start runs only at the point
		// in the story that switches it on.
		GameObject closeScreen = Make("Close Objective Screen", false);
		closeScreen.AddComponent<SendObjSettingsOff>().objectiveObject = objectiveScreen;
		GameObject openScreen = Make("Open Objective Screen", false);
		openScreen.AddComponent<SendObjSettingsOn>().objectiveObject = objectiveScreen;

		// The bathroom: a window the player looks through, a zone at its door, the toilet's cameras.
		FrustumDetector window = Make("Window").AddComponent<FrustumDetector>();
		window.playerFrustum = camera;
		window.parentTrigger = manager;
		GameObject animationCameraObject = Make("Animation Camera", false);
		Camera animationCamera = animationCameraObject.AddComponent<Camera>();
		animationCameraObject.transform.position = new Vector3(4, 1, 9);
		IntermediateCamera blend = Make("Intermediate Camera", false).AddComponent<IntermediateCamera>();
		blend.playerCamera = camera;
		blend.animationCamera = animationCameraObject;
		GameObject toiletCamera = Make("Toilet Camera");
		toiletCamera.AddComponent<Animator>();
		ToiletManager toilet = Make("Toilet").AddComponent<ToiletManager>();
		toilet.mainCamera = mainCamera;
		toilet.intermediateCamera = Make("Toilet Blend Camera").AddComponent<Camera>();
		toilet.animationCamera = animationCamera;
		toilet.toiletCamera = toiletCamera;
		toilet.playerController = player;
		toilet.objectiveManager = manager;
		toilet.intermediateTotalTime = 0.1f;
		GameObject standUp = Make("Stand Up", false);
		TransferControlToPlayer transfer = standUp.AddComponent<TransferControlToPlayer>();
		transfer.targetObject = toilet.gameObject;
		transfer.objectiveObject = objectiveScreen;
		WakeUpAnimationManager wakeUp = Make("Wake Up").AddComponent<WakeUpAnimationManager>();
		wakeUp.mainCamera = mainCamera;
		wakeUp.animationCamera = animationCamera;
		ReturnToPlayerWithLerp cutscene = Make("Cutscene Camera", false).AddComponent<ReturnToPlayerWithLerp>();
		cutscene.playerController = player;
		cutscene.playerCamera = camera;
		cutscene.cameraStartPos = animationCameraObject;
		GameObject ending = Make("Ending", false);
		ending.AddComponent<TeleportToEndingScene>();

		GameObject seat = Make("Seat");
		seat.transform.position = new Vector3(4, 0, 9);
		AudioClip doorCreak = new AudioClip { name = "door creak" };
		GameObject zone = Make("Bathroom Door");
		zone.AddComponent<AudioSource>();
		SuperTrigger trigger = zone.AddComponent<SuperTrigger>();
		ActionOutput sit = Output(ActionOutput.ActionType.ANIMATE_CAMERA, player);
		sit.animationStartTarget = seat;
		sit.animationWarmupTime = 0.2f;
		sit.animation = new AnimationClip { name = "sit down", length = 0.3f };
		ActionOutput text = Output(ActionOutput.ActionType.SET_TEXT, objectiveText);
		text.textTarget = "Press E to leave";
		ActionOutput creak = Output(ActionOutput.ActionType.PLAY_SOUND, zone);
		creak.audioClip = doorCreak;
		// Both groups hang on the one zone. The first answers the OnTriggerEnter that Main sends
		// and runs creak, text and sit in list order. The second lists STAY_TRIGGER and a press of
		// E as its inputs and enables the ending object.
		trigger.triggerGroups = new List<TriggerGroup> {
			new TriggerGroup { GroupName = "Enter the bathroom",
				actionInputs = new List<ActionInput> { new ActionInput { action = ActionInput.ActionType.ENTER_TRIGGER } },
				actionOutputs = new List<ActionOutput> { creak, text, sit } },
			new TriggerGroup { GroupName = "Leave",
				actionInputs = new List<ActionInput> {
					new ActionInput { action = ActionInput.ActionType.STAY_TRIGGER },
					new ActionInput { action = ActionInput.ActionType.PRESS_KEY, keyToPress = KeyCode.E } },
				actionOutputs = new List<ActionOutput> { Output(ActionOutput.ActionType.ENABLE_OBJECT, ending) } } };

		print("-- the level opens");
		// Paused before the first frame so that the print below shows whether the audio unpauser
		// cleared the flag.
		AudioListener.pause = true;
		Play(0.02f);
		print("objective text on: " + objectiveText.activeSelf + ", loading screen on: " + loading.activeSelf + ", audio paused: " + AudioListener.pause);
		print("player at " + player.transform.position + ", popup alpha " + popup.GetComponent<Renderer>().material.color.a);
		print("controls locked by the objective screen: " + !player.GetComponent<FirstPersonDrifter>().enabled);
		// Start calls come at the head of each frame, so the closer, switched on between frames,
		// starts in the first of the two frames that Play(0.04f) runs.
		closeScreen.SetActive(true);
		Play(0.04f);
		print("objective screen closed, controls on: " + player.GetComponent<FirstPersonDrifter>().enabled);
		objectiveScreen.SetActive(false);
		closeScreen.SetActive(false);

		print("-- the player walks");
		Input.SetAxis("Vertical", 1);
		// Each step runs five frames while Vertical stays held at 1. PlayFootstep then reaches
		// every MonoBehaviour on the player that has such a method, and it logs an error if none
		// has.
		for (int step = 0; step < 4; step++)
		{
			Play(0.1f);
			player.SendMessage("PlayFootstep");
			print("camera height " + camera.transform.localPosition.y + ", music volume " + music.audio.volume);
		}
		Input.SetAxis("Vertical", 0);
		// player.audio is the first AudioSource on the player; the stub's isPlaying turns true on
		// Play and nothing shown sets it back.
		print("footstep playing: " + player.audio.isPlaying + ", hint on: " + hint.activeSelf);
		sparkSwitch.SendMessage("ParticleActivate");
		print("sparks on: " + sparks.activeSelf);

		print("-- the player looks through the window and walks into the bathroom");
		// With no physics, entering is sent by hand: the camera's collider goes into the window,
		// followed by the check that would come after it.
		window.gameObject.SendMessage("OnTriggerEnter", camera.collider);
		window.gameObject.SendMessage("CheckPlayerFrustum");
		zone.SendMessage("OnTriggerEnter", playerCollider);
		print("objective text: " + objectiveText.GetComponent<TextMesh>().text + ", sound: " + zone.audio.lastOneShot.name);
		print("mouse look on: " + player.GetComponent<MouseLook2>().enabled);
		// Each Play here runs 15 frames. The stub's IsPlaying is true only for the clip last
		// played, and only while Time.time is before that clip's start plus its length.
		Play(0.3f);
		print("player at " + player.transform.position + ", playing " + player.animation.IsPlaying("tempAnimation"));
		Play(0.3f);
		print("after the animation, mouse look on: " + player.GetComponent<MouseLook2>().enabled);

		print("-- the player sits down");
		// Sent straight to the toilet's scripts; the objective screen and its opener are switched
		// on for the 10 frames that follow.
		toilet.gameObject.SendMessage("StartToiletIntermediate");
		objectiveScreen.SetActive(true);
		openScreen.SetActive(true);
		Play(0.2f);
		print("animation camera on: " + animationCamera.enabled + ", trigger " + toiletCamera.GetComponent<Animator>().lastTrigger
			+ ", controls on: " + player.GetComponent<FirstPersonDrifter>().enabled);
		// Two frames let the stand-up script start and act before it and the opener are switched
		// off again.
		standUp.SetActive(true);
		openScreen.SetActive(false);
		Play(0.04f);
		standUp.SetActive(false);
		print("main camera on: " + mainCamera.enabled + ", controls on: " + player.GetComponent<FirstPersonDrifter>().enabled);

		print("-- a cutscene, then back to the player");
		blend.gameObject.SetActive(true);
		Play(0.6f);
		print("intermediate camera on: " + blend.gameObject.activeSelf + ", animation camera object on: " + animationCameraObject.activeSelf);
		wakeUp.gameObject.SendMessage("TransferControlToPlayer");
		cutscene.gameObject.SetActive(true);
		Play(0.6f);
		print("cutscene camera on: " + cutscene.gameObject.activeSelf + ", player on: " + player.activeSelf);

		print("-- the player presses E in the bathroom");
		// The key counts as down for one frame only, because each frame ends by clearing it. An
		// object switched on during a frame starts only at the head of the next one, hence the
		// second frame.
		Input.PressKey(KeyCode.E);
		Play(0.04f);
		print("level: " + Application.loadedLevelName);
	}

	static void print(object message)
	{
		// Program is static and not a MonoBehaviour, so this wrapper lets Main call print the way
		// the scripts do. It ends in Console.WriteLine through Debug.Log.
		MonoBehaviour.print(message);
	}
}
