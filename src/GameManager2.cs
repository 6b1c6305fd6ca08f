/*
 * Runs one timed hunting level on a second track that works like GameManager but keeps separate
 * state. This track uses the saved level key "rbtlvlcomplate2", counters with the suffix 2, its
 * own 20-level table and the scenes WinLevel2 and GameOver2. Start picks the table entry for the
 * saved level (capped at 20), positions the spawner and player, and publishes the level's target,
 * idle time and speed in static fields. FixedUpdate counts down, ends the level on time-out or
 * when HuntedCount2 reaches the target, and requests a scene one second later. Both tracks add to
 * the same "High Score" key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager2 : MonoBehaviour {

	/// <summary>
	/// Moved by PrepareLevel to the spawner position; it must be assigned, because PrepareLevel
	/// reads its transform without a check.
	/// </summary>
	public GameObject Spawner;
	public GameObject Player;
	public int currentScore2;
	public int highScore;
	/// <summary>
	/// Kept apart from GameManager.HuntedCount; Start resets this counter, and FixedUpdate compares
	/// it with TargetHuntingCount2.
	/// </summary>
	public static int HuntedCount2=0;
	public static int TargetHuntingCount2=0;
	/// <summary>
	/// These initial values only hold until Start copies the chosen level's values over them.
	/// </summary>
	public static int EnemyIdleTime=10;
	public static float EnemySpeed=4.0f;
	/// <summary>
	/// Filled once by the static constructor; index i holds level i + 1.
	/// </summary>
	private static List<LevelProperty2> levelProperties = null;
	public Text LevelTime;
	public Text Debug;
	public Text LevelText;
	public Text TargetcountText;
	/// <summary>
	/// Seconds left; Start sets it from LevelTime and FixedUpdate lowers it.
	/// </summary>
	private float time=0;
	private LevelProperty2 currentLevelProperty;
	private bool levelComplate=false;
	private bool isStartWinLevel = false;
	private bool isStartFailLevel = false;
	/// <summary>
	/// Public and static, so the level that Start sets can be read through the class; OnGUI shows
	/// it without the cap at 20.
	/// </summary>
	public static int currentLevel2=0;
	/// <summary>
	/// Delay in seconds after the level ends before a scene is requested.
	/// </summary>
	private float waitTime = 1;

	public GUISkin skin;

	/// <summary>
	/// Holds the same times, targets, idle times and speeds as GameManager's table, with other
	/// player and spawner positions. Some coordinates are int literals, which convert to float
	/// implicitly.
	/// </summary>
	static GameManager2(){
		levelProperties = new List<LevelProperty2>{
			new LevelProperty2{
				LevelNumber = 1,
				LevelTime = 60,
				TargetHuntingCount2 = 1,
				EnemyIdleTime=10,
				EnemySpeed = 3.6f,
				PlayerPosition = new Vector3{x = 407, y = 1.5f, z = 255},
				SpawnerPosition = new Vector3{x = 416, y = 1f, z = 387}
			},
			new LevelProperty2{
				LevelNumber = 2,
				LevelTime = 60,
				TargetHuntingCount2 =2,
				EnemyIdleTime=9,
				EnemySpeed = 3.65f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 3,
				LevelTime = 60,
				TargetHuntingCount2 = 3,
				EnemyIdleTime=8,
				EnemySpeed = 3.7f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 4,
				LevelTime = 60,
				TargetHuntingCount2 = 4,
				EnemyIdleTime=7,
				EnemySpeed = 3.75f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 5,
				LevelTime = 60,
				TargetHuntingCount2 = 5,
				EnemyIdleTime=6,
				EnemySpeed = 3.8f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 6,
				LevelTime = 75,
				TargetHuntingCount2 = 6,
				EnemyIdleTime=5,
				EnemySpeed = 3.85f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 7,
				LevelTime = 90,
				TargetHuntingCount2 = 7,
				EnemyIdleTime=5,
				EnemySpeed = 3.9f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 8,
				LevelTime = 100,
				TargetHuntingCount2 = 8,
				EnemyIdleTime=5,
				EnemySpeed = 3.95f,
				PlayerPosition = new Vector3{x = 407, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 9,
				LevelTime = 110,
				TargetHuntingCount2 = 9,
				EnemyIdleTime=5,
				EnemySpeed = 4.0f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 10,
				LevelTime = 120,
				TargetHuntingCount2 = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.05f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 11,
				LevelTime = 130,
				TargetHuntingCount2 = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.1f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 12,
				LevelTime = 140,
				TargetHuntingCount2 = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.15f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 13,
				LevelTime = 150,
				TargetHuntingCount2 = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.2f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 14,
				LevelTime = 160,
				TargetHuntingCount2 = 10,
				EnemyIdleTime=10,
				EnemySpeed = 4.25f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 15,
				LevelTime = 170,
				TargetHuntingCount2 = 10,
				EnemyIdleTime=4,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 16,
				LevelTime = 180,
				TargetHuntingCount2 = 11,
				EnemyIdleTime=4,
				EnemySpeed = 2.3f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 17,
				LevelTime = 190,
				TargetHuntingCount2 = 12,
				EnemyIdleTime=4,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 18,
				LevelTime = 200,
				TargetHuntingCount2 = 13,
				EnemyIdleTime=4,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
			new LevelProperty2{
				LevelNumber = 19,
				LevelTime = 210,
				TargetHuntingCount2 = 14,
				EnemyIdleTime=4,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},	
			new LevelProperty2{
				LevelNumber = 20,
				LevelTime = 220,
				TargetHuntingCount2 = 15,
				EnemyIdleTime=3,
				EnemySpeed = 4.3f,
				PlayerPosition = new Vector3{x = 407f, y = 1.5f, z = 255f},
				SpawnerPosition = new Vector3{x = 416f, y = 1f, z = 387f}
			},
		};
	}

	/// <summary>
	/// A saved 25 uses index 19, level 20's entry; a saved 1 uses index 0.
	/// </summary>
	void Start () {
		currentLevel2 = GetCurrentLevelFromPrefs();
		if(currentLevel2 >= 20)
		{
			currentLevelProperty = levelProperties[20-1];
		}
		else
		{
			currentLevelProperty = levelProperties[currentLevel2 - 1];
		}
		if (currentLevelProperty != null) {
			this.PrepareLevel (currentLevelProperty);
		}
		// Publishes the level's values in the static fields.
		this.time = currentLevelProperty.LevelTime;
		TargetHuntingCount2 = currentLevelProperty.TargetHuntingCount2;
		EnemyIdleTime = currentLevelProperty.EnemyIdleTime;
		EnemySpeed = currentLevelProperty.EnemySpeed;
		// The static counter keeps its value across scene loads, so it is reset for each new
		// level.
		HuntedCount2 = 0;
		isStartWinLevel = false;
		isStartFailLevel = false;
	}

	public void CompleteLevel(){
        
		// This local hides the static field, so the level OnGUI shows does not change here; a
		// saved 7 is stored as 8 under "rbtlvlcomplate2".
		int currentLevel2 = this.GetCurrentLevelFromPrefs();
		currentLevel2 = currentLevel2 + 1;
		PlayerPrefs.SetInt("rbtlvlcomplate2",currentLevel2);
		// Shares the "High Score" key with the first track, and adds the level's score to it.
		highScore = ScoreManager.score+PlayerPrefs.GetInt("High Score",highScore);
		PlayerPrefs.SetInt("High Score",highScore);
		ReklamScript.InsterstitialGoster();
		// Loading a scene destroys this component with the current scene.
		Application.LoadLevel("WinLevel2");
	}

	/// <summary>
	/// Leaves this track's saved level as it is, so the next Start picks the same level.
	/// </summary>
	public void FailedLevel(){
		ReklamScript.InsterstitialGoster();
		Application.LoadLevel("GameOver2");
	}

	/// <summary>
	/// Applies only the spawner and player positions from the entry.
	/// </summary>
	private void PrepareLevel(LevelProperty2 levelProp){
		Spawner.transform.position = levelProp.SpawnerPosition;

		Player.transform.position = levelProp.PlayerPosition;
	}

	/// <summary>
	/// Returns the saved level for this track, or 1 when the key is absent, and turns a stored 0
	/// into 1; it also reloads highScore.
	/// </summary>
	public int GetCurrentLevelFromPrefs()
	{
		int currentLevel2 = PlayerPrefs.GetInt("rbtlvlcomplate2",1);
		highScore = PlayerPrefs.GetInt("High Score",highScore);
		if (currentLevel2 == 0) {
			currentLevel2 = currentLevel2 + 1;
		}
		return currentLevel2;
	}

	/// <summary>
	/// Time-out is tested before the target, so when both are true in one fixed step the level
	/// fails.
	/// </summary>
	void FixedUpdate () {
		if (!this.levelComplate) {
			time -= Time.deltaTime;
			if (currentLevelProperty != null) {
				if (time <= 0) {
					this.levelComplate = true;
					isStartFailLevel = true;
				}
				else if (currentLevelProperty.TargetHuntingCount2 <= HuntedCount2) {
					this.levelComplate = true;
					isStartWinLevel = true;
				}

			}
		}

		// Keeps draining after the end, so each flag acts once waitTime reaches zero.
		if (levelComplate) {
			waitTime -= Time.deltaTime;
		}
		// Cleared when its scene is requested, so the ticks before the scene change takes effect
		// do not request it again.
		if (isStartFailLevel && waitTime <= 0) {
			isStartFailLevel = false;
			FailedLevel ();
		}
		if (isStartWinLevel && waitTime <= 0) {
			isStartWinLevel = false;
			CompleteLevel ();
		}
	}

	/// <summary>
	/// Uses the same label layout as GameManager's OnGUI, but in red, and shows this track's
	/// counters.
	/// </summary>
	void OnGUI() {

		if(skin) {
			GUI.skin = skin;
		}

		GUI.skin.label.normal.textColor=Color.red;
		GUI.skin.label.alignment=TextAnchor.MiddleLeft ;

		GUI.skin.label.fontSize = 30;
		GUI.Label(new Rect(20,110,300,40), "LEVEL "+currentLevel2.ToString());
		GUI.skin.label.fontSize = 30;
		GUI.Label(new Rect(20,150,300,40), "REMAINED "+Mathf.Round(time).ToString());

		GUI.skin.label.fontSize = 30;
		GUI.Label(new Rect(20,190,300,40), String.Format("TARGET ({0}/{1})",HuntedCount2,TargetHuntingCount2));

	}


}

/// <summary>
/// Holds one level's settings for this track; GameManager2 reads the positions, LevelTime,
/// TargetHuntingCount2, EnemyIdleTime and EnemySpeed.
/// </summary>
public class LevelProperty2{
	public Vector3 SpawnerPosition;
	public Vector3 PlayerPosition;
	public Vector3 EnemyPosition;
	public int LevelNumber;
	public int LevelTime;
	public String Mission2;
	public int TargetHuntingCount2;
	public int EnemyIdleTime;
	public float EnemySpeed;
}
