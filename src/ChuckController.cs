/*
 * Drives a second character in the same way as AdaController but without a jump. Update turns
 * input into a normalized direction, mouse rotation and a Shift run. FixedUpdate writes the
 * horizontal velocity and keeps the vertical speed that physics produced. E sets the Animator's
 * Punch flag, and Death returns the body to its start position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChuckController : MonoBehaviour
{
    private Animator anim;
	
	public Rigidbody rb;
	public float speedChuck = 200;
	public float jumpForce = 5f;
	public Vector3 jumpy;
    public bool isGrounded;
	private bool isRunning;
	private Vector3 moveDirection;
	private float rotationY = 0F;
	private Vector3 startPosition;
	
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseX;

	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;

	void Awake(){
		rb = gameObject.GetComponent<Rigidbody>();
	}

    void Start()
    {
		if(rb){
			rb.freezeRotation = true;
		}
		// Captured once, so Death always returns to the spawn point rather than to a later
		// position.
		startPosition = rb.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
		float horizontal = Input.GetAxis ("Horizontal");
		float vertical = Input.GetAxis ("Vertical");

		moveDirection = horizontal * transform.right + vertical * transform.forward;
		moveDirection = moveDirection.normalized;

		if (axes == RotationAxes.MouseXAndY)
		{
			// Read the mouse input axis
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;

			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}

		// isGrounded is set by any collision and nothing in this class clears it, so after the
		// first contact Shift can always start a run.
		if(Input.GetKeyDown(KeyCode.LeftShift) && !isRunning && isGrounded){
				speedChuck = speedChuck * 2;
				isRunning = true;
		}

		if(Input.GetKeyUp(KeyCode.LeftShift) && isRunning){
			speedChuck = speedChuck / 2;
			isRunning = false;
		}


		if(Input.GetKeyDown("e")){
			anim = gameObject.GetComponent<Animator>();
			anim.SetBool("Punch", true);
		}
	}

	void Move(){
		Vector3 vitY = new Vector3(0, rb.velocity.y, 0);

        // At the default 0.02 s fixed step, 200 gives 4 units/s, or 8 units/s while running.
        rb.velocity = moveDirection * speedChuck * Time.deltaTime;
        rb.velocity += vitY;
    }
	
	void OnCollisionEnter(Collision collision)
    {
		isGrounded = true;
    }

	
    void FixedUpdate()
    {
		Move();
	}
	void Death(){
		// Reached by name, as Laser's SendMessage("Death") does on trigger entry; the tiny
		// duration makes the move finish on its first frame.
		StartCoroutine(MoveToPosition(rb.transform, startPosition, 0.00001f));

	}
	public IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove)
	{
		var currentPos = transform.position;
		var t = 0f;
		while(t < 1)
		{
			t += Time.deltaTime / timeToMove;
			transform.position = Vector3.Lerp(currentPos, position, t);
			yield return null;
		}
	}
}
