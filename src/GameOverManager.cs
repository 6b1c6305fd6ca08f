/*
 * Fills the result text from GameManager's static counts, which keep their values across the scene
 * change, and handles the buttons: rate opens the store page, replay restarts Level01 and menu
 * opens Levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour
{
  public Text ScoreText;

  void Start()
  {
    // Example: 3 hunted of a target of 5 gives " YOUR SCORE : 3/5".
    ScoreText.text = string.Format(" YOUR SCORE : {0}/{1}", GameManager.HuntedCount, GameManager.TargetHuntingCount);
  }

  public void Rate_Click()
  {
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bear.hunter.sniper.simulator");
  }
  public void Replay_Click()
  {
    // Uses a preloaded AppLovin interstitial when one is ready; otherwise it falls back to
    // ReklamScript's.
    if (AppLovin.HasPreloadedInterstitial())
    {
      AppLovin.ShowInterstitial();
    }
    else
    {
      ReklamScript.InsterstitialGoster();
    }

    Application.LoadLevel("Level01");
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
