using UnityEngine;

public class PathData : MonoBehaviour 
{
	/// <summary>
	/// Can be negative. At the end, a total above zero grades ORDER.
	/// </summary>
	public int points;
	public bool used;

	public GameObject player;
	
	public CharacterMotor cm;
	public MoralityTracker mt;

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");		//detect player object
		cm = player.GetComponentInChildren<CharacterMotor>();		//detect player in childobjects
		mt = player.GetComponent<MoralityTracker>();

	}
	
	void OnTriggerEnter(Collider other)
	{
		// The used flag makes each path award its points once, even if the player re-enters.
		if(other.gameObject.tag == "Player" && used ==false)						//checks if player has entered the trigger field
		{	
			mt.playerScore += points;
			used = true;
			Debug.Log("Points!");
		}
	}
}
