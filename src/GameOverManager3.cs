/*
 * Writes GameManager3's static hunted and target counts into the score text after the scene
 * change, and handles the buttons: replay reloads Level03, rate opens the store page and menu goes
 * to Levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager3 : MonoBehaviour
{
  public Text ScoreText;

  void Start()
  {
    // Example: 5 hunted of a target of 5 reads " YOUR SCORE : 5/5".
    ScoreText.text = string.Format(" YOUR SCORE : {0}/{1}", GameManager3.HuntedCount3, GameManager3.TargetHuntingCount3);
  }

  public void Replay_Click()
  {
    // If AppLovin has an interstitial preloaded, that one is shown; otherwise ReklamScript's is
    // shown.
    if (AppLovin.HasPreloadedInterstitial())
    {
      AppLovin.ShowInterstitial();
    }
    else
    {
      ReklamScript.InsterstitialGoster();
    }
    Application.LoadLevel("Level03");
  }
  public void Rate_Click()
  {
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bear.hunter.sniper.simulator");
  }
  public void Menu_Click()
  {
    if (AppLovin.HasPreloadedInterstitial())
    {
      AppLovin.ShowInterstitial();
    }
    else
    {
      ReklamScript.InsterstitialGoster();
    }
    Application.LoadLevel("Levels");
  }
}
