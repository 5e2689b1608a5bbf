// The start: plays the engine's part, filling scenes, driving the clock, pressing buttons.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
	public static void Boot() {
		// Set first, because SceneManager.LoadScene calls this handler without a null check and a
		// scene already loads during Boot.
		SceneManager.sceneLoaded = FillScene;
		var first = new GameObject("GameConfigs");
		first.AddComponent<GameConfigs>();
		first.AddComponent<AndroidInApps>();
		Time.Advance(1);
	}

	static void FillScene(string scene) {
		if (scene == "Loading")
			new GameObject("Loading").AddComponent<Loading>();
		if (scene == "LevelSelection")
			new GameObject("Levels");
	}

	public static void Press(string button) {
		// Calls the public ButtonActions method named exactly like the button on a new instance;
		// an unknown name makes GetMethod return null and Invoke throw.
		typeof(ButtonActions).GetMethod(button).Invoke(new ButtonActions(), null);
		Time.Advance(1);
	}

	static void Main(string[] args) {
		Boot();
		foreach (string button in args)
			Press(button);
	}
}
