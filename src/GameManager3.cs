/*
 * Runs one level of this mode. Start reads the saved level from PlayerPrefs, picks that row of a
 * fixed 20-row table, moves the spawner and player to the row's positions and copies its limits
 * into fields, several of them static. FixedUpdate counts the clock down: running out of time
 * fails the level, and reaching the hunt target wins it. About a second later it either saves the
 * next level number and a summed score and loads the win scene, or loads the game-over scene,
 * showing an interstitial first in both cases. OnGUI draws the level, the remaining time and the
 * target progress.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GameManager3 : MonoBehaviour
{
  /// <summary>
  /// Both references must be assigned in the scene, because PrepareLevel moves them during Start.
  /// </summary>
  public GameObject Spawner;
  public GameObject Player;

  public int currentScore3;
  /// <summary>
  /// Reloaded from the "High Score" pref by GetCurrentLevelFromPrefs and overwritten with the
  /// summed total in CompleteLevel.
  /// </summary>
  public int highScore;





  /// <summary>
  /// Static, so it keeps its value when the game-over scene loads and GameOverManager3 shows it
  /// against TargetHuntingCount3. This class only resets it in Start and compares it with the
  /// target in FixedUpdate.
  /// </summary>
  public static int HuntedCount3 = 0;

  public static int TargetHuntingCount3 = 0;
  /// <summary>
  /// These hold defaults until Start copies the chosen row into them; being public static, other
  /// scripts can read the current level's values without a reference to this component.
  /// </summary>
  public static int EnemyIdleTime = 10;
  public static float EnemySpeed = 4;

  /// <summary>
  /// Row i holds level i+1, so Start indexes it with the level number minus one. Targets rise by
  /// one per level up to 10 at level 10, stay at 10 through level 15, then climb to 15 at level 20.
  /// </summary>
  static List<LevelProperty3> levelProperties = new List<LevelProperty3>()
  {

    new LevelProperty3()
    {
      // LevelTime is in seconds, since FixedUpdate subtracts Time.deltaTime from the copy of it.
      LevelNumber=1,
      LevelTime=60,
      TargetHuntingCount3=1,
      EnemyIdleTime=10,
      EnemySpeed=3.6f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=2,
      LevelTime=60,
      TargetHuntingCount3=2,
      EnemyIdleTime=9,
      EnemySpeed=3.65f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=3,
      LevelTime=60,
      TargetHuntingCount3=3,
      EnemyIdleTime=8,
      EnemySpeed=3.7f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=4,
      LevelTime=60,
      TargetHuntingCount3=4,
      EnemyIdleTime=7,
      EnemySpeed=3.75f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=5,
      LevelTime=60,
      TargetHuntingCount3=5,
      EnemyIdleTime=6,
      EnemySpeed=3.8f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }
    ,
    new LevelProperty3()
    {
      LevelNumber=6,
      LevelTime=75,
      TargetHuntingCount3=6,
      EnemyIdleTime=5,
      EnemySpeed=3.85f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }
    ,
    new LevelProperty3()
    {
      LevelNumber=7,
      LevelTime=90,
      TargetHuntingCount3=7,
      EnemyIdleTime=5,
      EnemySpeed=3.9f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }
    ,
    new LevelProperty3()
    {
      LevelNumber=8,
      LevelTime=100,
      TargetHuntingCount3=8,
      EnemyIdleTime=5,
      EnemySpeed=3.95f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }
    ,
    new LevelProperty3()
    {
      LevelNumber=9,
      LevelTime=110,
      TargetHuntingCount3=9,
      EnemyIdleTime=5,
      EnemySpeed=4,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }
    ,
    new LevelProperty3()
    {
      LevelNumber=10,
      LevelTime=120,
      TargetHuntingCount3=10,
      EnemyIdleTime=4,
      EnemySpeed=4.05f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=11,
      LevelTime=130,
      TargetHuntingCount3=10,
      EnemyIdleTime=4,
      EnemySpeed=4.1f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=12,
      LevelTime=140,
      TargetHuntingCount3=10,
      EnemyIdleTime=4,
      EnemySpeed=4.15f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }
    ,
    new LevelProperty3()
    {
      LevelNumber=13,
      LevelTime=150,
      TargetHuntingCount3=10,
      EnemyIdleTime=4,
      EnemySpeed=4.2f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }
    ,
    new LevelProperty3()
    {
      LevelNumber=14,
      LevelTime=160,
      TargetHuntingCount3=10,
      EnemyIdleTime=10,
      EnemySpeed=4.25f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }
    ,
    new LevelProperty3()
    {
      LevelNumber=15,
      LevelTime=170,
      TargetHuntingCount3=10,
      EnemyIdleTime=4,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=16,
      LevelTime=180,
      TargetHuntingCount3=11,
      EnemyIdleTime=4,
      EnemySpeed=2.3f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=17,
      LevelTime=190,
      TargetHuntingCount3=12,
      EnemyIdleTime=4,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=18,
      LevelTime=200,
      TargetHuntingCount3=13,
      EnemyIdleTime=4,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=19,
      LevelTime=210,
      TargetHuntingCount3=14,
      EnemyIdleTime=4,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    },
    new LevelProperty3()
    {
      LevelNumber=20,
      LevelTime=220,
      TargetHuntingCount3=15,
      EnemyIdleTime=3,
      EnemySpeed=4.3f,
      PlayerPosition=new Vector3(){x=369,y=1.5f,z=200},
      SpawnerPosition=new Vector3(){x=300,y=2,z=370}
    }

  };



  public Text LevelTime;
  public Text Debug;
  public Text LevelText;
  public Text TargetcountText;
  /// <summary>
  /// Seconds left. It starts at the row's LevelTime and can end slightly below zero on the step
  /// that fails the level.
  /// </summary>
  private float time;


  LevelProperty3 currentLevelProperty;
  /// <summary>
  /// Set once the outcome is decided. It stops the countdown and starts the waitTime delay, and
  /// nothing in this class clears it again.
  /// </summary>
  private bool levelComplate;
  /// <summary>
  /// The if/else in FixedUpdate sets exactly one of these two flags when levelComplate becomes
  /// true.
  /// </summary>
  bool isStartWinLevel;
  bool isStartFailLevel;
  float waitTime=1;

  /// <summary>
  /// Optional; when it is unassigned, OnGUI styles whatever GUI.skin is already active.
  /// </summary>
  public GUISkin skin;

  /// <summary>
  /// This is the level number that OnGUI shows. It can exceed 20, and then the level 20 row is
  /// played while the label still shows the stored number.
  /// </summary>
  public static int currentLevel3;

  void Start()
  {
    // This is at least 1 whenever the stored value is 0 or more, because GetCurrentLevelFromPrefs
    // maps a missing key and 0 to 1.
    currentLevel3 = GetCurrentLevelFromPrefs();

    // Example: a stored 25 selects row 19 (the level 20 settings), and a stored 7 selects row 6,
    // which is level 7.
    if (currentLevel3 >= 20)
    {
      currentLevelProperty = levelProperties[19];
    }
    else
    {
      currentLevelProperty = levelProperties[currentLevel3 - 1];
    }


    if (currentLevelProperty != null)
    {
      PrepareLevel(currentLevelProperty);
    }

    // The rest of the game reads these copies; the win check in FixedUpdate reads the row itself.
    time = currentLevelProperty.LevelTime;
    TargetHuntingCount3 = currentLevelProperty.TargetHuntingCount3;
    EnemyIdleTime = currentLevelProperty.EnemyIdleTime;
    EnemySpeed = currentLevelProperty.EnemySpeed;
    // Static fields keep their values across scene loads, so the count from an earlier attempt is
    // cleared here.
    HuntedCount3 = 0;
    isStartWinLevel=false;
    isStartFailLevel=false;
  }

  /// <summary>
  /// Re-reads the saved level instead of using currentLevel3 and stores it plus one, so finishing
  /// with 7 saved stores 8. Past 20 the number keeps growing, while Start keeps using the last row.
  /// </summary>
  public void CompleteLevel()
  {
    int currentLevel3 = GetCurrentLevelFromPrefs();
    currentLevel3++;
    PlayerPrefs.SetInt("rbtlvlcomplate3", currentLevel3);
    // Adds the level's score to the stored score. Example: stored 50 and a score of 30 give 80.
    highScore = ScoreManager.score + PlayerPrefs.GetInt("High Score", highScore);
    PlayerPrefs.SetInt("High Score", highScore);


    ReklamScript.InsterstitialGoster();
    Application.LoadLevel("WinLevel3");
  }

  /// <summary>
  /// Saves nothing, so the next Start replays the same level.
  /// </summary>
  public void FailedLevel()
  {
    ReklamScript.InsterstitialGoster();
    Application.LoadLevel("GameOver3");
  }


  void PrepareLevel(LevelProperty3 levelProp)
  {
    Spawner.transform.position = levelProp.SpawnerPosition;
    Player.transform.position = levelProp.PlayerPosition;
  }

  /// <summary>
  /// Returns the saved level, giving 1 when the key is missing and 1 instead of 0, so that Start's
  /// index currentLevel - 1 is not negative. As a side step it reloads highScore, keeping the
  /// current value when that key is missing.
  /// </summary>
  public int GetCurrentLevelFromPrefs()
  {
    int currentLevel = PlayerPrefs.GetInt("rbtlvlcomplate3", 1);
    highScore = PlayerPrefs.GetInt("High Score", highScore);
    if (currentLevel == 0)
    {
      currentLevel++;
    }
    return currentLevel;
  }

  /// <summary>
  /// Runs on the physics step, where Time.deltaTime returns the fixed step length. The clock is
  /// tested before the target, so when time runs out on the same step that the target is reached,
  /// the level fails.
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
      else if(currentLevelProperty != null && currentLevelProperty.TargetHuntingCount3 <= HuntedCount3)
      {
        // Example: at level 3 the target is 3, so the third hunt with time still above zero wins.
        levelComplate=true;
        isStartWinLevel=true;

      }

     }

    if(levelComplate)
    {

      // waitTime starts at 1, so the result scene loads about one second after the outcome is
      // decided; each flag is cleared as its scene is requested, so it is requested once.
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
  /// Can run several times per frame. GUI.skin is shared, so the colour, alignment and size written
  /// here stay on its label style after this method returns.
  /// </summary>
  void OnGUI()
  {
    if (skin)
    {
      GUI.skin = skin;
    }
    GUI.skin.label.normal.textColor = Color.blue;

    GUI.skin.label.alignment = TextAnchor.MiddleLeft;
    GUI.skin.label.fontSize = 30;
    GUI.Label(new Rect(20, 110, 300, 40), "LEVEL " + currentLevel3.ToString());


    GUI.skin.label.fontSize = 30;
    // Example: 12.6 seconds left is shown as REMAINED 13.
    GUI.Label(new Rect(20, 150, 300, 40), "REMAINED " + Mathf.Round(time).ToString());
    GUI.skin.label.fontSize = 30;
    // Example: two hunted against a target of three is shown as TARGET (2/3).
    GUI.Label(new Rect(20, 190, 300, 40), string.Format("TARGET ({0}/{1})",HuntedCount3,TargetHuntingCount3));

  }



}

/// <summary>
/// One row of the level table. Start keeps a reference to the chosen row and copies its values into
/// GameManager3's fields.
/// </summary>
public class LevelProperty3
{
  public Vector3 SpawnerPosition;
  public Vector3 PlayerPosition;
  public Vector3 EnemyPosition;
  public int LevelNumber;
  public int LevelTime;
  public string Mission;
  public int TargetHuntingCount3;
  public int EnemyIdleTime;
  public float EnemySpeed;
}
