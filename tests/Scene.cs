using System.IO;
using UnityEngine;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared stand-in and builds its objects as a scene would.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
		Host.prefsFile = Path.Combine(Path.GetTempPath(), "stand-in-tests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		GameController.isGameover = GameController.isPaused = GameController.FromReturn = false;
		Counter.Complete = Counter.IsCameraAnimated = false;
	}

	protected static GameObject Make(string name, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		return go;
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component => Make(name, tag).AddComponent<T>();
}
