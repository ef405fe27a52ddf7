/*
 * Menu button handlers: Start loads scene 1 and Quit closes the application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	public void Start_Button()
	{
		Application.LoadLevel (1);			
	}
	
	public void Quit_Button()
	{
		
		Application.Quit ();
	}
}
