using UnityEngine;
using UnityEngine.UI;	 //allows text


public class EndLevel : MonoBehaviour
{
	public GameObject player;

	public CharacterMotor cm;
	public MoralityTracker mt;
	public GameObject endUI;

	public GameObject chaos;
	public GameObject order;

	/// <summary>
	/// Each object is found before being hidden because GameObject.Find returns only active
	/// objects.
	/// </summary>
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");		//detect player object

		chaos = GameObject.Find ("Chaos");
		chaos.SetActive (false);

		order = GameObject.Find ("Order");
		order.SetActive (false);

		cm = player.GetComponentInChildren<CharacterMotor>();		//detect player in childobjects
		mt = player.GetComponent<MoralityTracker>();

		endUI = GameObject.Find ("End UI");

		endUI.SetActive (false);
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")						//checks if player has entered the trigger field
		{

			cm.gameInPlay = false;									//Disable player inputs


			//Position UI 

			GameObject cameraMain = GameObject.Find("CharacterCamera");

			// Pulls the camera 5 units back along its own forward axis before aiming it at the
			// player.
			cameraMain.transform.Translate(0f, 0f, -5f);

			cameraMain.transform.LookAt(player.transform.position);


			//Test if player has more points on good or bad side 
			//and return the correct UI
			endUI.SetActive(true);

			// Looked up after End UI is activated, since Find ignores inactive objects.
			GameObject results = GameObject.Find ("Results");
			Text resultText = results.GetComponent<Text>();

			// A score of exactly zero is graded CHAOS.
			if(mt.playerScore > 0)
			{
				resultText.text = "You Have Been Graded: ORDER!";
				order.SetActive(true);

			}
			else
			{
				resultText.text = "You Have Been Graded: CHAOS!";
				chaos.SetActive(true);
			}


		}
	}
}
