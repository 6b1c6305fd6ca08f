/*
 * Runs one timed hunting level in a Unity scene. Start reads the saved level number from
 * PlayerPrefs and picks the matching entry from a static table of 20 level settings, with higher
 * levels reusing the last entry. It moves the spawner and player to that entry's positions and
 * copies its target, enemy idle time and enemy speed into static fields. FixedUpdate counts the
 * level time down and ends the level when time runs out or HuntedCount reaches the target. One
 * second later it loads the fail or win scene, and the win path also saves the next level and the
 * added score. OnGUI draws the level, remaining time and target progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Moved by PrepareLevel to the level's spawner position; it must be assigned, because
	/// PrepareLevel reads its transform without a check.
	/// </summary>
	public GameObject Spawner;
	public GameObject Player;
	public int currentScore;
	/// <summary>
	/// Reloaded from the "High Score" key on every GetCurrentLevelFromPrefs call, and used as that
	/// key's default when it is missing.
	/// </summary>
	public int highScore;
	/// <summary>
	/// Static, so it is reached through the class rather than an instance and keeps its value
	/// across scene loads; Start sets it to zero and FixedUpdate compares it with the target each
	/// tick.
	/// </summary>
	public static int HuntedCount=0;
	/// <summary>
	/// These three initial values only hold until Start copies the chosen level's values over them.
	/// </summary>
	public static int TargetHuntingCount=0;
	public static int EnemyIdleTime=10;
	public static float EnemySpeed=4.0f;
	/// <summary>
	/// Filled once by the static constructor; list index i holds the settings for level i + 1.
	/// </summary>
	private static List<LevelProperty> levelProperties = null;
	public Text LevelTime;
	public Text Debug;
	public Text LevelText;
	public Text TargetcountText;
	/// <summary>
	/// Seconds left in the level; Start sets it from LevelTime, FixedUpdate lowers it, and it can
	/// end slightly below zero.
	/// </summary>
	private float time=0;
	private LevelProperty currentLevelProperty;
	/// <summary>
	/// Set once when the level ends either way; it stops the countdown and starts waitTime
	/// draining.
	/// </summary>
	private bool levelComplate=false;
	private bool isStartWinLevel = false;
	private bool isStartFailLevel = false;
	/// <summary>
	/// Delay in seconds between the end of the level and the scene request; with a 0.02 s fixed
	/// step, the request comes about 50 ticks after the end.
	/// </summary>
	private float waitTime = 1;

	public GUISkin skin;

	/// <summary>
	/// Runs once, before the class is first used, so all instances share one table. Start looks
	/// entries up by position in the list, not by LevelNumber, so the entries must stay in level
	/// order.
	/// </summary>
	static GameManager(){
		levelProperties = new List<LevelProperty>{
			new LevelProperty{
				LevelNumber = 1,
				LevelTime = 60,
				TargetHuntingCount = 1,
				EnemyIdleTime=10,
				EnemySpeed = 3.6f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 2,
				LevelTime = 60,
				TargetHuntingCount =2,
				EnemyIdleTime=9,
				EnemySpeed = 3.65f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 3,
				LevelTime = 60,
				TargetHuntingCount = 3,
				EnemyIdleTime=8,
				EnemySpeed = 3.7f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 4,
				LevelTime = 60,
				TargetHuntingCount = 4,
				EnemyIdleTime=7,
				EnemySpeed = 3.75f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 5,
				LevelTime = 60,
				TargetHuntingCount = 5,
				EnemyIdleTime=6,
				EnemySpeed = 3.8f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 6,
				LevelTime = 75,
				TargetHuntingCount = 6,
				EnemyIdleTime=5,
				EnemySpeed = 3.85f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 7,
				LevelTime = 90,
				TargetHuntingCount = 7,
				EnemyIdleTime=5,
				EnemySpeed = 3.9f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 8,
				LevelTime = 100,
				TargetHuntingCount = 8,
				EnemyIdleTime=5,
				EnemySpeed = 3.95f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 9,
				LevelTime = 110,
				TargetHuntingCount = 9,
				EnemyIdleTime=5,
				EnemySpeed = 4.0f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 10,
				LevelTime = 120,
				TargetHuntingCount = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.05f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 11,
				LevelTime = 130,
				TargetHuntingCount = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.1f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 12,
				LevelTime = 140,
				TargetHuntingCount = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.15f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 13,
				LevelTime = 150,
				TargetHuntingCount = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.2f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 14,
				LevelTime = 160,
				TargetHuntingCount = 10,
				EnemyIdleTime=10,
				EnemySpeed = 4.25f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 15,
				LevelTime = 170,
				TargetHuntingCount = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 16,
				LevelTime = 180,
				TargetHuntingCount = 11,
				EnemyIdleTime=4,
				EnemySpeed = 2.3f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 17,
				LevelTime = 190,
				TargetHuntingCount = 12,
				EnemyIdleTime=4,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 18,
				LevelTime = 200,
				TargetHuntingCount = 13,
				EnemyIdleTime=4,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
			new LevelProperty{
				LevelNumber = 19,
				LevelTime = 210,
				TargetHuntingCount = 14,
				EnemyIdleTime=4,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},	
			new LevelProperty{
				LevelNumber = 20,
				LevelTime = 220,
				TargetHuntingCount = 15,
				EnemyIdleTime=3,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 390f, y = 1.5f, z = 311f},
				SpawnerPosition = new Vector3{x = 345f, y = 2f, z = 363f}
			},
		};
	}

	/// <summary>
	/// The level number OnGUI shows; Start sets it from the saved value without the cap at 20 used
	/// for the table lookup.
	/// </summary>
	private int currentLevel=0;

	/// <summary>
	/// A saved level of 25 uses index 19 and level 20's settings, but OnGUI still shows LEVEL 25.
	/// </summary>
	void Start () {
		 currentLevel = GetCurrentLevelFromPrefs();
		if (currentLevel >= 20) {
			currentLevelProperty = levelProperties [20 - 1];
		} else {
			// A saved level of 1 maps to index 0, the first entry.
			currentLevelProperty = levelProperties [currentLevel - 1];
		}
		if (currentLevelProperty != null) {
			this.PrepareLevel (currentLevelProperty);
		}
		// Publishes the level's values in the static fields, replacing their initial values.
		this.time = currentLevelProperty.LevelTime;
		TargetHuntingCount = currentLevelProperty.TargetHuntingCount;
		EnemyIdleTime = currentLevelProperty.EnemyIdleTime;
		EnemySpeed = currentLevelProperty.EnemySpeed;
		// The counter is static and keeps its value across scene loads, so it is reset here for
		// the new level.
		HuntedCount = 0;
		isStartWinLevel = false;
		isStartFailLevel = false;
	}

	/// <summary>
	/// Stores the next level number under the key read at start, adds the level's score to the saved
	/// total and loads the win scene.
	/// </summary>
	public void CompleteLevel(){
 
		// Reads the saved level again and stores one more, so a saved 3 becomes 4 and the next
		// Start loads level 4.
		int currentLevel = this.GetCurrentLevelFromPrefs();
		currentLevel = currentLevel + 1;
		PlayerPrefs.SetInt("rbtlvlcomplate",currentLevel);
		// Adds the level's score to the saved value, so with a saved 50 and a score of 30 this
		// stores 80.
		highScore = ScoreManager.score+PlayerPrefs.GetInt("High Score",highScore);
		PlayerPrefs.SetInt("High Score",highScore);
		ReklamScript.InsterstitialGoster();
		// Loading a scene replaces this one, which destroys this component along with it.
		Application.LoadLevel("WinLevel");
	}

	/// <summary>
	/// Leaves the saved level and score as they are, so the next Start picks the same level.
	/// </summary>
	public void FailedLevel(){
		ReklamScript.InsterstitialGoster();
		Application.LoadLevel("GameOver");
	}

	/// <summary>
	/// Applies only the two positions; Start reads the other level values.
	/// </summary>
	private void PrepareLevel(LevelProperty levelProp){
		Spawner.transform.position = levelProp.SpawnerPosition;

		Player.transform.position = levelProp.PlayerPosition;
	}

	/// <summary>
	/// Returns the saved level, or 1 when the key is absent, and turns a stored 0 into 1. It also
	/// reloads highScore.
	/// </summary>
	public int GetCurrentLevelFromPrefs()
	{
		int currentLevel = PlayerPrefs.GetInt("rbtlvlcomplate",1);
		highScore = PlayerPrefs.GetInt("High Score",highScore);
		if (currentLevel == 0) {
			currentLevel = currentLevel + 1;
		}
			return currentLevel;
	}

	/// <summary>
	/// Runs on the fixed step, so Time.deltaTime here is the fixed step length. Time-out is checked
	/// before the target, so when both are true in the same tick the level fails.
	/// </summary>
	void FixedUpdate () {
		if (!this.levelComplate) {
			time -= Time.deltaTime;
			if (currentLevelProperty != null) {
				if (time <= 0) {
					this.levelComplate = true;
					isStartFailLevel = true;
				}
				else if (currentLevelProperty.TargetHuntingCount <= HuntedCount) {
					this.levelComplate = true;
					isStartWinLevel = true;
				}

			}
		}

		// Keeps draining after the end, so a flag set above only acts once waitTime reaches zero.
		if (levelComplate) {
			waitTime -= Time.deltaTime;
		}
		// Each flag is cleared when its scene is requested, so the ticks left before the new scene
		// replaces this one request it no more.
		if(isStartFailLevel && waitTime<=0){
			isStartFailLevel = false;
			FailedLevel ();
		}
		if (isStartWinLevel && waitTime <= 0) {
			isStartWinLevel = false;
			CompleteLevel ();
		}
	}

	/// <summary>
	/// Immediate-mode GUI that can run several times a frame. It sets the label colour, alignment
	/// and size on each call, then stacks three labels 40 pixels apart.
	/// </summary>
	void OnGUI() {

		if(skin) {
			GUI.skin = skin;
		}

		GUI.skin.label.normal.textColor=Color.blue;
		GUI.skin.label.alignment=TextAnchor.MiddleLeft;

		GUI.skin.label.fontSize = 30;
		GUI.Label(new Rect(20,110,300,40), "LEVEL "+currentLevel.ToString());
		GUI.skin.label.fontSize = 30;
		// Shows the seconds left rounded, so 12.6 shows as 13.
		GUI.Label(new Rect(20,150,300,40), "REMAINED "+Mathf.Round(time).ToString());

		GUI.skin.label.fontSize = 30;
		// Shows HuntedCount against the target that Start copied from the level.
		GUI.Label(new Rect(20,190,300,40), String.Format("TARGET ({0}/{1})",HuntedCount,TargetHuntingCount));

	}


}

/// <summary>
/// Holds one level's settings. GameManager reads the positions, LevelTime, TargetHuntingCount,
/// EnemyIdleTime and EnemySpeed.
/// </summary>
public class LevelProperty{
	public Vector3 SpawnerPosition;
	public Vector3 PlayerPosition;
	public Vector3 EnemyPosition;
	public int LevelNumber;
	/// <summary>
	/// Seconds; FixedUpdate subtracts Time.deltaTime from the value copied out of it.
	/// </summary>
	public int LevelTime;
	public String Mission;
	public int TargetHuntingCount;
	public int EnemyIdleTime;
	public float EnemySpeed;
}
