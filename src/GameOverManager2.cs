/*
 * Shows GameManager2's static hunted and target counts, which survive the scene load, as the
 * score, and handles the buttons: rate opens the store page, replay reloads Level02 and menu loads
 * Levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager2 : MonoBehaviour
{
  public Text ScoreText;

  void Start()
  {
    // Example: 2 hunted of a target of 4 reads " YOUR SCORE : 2/4".
    ScoreText.text = string.Format(" YOUR SCORE : {0}/{1}", GameManager2.HuntedCount2, GameManager2.TargetHuntingCount2);
  }

  public void Rate_Click()
  {
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bear.hunter.sniper.simulator");
  }
  public void Replay_Click()
  {
    // A ready AppLovin interstitial is preferred; without one, ReklamScript shows its own.
    if (AppLovin.HasPreloadedInterstitial())
    {
      AppLovin.ShowInterstitial();
    }
    else
    {
      ReklamScript.InsterstitialGoster();
    }
    Application.LoadLevel("Level02");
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
