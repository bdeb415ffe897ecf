/*
 * Drives a SuperTrigger zone through simulated trigger messages, key presses and frames, then
 * checks what its trigger groups did to other objects. The constructor builds one zone and a
 * tagged player, and Group appends a group of inputs and outputs to the zone's list. Update-driven
 * groups are checked one frame at a time. Enter and exit groups are checked right after each
 * message. Each output kind, the SINGLE_EXECUTION stop and the timed ANIMATE_CAMERA sequence each
 * get their own test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SuperTriggerTests : Scene
{
	readonly GameObject zone, player;
	readonly SuperTrigger trigger;

	public SuperTriggerTests()
	{
		trigger = Put<SuperTrigger>("zone");
		zone = trigger.gameObject;
		player = new GameObject("player");
		// Each test adds its own groups to this empty list through Group, and xUnit builds a fresh
		// instance per test, so groups never carry over between tests.
		trigger.triggerGroups = new List<TriggerGroup>();
		// The tag is what sets the player apart from other colliders; the untagged npc in the
		// first test never counts as being inside the zone.
		player.tag = "Player";
		player.AddComponent<Collider>();
	}

	void Group(ActionInput[] inputs, params ActionOutput[] outputs)
	{
		trigger.triggerGroups.Add(new TriggerGroup { actionInputs = new List<ActionInput>(inputs), actionOutputs = new List<ActionOutput>(outputs) });
	}

	static ActionInput In(ActionInput.ActionType action)
	{
		return new ActionInput { action = action, keyToPress = KeyCode.E };
	}

	static ActionOutput Out(ActionOutput.ActionType action, GameObject target)
	{
		return new ActionOutput { action = action, targetObject = target };
	}

	static readonly ActionInput[] OnEnter = { In(ActionInput.ActionType.ENTER_TRIGGER) };

	[Fact]
	public void UpdateFiresAGroupOnlyInTheFrameWhenAllItsInputsHold()
	{
		GameObject lamp = new GameObject("lamp"), other = new GameObject("other");
		GameObject room = new GameObject("room"), lever = new GameObject("lever");
		lever.transform.parent = room.transform;
		ActionInput leverOn = In(ActionInput.ActionType.OBJECT_ACTIVE);
		leverOn.objectCheck = lever;
		Group(new[] { In(ActionInput.ActionType.STAY_TRIGGER), In(ActionInput.ActionType.PRESS_KEY), leverOn },
			Out(ActionOutput.ActionType.DISABLE_OBJECT, lamp));
		// This group's OBJECT_ACTIVE input has no objectCheck, and the final assertion expects it
		// never to fire.
		Group(new[] { In(ActionInput.ActionType.OBJECT_ACTIVE) }, Out(ActionOutput.ActionType.DISABLE_OBJECT, other));
		GameObject npc = new GameObject("npc");
		Collider npcCollider = npc.AddComponent<Collider>();
		// Turns the lamp back on, optionally presses E, runs one frame and reports whether the
		// first group disabled the lamp, so each call tests a single frame on its own.
		System.Func<bool, bool> fires = press =>
		{
			lamp.SetActive(true);
			if (press) Input.PressKey(KeyCode.E);
			Frames(1);
			return !lamp.activeSelf;
		};

		// Only the npc is inside, so the stay condition is not met even with the key pressed.
		zone.SendMessage("OnTriggerEnter", npcCollider);
		Assert.False(fires(true));
		zone.SendMessage("OnTriggerEnter", player.collider);
		Assert.True(fires(true));
		Assert.False(fires(false));
		// The lever stays active itself, but a deactivated parent still makes its input fail.
		room.SetActive(false);
		Assert.False(fires(true));
		room.SetActive(true);
		// The npc leaving must not clear the player's presence, so the group fires again.
		zone.SendMessage("OnTriggerExit", npcCollider);
		Assert.True(fires(true));
		zone.SendMessage("OnTriggerExit", player.collider);
		Assert.False(fires(true));
		Assert.True(other.activeSelf);
	}

	[Fact]
	public void EnterAndExitGroupsRunWhenThePlayerEntersOrLeavesAndNeverFromUpdate()
	{
		TextMesh sign = Put<TextMesh>("sign");
		ActionOutput enterText = Out(ActionOutput.ActionType.SET_TEXT, sign.gameObject), exitText = Out(ActionOutput.ActionType.SET_TEXT, sign.gameObject);
		enterText.textTarget = "in";
		exitText.textTarget = "out";
		Group(OnEnter, enterText);
		Group(new[] { In(ActionInput.ActionType.EXIT_TRIGGER) }, exitText);

		// Enter and exit outputs run during the trigger message itself, so frames before or
		// between messages leave the text untouched.
		Frames(1);
		Assert.Null(sign.text);
		zone.SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal("in", sign.text);
		sign.text = null;
		Frames(2);
		Assert.Null(sign.text);
		zone.SendMessage("OnTriggerExit", player.collider);
		Assert.Equal("out", sign.text);
	}

	[Fact]
	public void OutputsSwitchObjectsSetTextAndPlaySoundAndAnimation()
	{
		GameObject on = new GameObject("on"), off = new GameObject("off");
		on.SetActive(false);
		TextMesh sign = Put<TextMesh>("sign");
		AudioSource speaker = Put<AudioSource>("speaker");
		Animation door = Put<Animation>("door");
		ActionOutput text = Out(ActionOutput.ActionType.SET_TEXT, sign.gameObject);
		text.textTarget = "Welcome";
		ActionOutput sound = Out(ActionOutput.ActionType.PLAY_SOUND, speaker.gameObject);
		sound.audioClip = new AudioClip();
		ActionOutput open = Out(ActionOutput.ActionType.PLAY_ANIMATION, door.gameObject);
		open.animation = new AnimationClip { length = 1 };
		Group(OnEnter, Out(ActionOutput.ActionType.ENABLE_OBJECT, on), Out(ActionOutput.ActionType.DISABLE_OBJECT, off), text, sound, open);

		zone.SendMessage("OnTriggerEnter", player.collider);
		Assert.True(on.activeSelf);
		Assert.False(off.activeSelf);
		Assert.Equal("Welcome", sign.text);
		Assert.Same(sound.audioClip, speaker.lastOneShot);
		// The clip is attached and played under the fixed name "tempAnimation".
		Assert.Same(open.animation, door.GetClip("tempAnimation"));
		Assert.True(door.IsPlaying("tempAnimation"));
	}

	[Fact]
	public void SingleExecutionRunsItsOwnOutputsAndSkipsTheLaterGroupsThatFrame()
	{
		GameObject first = new GameObject("first"), second = new GameObject("second");
		// A group with no inputs holds every frame, and its SINGLE_EXECUTION output keeps the
		// second group from running in that frame.
		Group(new ActionInput[0], new ActionOutput { action = ActionOutput.ActionType.SINGLE_EXECUTION }, Out(ActionOutput.ActionType.DISABLE_OBJECT, first));
		Group(new ActionInput[0], Out(ActionOutput.ActionType.DISABLE_OBJECT, second));

		Frames(1);
		Assert.False(first.activeSelf);
		Assert.True(second.activeSelf);
	}

	[Fact]
	public void AnimateCameraBlendsThePlayerToTheTargetPlaysTheClipThenRestoresControl()
	{
		MouseLook2 look = player.AddComponent<MouseLook2>();
		FirstPersonDrifter drifter = player.AddComponent<FirstPersonDrifter>();
		Animation animation = player.AddComponent<Animation>();
		GameObject seat = new GameObject("seat");
		seat.transform.position = new Vector3(4, 0, 0);
		seat.transform.eulerAngles = new Vector3(0, 90, 0);
		ActionOutput sit = Out(ActionOutput.ActionType.ANIMATE_CAMERA, player);
		sit.animationStartTarget = seat;
		sit.animationWarmupTime = 0.2f;
		sit.animation = new AnimationClip { length = 0.3f };
		Group(OnEnter, sit);

		zone.SendMessage("OnTriggerEnter", player.collider);
		Assert.False(look.enabled || drifter.enabled);
		// The asserted midpoint, half of (4, 0, 0) and half of a 90 degree yaw, means these five
		// frames cover half of the 0.2 s warmup.
		Frames(5);
		AssertNear(new Vector3(2, 0, 0), player.transform.position);
		AssertNear(new Vector3(0, 45, 0), player.transform.eulerAngles);
		// The warmup has ended and the clip is playing, but look and movement stay off while it
		// runs.
		Frames(6);
		Assert.True(animation.IsPlaying("tempAnimation"));
		Assert.Same(sit.animation, animation.GetClip("tempAnimation"));
		Assert.False(look.enabled || drifter.enabled);
		// Once the 0.3 s clip has finished, both controls are switched back on.
		Frames(16);
		Assert.True(look.enabled && drifter.enabled);
	}
}
