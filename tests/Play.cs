using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and builds its scene with the start's own Scenes.
/// </summary>
public abstract class Play
{
	protected Play ()
	{
		Engine.Reset();
		Time.deltaTime = 1f / 60;
		Random.seed = 7;
	}

	protected static void Seconds (float seconds)
	{
		for (int frame = 0; frame < (int) (seconds * 60 + 0.5f); frame++) Engine.Frame();
	}

	/// <summary>
	/// Only a test's own call writes a purchase.
	/// </summary>
	protected static void Own (params string[] keys)
	{
		foreach (string key in keys) PlayerPrefs.SetInt(key, 1);
	}

	protected static GameObject Part (string name, string path)
	{
		return GameObject.Find(name).transform.Find(path).gameObject;
	}

	protected static string Skin (string name, string path)
	{
		return GameObject.Find(name).transform.Find(path).renderer.material.mainTexture.name;
	}
}
