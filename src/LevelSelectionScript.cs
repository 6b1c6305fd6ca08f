/*
 * Draws a full-screen level picker with immediate-mode GUI. Escape, or picking one of three
 * environments, first shows an interstitial and then calls Application.LoadLevel. The interstitial
 * is AppLovin's if one is preloaded, otherwise ReklamScript.InsterstitialGoster is called. A
 * fourth button wipes PlayerPrefs.
 */
using UnityEngine;
public class LevelSelectionScript : MonoBehaviour {
	
	public Texture2D bg;
	public Texture2D title;
	public Texture2D env1;
	public Texture2D env2;
	public Texture2D env3;
	public Texture2D clearprefs;
	
	// Use this for initialization
	void Start () {
		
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
				Application.LoadLevel("Main");
			
		}
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), bg);
		GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.13f, Screen.width * 0.35f, Screen.height * 0.15f), title);
		
		
			// The "label" style shows only the texture, and sizes are screen fractions: on
			// 1280x720 this button is 384x288 pixels at (25.6, 288).
			if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.4f), env1, "label"))
			{
				if (AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}else{
				ReklamScript.InsterstitialGoster();
			}
				Application.LoadLevel("Level01");
			}		
			
			if (GUI.Button(new Rect(Screen.width * 0.68f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.4f), env2, "label"))
			{
				if (AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}else{
				ReklamScript.InsterstitialGoster();
			}
				Application.LoadLevel("Level02");
			}		
			
			if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.6f, Screen.width *0.3f, Screen.height * 0.4f), env3, "label"))
			{
				if (AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}else{
				ReklamScript.InsterstitialGoster();
			}
				Application.LoadLevel("Level03");
			}		
			
			if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.13f, Screen.width * 0.35f, Screen.height * 0.15f), clearprefs, "label"))
			{
				// This deletes every stored PlayerPrefs key, not just level data, and the picker
				// stays on this screen.
				PlayerPrefs.DeleteAll();
			}		
			
			
		
	}
}
