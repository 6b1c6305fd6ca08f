/*
 * Every frame, when the player's health drops to zero or below, shows an interstitial and loads
 * GameOver3.
 */
using UnityEngine;

public class GameOver3 : MonoBehaviour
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
      Application.LoadLevel("GameOver3");
    }
  }
}
