/*
 * Handles uGUI button callbacks: loading the first level, quitting, opening a store page, and
 * switching between a start panel and a question panel.
 */
using UnityEngine;
using UnityEngine.UI ;

public class MenuManager : MonoBehaviour {
	public Image QuestionPanel ;
	public Image StartPanel ;
	private bool QuestionPanelEnabled = false ;
	private bool StartPanelEnabled = true ;

	public void Start_Click()
	{
		Application.LoadLevel ("Level01")	;
	}

	public void Quit_Click()
	{
		Application.Quit()	;
	}

	public void More_Click()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio")	;
	}

	public void ShowQuestionPanel_Clic()
	{
		// Each switch sets the bool, the Image component and its GameObject together, so the two
		// panels always end in opposite states.
		StartPanelEnabled = false ;
		StartPanel.enabled = StartPanelEnabled ;
		StartPanel.gameObject.active = StartPanelEnabled ;
		QuestionPanelEnabled = true ;
		QuestionPanel.enabled = QuestionPanelEnabled ;
		QuestionPanel.gameObject.active = QuestionPanelEnabled ;
	}

	public void ShowStartPanel_Click()
	{
		QuestionPanelEnabled = false ;
		QuestionPanel.enabled = QuestionPanelEnabled ;
		QuestionPanel.gameObject.active = QuestionPanelEnabled ;
		StartPanelEnabled = true ;
		StartPanel.enabled = StartPanelEnabled ;
		StartPanel.gameObject.active = StartPanelEnabled ;
	}
}
