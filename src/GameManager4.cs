/*
 * Drives one level of this mode. Start loads the saved level number from PlayerPrefs, takes the
 * matching row of a static 20-row table, places the spawner and player at that row's positions and
 * publishes its time, target, idle time and speed, mostly through static fields. Each FixedUpdate
 * step lowers the timer and settles the outcome: a timeout is a loss and meeting the target is a
 * win. After roughly a second, a win saves the incremented level and a summed score and loads the
 * win scene, and a loss loads the game-over scene, each after an interstitial. OnGUI shows the
 * level, the countdown and the progress.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GameManager4 : MonoBehaviour
{
  /// <summary>
  /// Must both be set in the scene, since PrepareLevel moves them when Start runs.
  /// </summary>
  public GameObject Spawner;
  public GameObject Player;

  public int currentScore4;
  /// <summary>
  /// Refreshed from the "High Score" pref whenever GetCurrentLevelFromPrefs runs, and replaced with
  /// the summed total in CompleteLevel.
  /// </summary>
  public int highScore;





  /// <summary>
  /// Static, so it survives the switch to the game-over scene, where GameOverManager4 shows it with
  /// TargetHuntingCount4. Here it is only reset in Start and compared with the target in
  /// FixedUpdate.
  /// </summary>
  public static int HuntedCount4 = 0;

  public static int TargetHuntingCount4 = 0;
  /// <summary>
  /// Defaults until Start overwrites them from the chosen row; as public static fields they are
  /// readable by other scripts without a reference to this object.
  /// </summary>
  public static int EnemyIdleTime = 10;
  public static float EnemySpeed = 4;

  /// <summary>
  /// Index i holds level i+1, which is why Start subtracts one from the level number. The hunt
  /// target goes up one per level to 10, holds at 10 for levels 10 to 15, then reaches 15 at level
  /// 20.
  /// </summary>
  static List<LevelProperty4> levelProperties = new List<LevelProperty4>()
   {

    new LevelProperty4()
    {
      // LevelTime counts seconds, because FixedUpdate subtracts Time.deltaTime from the copy kept
      // in time.
      LevelNumber=1,
      LevelTime=60,
      TargetHuntingCount4=1,
      EnemyIdleTime=10,
      EnemySpeed=3.6f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=2,
      LevelTime=60,
      TargetHuntingCount4=2,
      EnemyIdleTime=9,
      EnemySpeed=3.65f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=3,
      LevelTime=60,
      TargetHuntingCount4=3,
      EnemyIdleTime=8,
      EnemySpeed=3.7f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=4,
      LevelTime=60,
      TargetHuntingCount4=4,
      EnemyIdleTime=7,
      EnemySpeed=3.75f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=5,
      LevelTime=60,
      TargetHuntingCount4=5,
      EnemyIdleTime=6,
      EnemySpeed=3.8f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }
    ,
    new LevelProperty4()
    {
      LevelNumber=6,
      LevelTime=75,
      TargetHuntingCount4=6,
      EnemyIdleTime=5,
      EnemySpeed=3.85f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }
    ,
    new LevelProperty4()
    {
      LevelNumber=7,
      LevelTime=90,
      TargetHuntingCount4=7,
      EnemyIdleTime=5,
      EnemySpeed=3.9f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }
    ,
    new LevelProperty4()
    {
      LevelNumber=8,
      LevelTime=100,
      TargetHuntingCount4=8,
      EnemyIdleTime=5,
      EnemySpeed=3.95f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }
    ,
    new LevelProperty4()
    {
      LevelNumber=9,
      LevelTime=110,
      TargetHuntingCount4=9,
      EnemyIdleTime=5,
      EnemySpeed=4,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }
    ,
    new LevelProperty4()
    {
      LevelNumber=10,
      LevelTime=120,
      TargetHuntingCount4=10,
      EnemyIdleTime=4,
      EnemySpeed=4.05f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=11,
      LevelTime=130,
      TargetHuntingCount4=10,
      EnemyIdleTime=4,
      EnemySpeed=4.1f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=12,
      LevelTime=140,
      TargetHuntingCount4=10,
      EnemyIdleTime=4,
      EnemySpeed=4.15f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }
    ,
    new LevelProperty4()
    {
      LevelNumber=13,
      LevelTime=150,
      TargetHuntingCount4=10,
      EnemyIdleTime=4,
      EnemySpeed=4.2f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }
    ,
    new LevelProperty4()
    {
      LevelNumber=14,
      LevelTime=160,
      TargetHuntingCount4=10,
      EnemyIdleTime=10,
      EnemySpeed=4.25f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }
    ,
    new LevelProperty4()
    {
      LevelNumber=15,
      LevelTime=170,
      TargetHuntingCount4=10,
      EnemyIdleTime=4,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=16,
      LevelTime=180,
      TargetHuntingCount4=11,
      EnemyIdleTime=4,
      EnemySpeed=2.3f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=17,
      LevelTime=190,
      TargetHuntingCount4=12,
      EnemyIdleTime=4,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=18,
      LevelTime=200,
      TargetHuntingCount4=13,
      EnemyIdleTime=4,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=19,
      LevelTime=210,
      TargetHuntingCount4=14,
      EnemyIdleTime=4,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    },
    new LevelProperty4()
    {
      LevelNumber=20,
      LevelTime=220,
      TargetHuntingCount4=15,
      EnemyIdleTime=3,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=274,y=1.7f,z=171},
      SpawnerPosition=new Vector3(){x=300,y=2,z=300}
    }

  };



  public Text LevelTime;
  public Text Debug;
  public Text LevelText;
  public Text TargetcountText;
  /// <summary>
  /// Remaining seconds, starting from the row's LevelTime. It may dip just under zero on the step
  /// that ends the level.
  /// </summary>
  private float time;


  LevelProperty4 currentLevelProperty;
  /// <summary>
  /// Once true, it freezes the countdown and starts the waitTime delay; this class never sets it
  /// back to false.
  /// </summary>
  private bool levelComplate;
  /// <summary>
  /// When levelComplate is set, FixedUpdate's if/else raises exactly one of these two flags.
  /// </summary>
  bool isStartWinLevel;
  bool isStartFailLevel;
  float waitTime=1;

  /// <summary>
  /// May be left empty, in which case OnGUI changes the skin that is already active.
  /// </summary>
  public GUISkin skin;

  /// <summary>
  /// The level number that OnGUI shows. Above 20 the last row is used, but the label keeps the
  /// stored number.
  /// </summary>
  public static int currentLevel4;

  void Start()
  {
    // The result is 1 or more for any stored value of 0 or above, because GetCurrentLevelFromPrefs
    // turns a missing key or 0 into 1.
    currentLevel4 = GetCurrentLevelFromPrefs();

    // Example: stored 30 uses row 19 (level 20), and stored 4 uses row 3 (level 4).
    if (currentLevel4 >= 20)
    {
      currentLevelProperty = levelProperties[19];
    }
    else
    {
      currentLevelProperty = levelProperties[currentLevel4 - 1];
    }


    if (currentLevelProperty != null)
    {
      PrepareLevel(currentLevelProperty);
    }

    // These fields are what other code reads; FixedUpdate's win test reads the row directly.
    time = currentLevelProperty.LevelTime;

    TargetHuntingCount4 = currentLevelProperty.TargetHuntingCount4;
    EnemyIdleTime = currentLevelProperty.EnemyIdleTime;
    EnemySpeed = currentLevelProperty.EnemySpeed;
    // Static counts outlive scene loads, so any count left from an earlier attempt is cleared
    // here.
    HuntedCount4 = 0;
    isStartWinLevel=false;
    isStartFailLevel=false;
  }

  /// <summary>
  /// Reads the saved level again rather than using currentLevel4 and writes it back plus one, so 4
  /// becomes 5. Beyond 20 it keeps counting up while Start stays on the last row.
  /// </summary>
  public void CompleteLevel()
  {
    int currentLevel4 = GetCurrentLevelFromPrefs();
    currentLevel4++;
    PlayerPrefs.SetInt("rbtlvlcomplate", currentLevel4);
    // Adds the level's score to the stored value; for example, 40 and a score of 30 give 70.
    highScore = ScoreManager.score + PlayerPrefs.GetInt("High Score", highScore);
    PlayerPrefs.SetInt("High Score", highScore);


    ReklamScript.InsterstitialGoster();
    Application.LoadLevel("WinLevel4");
  }

  /// <summary>
  /// Stores nothing, so the next Start loads the same level again.
  /// </summary>
  public void FailedLevel()
  {
    ReklamScript.InsterstitialGoster();
    Application.LoadLevel("GameOver4");
  }


  void PrepareLevel(LevelProperty4 levelProp)
  {
    Spawner.transform.position = levelProp.SpawnerPosition;
    Player.transform.position = levelProp.PlayerPosition;
  }

  /// <summary>
  /// Returns the stored level, with a missing key giving 1 and 0 turned into 1, so Start's index
  /// currentLevel - 1 stays at least 0. It also reloads highScore, keeping the current value when
  /// that key is absent.
  /// </summary>
  public int GetCurrentLevelFromPrefs()
  {
    int currentLevel = PlayerPrefs.GetInt("rbtlvlcomplate", 1);
    highScore = PlayerPrefs.GetInt("High Score", highScore);
    if (currentLevel == 0)
    {
      currentLevel++;
    }
    return currentLevel;
  }

  /// <summary>
  /// Called on the physics step, where Time.deltaTime is the fixed step. Because the timeout test
  /// comes first, a step in which time runs out and the target is met counts as a failure.
  /// </summary>
  void FixedUpdate()
  {
    if (!levelComplate)
    {
      time -= Time.deltaTime;

      if (currentLevelProperty != null && time <= 0)
      {      
        levelComplate=true;
        isStartFailLevel=true;   
      }
      else if(currentLevelProperty != null && currentLevelProperty.TargetHuntingCount4 <= HuntedCount4)
      {
        // Example: level 5 has a target of 5, so the fifth hunt made before the timer reaches zero
        // wins.
        levelComplate=true;
        isStartWinLevel=true;

      }

     }

    if(levelComplate)
    {

      // Waits about one second before loading; each flag is cleared as its load is requested, so
      // the steps before the scene changes do not request it again.
      waitTime -= Time.deltaTime;

      if(isStartFailLevel && waitTime <= 0)
      {
        isStartFailLevel=false;
        FailedLevel();
      }

      if(isStartWinLevel && waitTime  <= 0)
      {
        isStartWinLevel=false;
        CompleteLevel();
      }
    }
  }


  /// <summary>
  /// May run more than once per frame. The shared GUI.skin keeps the colour, alignment and size set
  /// here after this method ends.
  /// </summary>
  void OnGUI()
  {
    if (skin)
    {
      GUI.skin = skin;
    }
    GUI.skin.label.normal.textColor = Color.red;

    GUI.skin.label.alignment = TextAnchor.MiddleLeft;
    GUI.skin.label.fontSize = 30;
    GUI.Label(new Rect(20, 10, 300, 40), "LEVEL " + currentLevel4.ToString());


    GUI.skin.label.fontSize = 30;
    // Example: 0.4 seconds left rounds down, so the label reads REMAINED 0.
    GUI.Label(new Rect(20, 50, 300, 40), "REMAINED " + Mathf.Round(time).ToString());
    GUI.skin.label.fontSize = 30;
    // Example: four hunted against a target of six shows TARGET (4/6).
    GUI.Label(new Rect(20, 90, 300, 40), string.Format("TARGET ({0}/{1})",HuntedCount4,TargetHuntingCount4));

  }



}

/// <summary>
/// One row of the level table. Start keeps the chosen row and copies its values into GameManager4.
/// </summary>
public class LevelProperty4
{
  public Vector3 SpawnerPosition;
  public Vector3 PlayerPosition;
  public Vector3 EnemyPosition;
  public int LevelNumber;
  public int LevelTime;
  public string Mission4;
  public int TargetHuntingCount4;
  public int EnemyIdleTime;
  public float EnemySpeed;
}
