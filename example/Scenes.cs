using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene table, in place of the scene files: the GameObjects that each scene name holds, with
/// their scripts, and the links that the editor would set.
/// </summary>
public static class Scenes {
	/// <summary>
	/// One animal down in a level, as its animals report it to the level's track.
	/// </summary>
	public static readonly Dictionary<string, Action> Hunts = new Dictionary<string, Action> {
		{ "Level01", () => GameManager.HuntedCount++ },
		{ "Level02", () => GameManager2.HuntedCount2++ },
		{ "Level03", () => GameManager3.HuntedCount3++ },
		{ "Level04", () => GameManager4.HuntedCount4++ },
	};

	public static void Register()
	{
		Engine.Register("Main", MainScene);
		Engine.Register("Levels", () => Add<LevelSelectionScript>("LevelSelection"));
		Level<GameManager, GameOver>("Level01");
		Level<GameManager2, GameOver2>("Level02");
		Level<GameManager3, GameOver3>("Level03");
		Level<GameManager4, GameOver4>("Level04");
		GameOverScreen<GameOverManager>("GameOver");
		GameOverScreen<GameOverManager2>("GameOver2");
		GameOverScreen<GameOverManager3>("GameOver3");
		GameOverScreen<GameOverManager4>("GameOver4");
		foreach (string scene in new[] { "WinLevel", "WinLevel2", "WinLevel3", "WinLevel4" })
		{
			Engine.Register(scene, () => Add<GameOverMenu>("GameOverMenu"));
		}
	}

	static void MainScene()
	{
		MainMenuScript menu = Add<MainMenuScript>("MainMenu");
		menu.soundObj = new GameObject("Sound");
		menu.soundObj.AddComponent<DND>();
		MenuManager manager = Add<MenuManager>("MenuManager");
		manager.StartPanel = new GameObject("StartPanel").AddComponent<Image>();
		manager.QuestionPanel = new GameObject("QuestionPanel").AddComponent<Image>();
		manager.QuestionPanel.enabled = false;
		manager.QuestionPanel.gameObject.active = false;
		Button("Start", manager.StartPanel, manager, "Start_Click");
		Button("More", manager.StartPanel, manager, "More_Click");
		Button("Quit", manager.StartPanel, manager, "Quit_Click");
		Button("Question", manager.StartPanel, manager, "ShowQuestionPanel_Clic");
		Button("Back", manager.QuestionPanel, manager, "ShowStartPanel_Click");
	}

	static void Level<TManager, TGameOver>(string scene) where TManager : MonoBehaviour, new() where TGameOver : MonoBehaviour, new()
	{
		Engine.Register(scene, () => {
			GameObject player = new GameObject("Player");
			Link(player.AddComponent<TGameOver>(), "playerHealth", player.AddComponent<PlayerHealth>());
			TManager manager = Add<TManager>("GameManager");
			Link(manager, "Spawner", new GameObject("Spawner"));
			Link(manager, "Player", player);
			Add<backspace>("Backspace");
			GameObject score = new GameObject("Score");
			score.AddComponent<Text>();
			score.AddComponent<ScoreManager>();
		});
	}

	static void GameOverScreen<TManager>(string scene) where TManager : MonoBehaviour, new()
	{
		Engine.Register(scene, () => {
			TManager manager = Add<TManager>("GameOverManager");
			Link(manager, "ScoreText", new GameObject("ScoreText").AddComponent<Text>());
			foreach (string name in new[] { "Replay", "Menu", "Rate" })
			{
				Button(name, null, manager, name + "_Click");
			}
		});
	}

	// A new GameObject with the script, whose Texture2D fields each get a blank texture of that name.
	static T Add<T>(string name) where T : MonoBehaviour, new()
	{
		T script = new GameObject(name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(Texture2D))
			{
				field.SetValue(script, new Texture2D { name = field.Name });
			}
		}
		return script;
	}

	static void Link(Component script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}

	// A uGUI button on the panel, whose OnClick calls the script's method.
	static void Button(string name, Image panel, Component script, string method)
	{
		GameObject button = new GameObject(name);
		button.transform.parent = panel ? panel.transform : null;
		button.AddComponent<UiButton>().onClick = () => script.GetType().GetMethod(method).Invoke(script, null);
	}
}

/// <summary>
/// A uGUI button, with the OnClick that the editor sets.
/// </summary>
public class UiButton : Component {
	public Action onClick;
}
