using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public float topSpeed = 20;
	public float sprintSpeed = 30f;
	public float runSpeed = 20f;
	public float acceleration = 20;
	public float slowRate = 5;
	
	public float MinForce = 100;		//value of force continiously applied
	public float sprintForce = 100;		//value of forced boost from speed

	/// <summary>
	/// A value of 360 or more disables clamping on that axis. Otherwise the angle stays within plus
	/// or minus half, so 180 gives -90 to 90.
	/// </summary>
	public Vector2 clampInDegrees = new Vector2(360, 180);
	public Vector2 sensitivity = new Vector2(2, 2);
	public Vector2 smoothing = new Vector2(3, 3);
	
	private Vector2 _mouseAbsolute;
	private Vector2 _smoothMouse;
	
	public bool gameInPlay;
	private bool canLook;
	public GameObject characterBody;					//just the images that rotate with the script component
	public bool lockCursor;

	public Vector2 targetDirection;
	public Vector2 targetCharacterDirection;
	
	private GameObject pauseMenu;

	public float timer;

	void Start ()
	{
		// Set target direction to the camera's initial orientation.
		targetDirection = transform.localRotation.eulerAngles;

		// Set target direction for the character body to its inital state.
		if (characterBody)
			targetCharacterDirection = characterBody.transform.localRotation.eulerAngles;

		Time.timeScale = 1;
		canLook = true;

		// Overrides any inspector value of topSpeed so play starts at running speed.
		topSpeed = runSpeed;		//set movement to running speed at start


		gameInPlay = true;
		pauseMenu = GameObject.Find ("PauseMenu UI");
		if (pauseMenu)
		{
			pauseMenu.SetActive(false);
		}		
	}

	void Update ()
	{
		if (gameInPlay)
		{
			MouseLook ();
			
			MovementMotor ();
			LookBack();

		}
		// Polled outside the gameInPlay check so the same key can resume play.
		Pause ();
		
	}
	
	/// <summary>
	/// Holds speed to topSpeed and pushes forward with MinForce. Each Sprint press raises topSpeed
	/// toward sprintSpeed by at most acceleration, so with the defaults one press goes from 20 to
	/// 30.
	/// </summary>
	void MovementMotor ()
	{
		// Checks if vectorx,y,z is going beyond the top speed (maxVelocityChange) - Clamp values to a max
		characterBody.rigidbody.velocity = Vector3.ClampMagnitude (characterBody.rigidbody.velocity, topSpeed);
		
		//apply constant forward force
		characterBody.constantForce.relativeForce = new Vector3 (0,0,MinForce);

		if(Input.GetButtonDown("Sprint"))
		{

			// Marks the last sprint press. Slowing starts slowRate seconds after it.
			timer = Time.time;

			//move toward the value of adjusting it - Smooth acceleration
			topSpeed = Mathf.MoveTowards(topSpeed, sprintSpeed, acceleration);
			
			characterBody.rigidbody.AddRelativeForce(0f, 0f, sprintForce);

		}

		//Limit sprint duration
		if( Time.time > timer + slowRate )
		{
			// Drops 5 units per second, so returning from 30 to 20 takes 2 seconds.
			topSpeed = Mathf.MoveTowards(topSpeed, runSpeed, 5 * Time.deltaTime);
		}


	}

	/// <summary>
	/// Turns 180 degrees around world up on press and back on release. Mouse look is suspended
	/// meanwhile so it cannot overwrite the rotation.
	/// </summary>
	void LookBack ()
	{
		if (Input.GetButtonDown ("Look Back"))
		{
			canLook = false;
			transform.Rotate(new Vector3 (0f, 180f, 0f), Space.World);
		}

		if (Input.GetButtonUp ("Look Back"))
		{
			transform.Rotate (new Vector3 (0f, 180f, 0f), Space.World);
			canLook = true;
		}
	}


	void MouseLook ()
	{
		if (canLook) 
		{
			Screen.lockCursor = lockCursor;

			//Converts Euler angles to Quaternions
			var targetOrientation = Quaternion.Euler (targetDirection);
			var targetCharacterOrientation = Quaternion.Euler (targetCharacterDirection);
			
			//detects mouse activity
			var mouseDelta = new Vector2 (Input.GetAxisRaw ("Mouse X"), Input.GetAxisRaw ("Mouse Y"));
			
			// With the defaults, a raw delta of 1 scales to 6. The first frame yields 2
			// (sensitivity alone), and held input converges toward 6.
			mouseDelta = Vector2.Scale (mouseDelta, new Vector2 (sensitivity.x * smoothing.x, sensitivity.y * smoothing.y));
			
			_smoothMouse.x = Mathf.Lerp (_smoothMouse.x, mouseDelta.x, 1f / smoothing.x);
			_smoothMouse.y = Mathf.Lerp (_smoothMouse.y, mouseDelta.y, 1f / smoothing.y);
			
			_mouseAbsolute += _smoothMouse;
			
			// If limiting the camera to only 360 degrees of horizontal motion, then...	
			if (clampInDegrees.x < 360) {
				// Restrict the camera within that range.
				_mouseAbsolute.x = Mathf.Clamp (_mouseAbsolute.x, -clampInDegrees.x * 0.5f, clampInDegrees.x * 0.5f); }
			
			//! X rotation applied to the camera object.
			var xRotation = Quaternion.AngleAxis (-_mouseAbsolute.y, targetOrientation * Vector3.right);
			transform.localRotation = xRotation;
			
			// If limiting the camera to only 180 degrees of vertical motion, then...
			if (clampInDegrees.y < 360) {
				// Restrict the camera within that range.
				_mouseAbsolute.y = Mathf.Clamp (_mouseAbsolute.y, -clampInDegrees.y * 0.5f, clampInDegrees.y * 0.5f); }
			// Applying the start orientation last keeps pitch relative to the initial pose.
			transform.localRotation *= targetOrientation;

			// If a character body is set,
			if (characterBody) {
				// Y rotation applied to the character body.
				var yRotation = Quaternion.AngleAxis (_mouseAbsolute.x, characterBody.transform.up);
				// With a body set, yaw turns the body while the camera only pitches.
				characterBody.transform.localRotation = yRotation;
				characterBody.transform.localRotation *= targetCharacterOrientation; } 
			else {
				// Y rotation applied to the camera object.
				var yRotation = Quaternion.AngleAxis (_mouseAbsolute.x, transform.InverseTransformDirection (Vector3.up));
				transform.localRotation *= yRotation;
			}
		}
	}
	
	
	/// <summary>
	/// Toggles play and looking together, showing the menu only while paused.
	/// </summary>
	void Pause()
	{
		if (Input.GetButtonDown ("Pause"))
		{
			gameInPlay = !gameInPlay;
			canLook = !canLook;
			pauseMenu.SetActive(!gameInPlay);
		}
	}
	
	public void Quit_Button()
	{
		Application.LoadLevel (0);
	}
	
	public void Restart()
	{
		Application.LoadLevel (Application.loadedLevelName);
	}

}
