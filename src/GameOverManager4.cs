/*
 * Puts GameManager4's static hunted and target counts, still set from the level scene, into the
 * score text, and handles the buttons: replay reloads Level04, menu loads Levels and rate opens a
 * store page.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager4 : MonoBehaviour
{
  public Text ScoreText;

  void Start()
  {
    // Example: 1 hunted of a target of 3 shows " YOUR SCORE : 1/3".
    ScoreText.text = string.Format(" YOUR SCORE : {0}/{1}", GameManager4.HuntedCount4, GameManager4.TargetHuntingCount4);
  }

  public void Replay_Click()
  {
    // A preloaded AppLovin interstitial is shown when available; otherwise ReklamScript shows one.
    if (AppLovin.HasPreloadedInterstitial())
    {
      AppLovin.ShowInterstitial();
    }
    else
    {
      ReklamScript.InsterstitialGoster();
    }

    Application.LoadLevel("Level04");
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

  public void Rate_Click()
  {
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.real.bear.hunter.sniper.shooting");
  }
}
