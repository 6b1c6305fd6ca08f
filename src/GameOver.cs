/*
 * Each frame, once the player's health is zero or below, shows an interstitial and loads the
 * GameOver scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
  public PlayerHealth playerHealth;     // Reference to the player's health.

  void Start()
  {
  }

  void Update()
  {
    if (playerHealth.currentHealth <= 0)
    {
      ReklamScript.InsterstitialGoster();
      Application.LoadLevel("GameOver");
    }
  }
}
