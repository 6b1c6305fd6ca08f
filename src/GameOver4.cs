/*
 * Every frame, when the player's health is zero or lower, shows an interstitial and loads
 * GameOver4.
 */
using UnityEngine;

public class GameOver4 : MonoBehaviour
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
      Application.LoadLevel("GameOver4");
    }
  }
}
