using UnityEngine;

/// <summary>
/// Game-over screen that offers replay or a return to the main menu.
/// </summary>
public class GameOverMenu : MonoBehaviour {
	
	public Texture2D replay;
	public Texture2D mainmenu;
	public Texture2D loading;
	public Texture2D dot;
	public Texture2D gameover;
	private bool isLoading = false;
	public bool wantToExit = false;
	public Texture2D bg1;
	// Use this for initialization

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only in the frame the key goes down, so one press requests one load.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
				Application.LoadLevel("Main");
			
		}
	}

	void OnGUI()
	{
		// When wantToExit is set, nothing is drawn here, not even the background.
		if(!wantToExit)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), bg1);
			
			GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.15f), gameover);
			
			// The "label" style shows only the texture, without the default button frame.
			if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.15f), replay, "label"))
			{
				Application.LoadLevel("Levels");
			}	
			
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.15f), mainmenu, "label"))
			{
				Application.LoadLevel("Main");
			}		
		}
	}
}
