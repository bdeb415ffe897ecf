/*
 * Checks that, given an inactive objective and an active loading object,
 * ActivateObjectDeActivateOtherObject turns the first on and the second off within a single frame.
 */
using UnityEngine;
using Xunit;

public class ActivateObjectDeActivateOtherObjectTests : Scene
{
	[Fact]
	public void OnStartActivatesOneObjectAndDeactivatesTheOther()
	{
		GameObject objective = new GameObject("objective");
		objective.SetActive(false);
		GameObject loading = new GameObject("loading");
		ActivateObjectDeActivateOtherObject swap = Put<ActivateObjectDeActivateOtherObject>("swap");
		swap.activateObject = objective;
		swap.deactivateObject = loading;

		Frames(1);
		Assert.True(objective.activeSelf);
		Assert.False(loading.activeSelf);
	}
}
