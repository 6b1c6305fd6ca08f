/*
 * Each test opens a scene with Program.Start, drives it with Program.Command, and then checks the
 * scene name, what the last frame drew, the components in the engine's object list, the saved
 * PlayerPrefs and the addresses written to the console. The engine, PlayerPrefs and Console.Out
 * are all static, so the assembly attribute turns off parallel runs. Timings count frames of 0.02
 * s: a wait of s seconds runs Round(s / 0.02) frames, and every other command runs its own frame
 * first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's screens and rules, driven as a player drives them: the start's scene table and
/// commands, on the engine stand-in's frames.
/// </summary>
public class GameTests {
	const string BearStore = "https://play.google.com/store/apps/details?id=com.example.bear.hunter.sniper.simulator";
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every one: a level saved by
	/// an earlier test would change the labels, and output has to start empty for Opened and the ad
	/// check.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			// The command text is the assertion message, so a failure names the command that was
			// refused.
			Assert.True(Program.Command(command), command);
		}
	}

	static bool Drawn(string name)
	{
		// Matches any kind of drawing: a button's texture name or a label's text.
		return Engine.Drawn.Any(drawing => drawing.Name == name);
	}

	static string[] Labels()
	{
		// Frame clears Drawn before OnGUI, so these are the last frame's labels, in drawing order.
		return Engine.Drawn.Where(drawing => drawing.Kind == "label").Select(drawing => drawing.Name).ToArray();
	}

	static T One<T>() where T : Component
	{
		return Engine.Find<T>().Single();
	}

	static Vector3 Position(string name)
	{
		return Engine.Find<Transform>().Single(transform => transform.gameObject.name == name).position;
	}

	string[] Opened()
	{
		// Keeps each console line written by Application.OpenURL, cuts off the eight-character
		// "OpenURL " prefix, and keeps the order in which the addresses were opened.
		return output.ToString().Split('\n').Where(line => line.StartsWith("OpenURL ")).Select(line => line.Substring(8)).ToArray();
	}

	[Fact]
	public void MainMenu_PlayOpensLevels_TheOtherButtonsOpenTheirAddresses()
	{
		Program.Start("Main");
		// Only GUI buttons drawn by OnGUI are named here, found by texture name; the capitalised
		// names in the next test are uGUI buttons from the scene table.
		Do("tap moreGamesBtn", "tap shareBtn", "tap privacy", "tap animal", "tap boar");
		Assert.Equal(new[] {
			"https://play.google.com/store/apps/developer?id=Example+Games",
			BearStore,
			"http://studio.example/privacy.html",
			"https://play.google.com/store/apps/details?id=com.example.animal.hunting.expert",
			"https://play.google.com/store/apps/details?id=com.example.boar.hunter.sniper2016" }, Opened());
		Do("tap playBtn");
		Assert.Equal("Levels", Engine.Scene);
	}

	[Fact]
	public void MainMenu_BackShowsTheExitDialog_NoClosesIt_YesQuitsASecondLater()
	{
		Program.Start("Main");
		// Redirect is only drawn once the exit dialog is open, so this tap is refused and changes
		// nothing.
		Assert.False(Program.Command("tap redirect"));
		Do("back");
		Assert.True(Drawn("textLabel") && Drawn("yesBtn") && Drawn("noBtn"));
		Assert.False(Drawn("playBtn"));
		// The tap on noBtn is used up before shareBtn, beneath it, is drawn in the same pass.
		Do("tap redirect", "tap noBtn", "wait 0.02");
		Assert.Equal(new[] { "http://studio.example/redirect.html" }, Opened());
		Assert.True(Drawn("playBtn"));
		Assert.False(Drawn("noBtn") || Drawn("redirect"));
		// After the frame of the yes tap, the 49 frames of the 0.98 s wait are not enough, and one
		// more frame reaches the full second.
		Do("back", "tap yesBtn", "wait 0.98");
		Assert.False(Engine.Quitted);
		Do("wait 0.02");
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void StartPanel_StartOpensLevel01_MoreOpensTheDeveloperPage_PanelsSwap_QuitQuits()
	{
		Program.Start("Main");
		MenuManager menu = One<MenuManager>();
		Do("tap Question");
		Assert.False(menu.StartPanel.enabled || menu.StartPanel.gameObject.active);
		Assert.True(menu.QuestionPanel.enabled && menu.QuestionPanel.gameObject.active);
		// Back only works now: its parent, QuestionPanel, starts inactive, and Command only taps
		// uGUI buttons that are active in the hierarchy.
		Do("tap Back");
		Assert.True(menu.StartPanel.enabled && menu.StartPanel.gameObject.active);
		Assert.False(menu.QuestionPanel.enabled || menu.QuestionPanel.gameObject.active);
		Do("tap More");
		Assert.Equal(new[] { "https://play.google.com/store/apps/developer?id=Sample+Studio" }, Opened());
		Do("tap Start");
		Assert.Equal("Level01", Engine.Scene);
		// Main is opened afresh, and Open also clears Quitted.
		Program.Start("Main");
		Do("tap Quit");
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void LevelPicker_OpensTheThreeLevels_ClearsProgress_BackReturnsToMain()
	{
		foreach ((string button, string scene) in new[] { ("env1", "Level01"), ("env2", "Level02"), ("env3", "Level03") })
		{
			Program.Start("Levels");
			Do("tap " + button);
			Assert.Equal(scene, Engine.Scene);
		}
		PlayerPrefs.SetInt("rbtlvlcomplate2", 5);
		Program.Start("Levels");
		Do("tap clearprefs");
		// A default of 1 passes whether the key was removed or set back to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("rbtlvlcomplate2", 1));
		Do("back");
		Assert.Equal("Main", Engine.Scene);
	}

	[Theory]
	[InlineData("Level01", typeof(GameManager), "rbtlvlcomplate", "WinLevel", 390f, 1.5f, 311f, 345f, 2f, 363f)]
	[InlineData("Level02", typeof(GameManager2), "rbtlvlcomplate2", "WinLevel2", 407f, 1.5f, 255f, 416f, 1f, 387f)]
	[InlineData("Level03", typeof(GameManager3), "rbtlvlcomplate3", "WinLevel3", 369f, 1.5f, 200f, 300f, 2f, 370f)]
	[InlineData("Level04", typeof(GameManager4), "rbtlvlcomplate", "WinLevel4", 274f, 1.7f, 171f, 300f, 2f, 300f)]
	public void Level_PlaysTheSavedLevel_ReachingTheTargetSavesTheNextAndWinsASecondLater(string scene, Type manager, string key, string winScene, float playerX, float playerY, float playerZ, float spawnerX, float spawnerY, float spawnerZ)
	{
		PlayerPrefs.SetInt(key, 7);
		PlayerPrefs.SetInt("High Score", 50);
		Program.Start(scene);
		ScoreManager.score = 30;
		// These are drawn by the frame that Program.Start runs, so the score set above is not in
		// them yet.
		Assert.Equal(new[] { "LEVEL 7", "REMAINED 90", "TARGET (0/7)" }, Labels());
		// Static fields read with a null target give boxed values, so 5 has to be an int and 3.9f
		// a float.
		Assert.Equal(5, manager.GetField("EnemyIdleTime").GetValue(null));
		Assert.Equal(3.9f, manager.GetField("EnemySpeed").GetValue(null));
		Assert.Equal(new Vector3 { x = playerX, y = playerY, z = playerZ }, Position("Player"));
		Assert.Equal(new Vector3 { x = spawnerX, y = spawnerY, z = spawnerZ }, Position("Spawner"));
		Do(Enumerable.Repeat("hunt", 7).ToArray());
		Assert.Equal("TARGET (7/7)", Labels()[2]);
		// 48 frames, 0.96 s after the frame of the seventh hunt, do not yet leave the level.
		Do("wait 0.96");
		Assert.Equal(scene, Engine.Scene);
		// A slow frame runs several fixed steps before the load takes effect; the level is won once.
		Engine.Frame(3);
		Assert.Equal(winScene, Engine.Scene);
		// 7 goes to 8, and 80 is the saved 50 plus the score of 30 set above.
		Assert.Equal(8, PlayerPrefs.GetInt(key, 0));
		Assert.Equal(80, PlayerPrefs.GetInt("High Score", 0));
	}

	[Theory]
	[InlineData("Level01", "rbtlvlcomplate", "GameOver", "WinLevel")]
	[InlineData("Level02", "rbtlvlcomplate2", "GameOver2", "WinLevel2")]
	[InlineData("Level03", "rbtlvlcomplate3", "GameOver3", "WinLevel3")]
	[InlineData("Level04", "rbtlvlcomplate", "GameOver4", "WinLevel4")]
	public void Level_Rules_SavedLevelDefaultsAndClamps_TimeOutBeatsTheTargetOnTheSameTick(string scene, string key, string gameOver, string winScene)
	{
		string[] levelOne = { "LEVEL 1", "REMAINED 60", "TARGET (0/1)" };
		Program.Start(scene);
		Assert.Equal(levelOne, Labels());
		PlayerPrefs.SetInt(key, 0);
		Program.Start(scene);
		Assert.Equal(levelOne, Labels());
		PlayerPrefs.SetInt(key, 25);
		Program.Start(scene);
		// At level 25 the target shows 15, not 25.
		Assert.Equal(new[] { "LEVEL 25", "REMAINED 220", "TARGET (0/15)" }, Labels());
		PlayerPrefs.DeleteAll();
		// The hunt on the tick before the time runs out wins; on the tick that it runs out, it loses.
		Program.Start(scene);
		// With the Start frame counted, this hunt runs in frame 2999, at 59.98 s, and the 55
		// frames of the 1.1 s wait then reach the win.
		Do("wait 59.94", "hunt", "wait 1.1");
		Assert.Equal(winScene, Engine.Scene);
		PlayerPrefs.DeleteAll();
		Program.Start(scene);
		// Here the hunt runs in frame 3000, at 60 s, and the scene only changes 50 frames (1 s)
		// later.
		Do("wait 59.96", "hunt", "wait 0.96");
		Assert.Equal(scene, Engine.Scene);
		Do("wait 0.04");
		Assert.Equal(gameOver, Engine.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt(key, 1));
	}

	[Theory]
	[InlineData("Level01", "GameOver")]
	[InlineData("Level02", "GameOver2")]
	[InlineData("Level03", "GameOver3")]
	[InlineData("Level04", "GameOver4")]
	public void Player_DamageLowersHealth_AtZeroTheTracksGameOverOpens(string scene, string gameOver)
	{
		Program.Start(scene);
		// The two hits add up to 100, the single hit that the game-over test deals.
		Do("hit 60");
		Assert.Equal(40, One<PlayerHealth>().currentHealth);
		Assert.Equal(scene, Engine.Scene);
		Do("hit 40");
		Assert.Equal(gameOver, Engine.Scene);
	}

	[Fact]
	public void Level_BackReturnsToTheLevelPicker()
	{
		Program.Start("Level02");
		Do("back");
		Assert.Equal("Levels", Engine.Scene);
	}

	[Theory]
	[InlineData("Level01", "rbtlvlcomplate", "GameOver", BearStore)]
	[InlineData("Level02", "rbtlvlcomplate2", "GameOver2", BearStore)]
	[InlineData("Level03", "rbtlvlcomplate3", "GameOver3", BearStore)]
	[InlineData("Level04", "rbtlvlcomplate", "GameOver4", "https://play.google.com/store/apps/details?id=com.example.real.bear.hunter.sniper.shooting")]
	public void GameOver_ShowsTheScore_ReplayOpensTheTracksLevel_MenuOpensLevels_RateOpensTheStore(string scene, string key, string gameOver, string store)
	{
		PlayerPrefs.SetInt(key, 3);
		Program.Start(scene);
		Do("hunt", "hit 100");
		Assert.Equal(gameOver, Engine.Scene);
		// One<Text> finds only ScoreText, because the level's Score object went with the old
		// scene.
		Assert.Equal(" YOUR SCORE : 1/3", One<Text>().text);
		Do("tap Rate");
		Assert.Equal(new[] { store }, Opened());
		Do("tap Replay");
		Assert.Equal(scene, Engine.Scene);
		// The hit loads GameOver at the end of its frame, so the tap on Menu in the same call
		// finds that scene's buttons.
		Do("hit 100", "tap Menu");
		Assert.Equal("Levels", Engine.Scene);
	}

	[Fact]
	public void WinScreen_ReplayOpensLevels_MainMenuAndBackOpenMain()
	{
		foreach ((string command, string scene) in new[] { ("tap replay", "Levels"), ("tap mainmenu", "Main"), ("back", "Main") })
		{
			Program.Start("WinLevel3");
			Do(command);
			Assert.Equal(scene, Engine.Scene);
		}
	}

	[Fact]
	public void ScoreLabel_ShowsTheScore_BackToZeroWhenALevelWakes()
	{
		Program.Start("Level01");
		ScoreManager.score = 4;
		// One frame lets the label pick up the score that was set straight on the static field.
		Do("wait 0.02");
		Assert.Equal("Score: 4", One<Text>().text);
		Do("back", "tap env1");
		Assert.Equal("Score: 0", One<Text>().text);
	}

	[Fact]
	public void Music_TheFirstCopyLivesOnThroughLoads_ALaterCopyRemovesItself()
	{
		Program.Start("Main");
		DND music = One<DND>();
		// Coming back to Main builds a second Sound object with its own DND.
		Do("tap playBtn", "back");
		Assert.Equal("Main", Engine.Scene);
		Assert.Same(music, One<DND>());
		// Object's bool conversion is false for a destroyed GameObject, so this passes once the
		// new Sound object is gone.
		Assert.False(One<MainMenuScript>().soundObj);
	}

	[Fact]
	public void Ragdoll_EveryBodyUnderIt_ItsOwnIncluded_StartsWithTheStartingVelocity()
	{
		Program.Start("Levels");
		GameObject ragdoll = new GameObject("Ragdoll");
		GameObject limb = new GameObject("Limb");
		limb.transform.parent = ragdoll.transform;
		Rigidbody[] bodies = { ragdoll.AddComponent<Rigidbody>(), limb.AddComponent<Rigidbody>() };
		Vector3 velocity = new Vector3 { x = 1, y = 2, z = 3 };
		// Set after AddComponent has already sent Awake, so it can only reach the bodies through
		// the frame that the wait runs.
		ragdoll.AddComponent<RagdollForce>().startingVelocity = velocity;
		Do("wait 0.02");
		Assert.All(bodies, body => Assert.Equal(velocity, body.velocity));
	}

	[Fact]
	public void Ads_AScreenChangeAsksForAnInterstitial_AndGoesOnWhenNoneCanLoad()
	{
		Program.Start("Levels");
		// The stub's LoadAd fails at once and the handler logs it, so the message is in the
		// captured output when the command returns.
		Do("tap env1");
		Assert.Equal("Level01", Engine.Scene);
		Assert.Contains("Interstitial failed to load: No ad could be loaded", output.ToString());
	}
}
