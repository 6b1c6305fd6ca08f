/*
 * Runs the main menu with immediate-mode GUI: a background, links that open web pages, and one of
 * two panels chosen by wantToExit. Escape shows an interstitial (AppLovin's if preloaded, else
 * ReklamScript's) and sets wantToExit. That swaps the logo, play, more-games and share buttons for
 * an exit prompt. Yes starts a coroutine that quits after one second. No clears the flag, so the
 * normal panel returns.
 */
using UnityEngine;
using System.Collections;
public class MainMenuScript : MonoBehaviour {
	
	public Texture2D playBtn;
	public Texture2D moreGamesBtn;
	public Texture2D loading;
	public Texture2D dot;
	public Texture2D logo;
	public Texture2D shareBtn;
	public Texture2D MoregamesBtn;
	
	private bool isLoading = false;
	public bool wantToExit = false;
	
	public Texture2D bg;
	public Texture2D best;
	public Texture2D animal;
	public Texture2D redirect;
	public Texture2D boar;
	public Texture2D privacy;
	
	public Texture2D textLabel;
	public Texture2D yesBtn;
	
	public Texture2D noBtn;
	
	public Texture2D rateUsBtn;
	public GameObject soundObj;
	// Use this for initialization
	void Start () {
		
		// Restores normal game speed, because the one-second wait before quitting counts scaled
		// time and would stall if the scale were left at zero.
		Time.timeScale = 1f; //normal
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}else{
				ReklamScript.InsterstitialGoster();
			}
				wantToExit = true; 
			
		}
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), bg);
		if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.15f, Screen.width * 0.2f, Screen.height * 0.1f), best, "label"))
			{
			}	
			
			if (GUI.Button(new Rect(Screen.width * 0.74f, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height * 0.1f), privacy, "label"))
			{
				 Application.OpenURL("http://studio.example/privacy.html");
			}	
		
		
		if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.25f), animal, "label"))
			{
				 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.animal.hunting.expert");
			}	
			
		if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.75f, Screen.width * 0.25f, Screen.height * 0.25f), boar, "label"))
			{
				 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.boar.hunter.sniper2016");
			}	
		
		// Both blocks test the flag in the same OnGUI pass, so a click on "no" clears it before
		// the second test and the normal panel is drawn in that same pass.
		if(wantToExit)
		{
			
			GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.15f, Screen.width * 0.3f, Screen.height * 0.15f), textLabel);
			
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.15f), yesBtn, "label"))
			{
				// Every click starts another coroutine, and each one ends in Application.Quit one
				// scaled second later.
				StartCoroutine(waitToQuit());
			}	
			
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.15f), noBtn, "label"))
			{
				wantToExit = false;
			}	
			if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.25f, Screen.width * 0.25f, Screen.height * 0.25f), redirect, "label"))
			{
				 Application.OpenURL("http://studio.example/redirect.html");
			}	
			
		}
		if(wantToExit == false)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.15f), logo);
			
			
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.15f), playBtn, "label"))
			{
				Application.LoadLevel("Levels");
			}	
			
			
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.15f), moreGamesBtn, "label"))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
			}
			
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.15f), shareBtn, "label"))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bear.hunter.sniper.simulator");
			}
		}
	}
	
	IEnumerator waitToQuit()
	{
		// WaitForSeconds counts scaled time, so this delay depends on Start having set timeScale
		// to 1.
		yield return new WaitForSeconds(1);
		
		Application.Quit();
	}
}
