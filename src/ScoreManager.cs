/*
 * Writes the shared static score to this object's Text every frame, resetting it on Awake.
 */
using UnityEngine;
using UnityEngine.UI ;

public class ScoreManager : MonoBehaviour
{
	
	public static int score ;
	
	Text text ;

	void Awake()
	{
		text = GetComponent<Text>() ;
		score = 0 ;
	}

	void Update()
	{
		text.text = "Score: " + score ;
	}
	
}
