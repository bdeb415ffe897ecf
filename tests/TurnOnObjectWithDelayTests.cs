/*
 * Checks that a delay timer switches its object on only after enough fixed steps.
 */
using UnityEngine;
using Xunit;

public class TurnOnObjectWithDelayTests : Scene
{
	[Fact]
	public void TurnsItsObjectOnOnceTheDelayHasPassedInFixedSteps()
	{
		GameObject door = new GameObject("door");
		door.SetActive(false);
		TurnOnObjectWithDelay timer = Put<TurnOnObjectWithDelay>("timer");
		timer.objectToTurnOn = door;
		timer.delay = 0.1f;

		// Two steps of 0.04 s total 0.08 s, which is below the 0.1 s delay; four steps total 0.16
		// s, which passes it.
		Frames(2, 0.04f);
		Assert.False(door.activeSelf);
		Frames(2, 0.04f);
		Assert.True(door.activeSelf);
	}
}
