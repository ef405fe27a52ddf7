/*
 * Steers toward its target by facing it and pushing forward each LateUpdate, only while the
 * target's CharacterMotor reports play. isMain instances target the Player at start, and touching
 * the Player reloads scene 0.
 */
using UnityEngine;

public class Enemy_Clockwork : MonoBehaviour
{
	public GameObject target;
	public float accerleration;
	public float maxSpeed;

	public bool isMain;

	void Start()
	{
		if(isMain)
		{
		target = GameObject.FindGameObjectWithTag("Player");
		}
	}

	void LateUpdate ()
	{
		if(target)
		{
		CharacterMotor cm = target.GetComponentInChildren<CharacterMotor>();


			if(cm.gameInPlay)
			{
			Follow ();
			}
		
		}
	}

	void Follow()
	{
		if(target)
		{


			transform.LookAt(target.transform.position);
			rigidbody.AddRelativeForce(0f, 0f, accerleration);

			// The cap runs after the push, so added force never carries speed past maxSpeed.
			rigidbody.velocity = Vector3.ClampMagnitude (rigidbody.velocity, maxSpeed);
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Player")
		{
			Application.LoadLevel(0);
		}
	}
}
