/*
 * Tracks hit points starting from startingHealth and marks death once they reach zero or below.
 */
using UnityEngine;
 
 
public class PlayerHealth : MonoBehaviour {
	
	public int startingHealth = 100;
	
	public int currentHealth;
	
	bool isDead = false;
	bool damaged = false;
	
	 
	void Awake () {
	   currentHealth = startingHealth;
	}
	 
	 
	public void TakeDamage(int amount)
	 {
	   damaged = true;
	 	
	   currentHealth -= amount;
	   
	   // isDead stops Death repeating on later hits.
	   if(currentHealth <= 0 && !isDead)
	    {
		  Death();
	   }
	}
	 
	void Death () {
	  isDead=true;
	}  
   
}
