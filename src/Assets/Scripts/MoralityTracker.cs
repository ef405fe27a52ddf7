/*
 * Keeps the morality score and a countdown that runs only during play, shows the countdown on the
 * Timer text, and loads scene 0 when it expires.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoralityTracker : MonoBehaviour
{
	public int playerScore;
	public GameObject timerGUI;
	public float timeLimit =  120; //time in seconds

	void Start ()
	{
		timerGUI = GameObject.Find ("Timer");
		playerScore = 0;
	}

	void Update ()
	{
		if(gameObject.GetComponentInChildren<CharacterMotor>().gameInPlay)
			timeLimit -= Time.deltaTime;

		if(timeLimit > 0)
		{
			GameObject timerUI = GameObject.Find ("Timer");
			Text timerTxt = timerUI.GetComponent<Text>();
			// F0 rounds to whole seconds, so 119.6 shows as 120.
			timerTxt.text = timeLimit.ToString("F0");
		}

		if(timeLimit <= 0)
		{
			Application.LoadLevel(0);

		}
	
	}
}
