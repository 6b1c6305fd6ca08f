/*
 * Each frame, once the player's health reaches zero or less, shows an interstitial and loads
 * GameOver2.
 */
using UnityEngine;

public class GameOver2 : MonoBehaviour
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
      Application.LoadLevel("GameOver2");
    }
  }
}
