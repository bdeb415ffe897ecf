using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins a fresh scene and builds its objects as a level designer would.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		Engine.NewScene();
	}

	protected static T Put<T>(string objectName) where T : Component, new()
	{
		return new GameObject(objectName).AddComponent<T>();
	}

	protected static void Frames(int count, float seconds = 0.02f)
	{
		for (int i = 0; i < count; i++) Engine.RunFrame(seconds);
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
