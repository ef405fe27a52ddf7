using UnityEngine;

public class Detection : MonoBehaviour
{
	public GameObject clock;
	public GameObject player;
	
	private Enemy_Clockwork script;
	public bool isMain;

	void Start ()
	{
		script = clock.GetComponent<Enemy_Clockwork>();
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Only a zone not marked main hands the player to its clockwork as the chase target.
		if( other.gameObject.tag == "Player" && isMain != true )			//Notice when the player has entered the trigger zone
		{
			script.target = player;
		}
	}
}
