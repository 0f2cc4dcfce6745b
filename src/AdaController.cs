/*
 * Drives a physics-based character from keyboard and mouse. Update reads input each frame: it
 * stores a normalized move direction, turns the body with the mouse, doubles or halves speed with
 * Left Shift, and records a Space press. FixedUpdate then writes the horizontal velocity from that
 * direction, keeps the current vertical velocity, and applies a jump impulse when the character is
 * grounded. Death returns the body to where it stood at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdaController : MonoBehaviour
{
	private Animator anim;
    private GameObject Body;

	public Rigidbody rb;
	public float speed = 500;
	public float jumpForce = 5f;
	public Vector3 jumpy;
    public bool isGrounded;
	private bool isRunning;
	private bool jumpPressed;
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
		Body = GameObject.Find("ADA-Body");
		if(rb){
			rb.freezeRotation = true;
		}
		startPosition = rb.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
		float horizontal = Input.GetAxis ("Horizontal");
		float vertical = Input.GetAxis ("Vertical");

		moveDirection = horizontal * transform.right + vertical * transform.forward;
		// Normalizing keeps diagonal input as fast as straight input; with no input the zero
		// vector stays zero.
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
			// A run can start only on the ground: 500 becomes 1000, and releasing Shift halves it
			// back to 500.
			if(Input.GetKeyDown(KeyCode.LeftShift) && !isRunning && isGrounded){
				speed = speed * 2;
				isRunning = true;
			}
			if(Input.GetKeyUp(KeyCode.LeftShift) && isRunning){
				speed = speed / 2;
				isRunning = false;
			}
			// Kept for the next physics step, which may come later than this frame.
			if(Input.GetKeyDown(KeyCode.Space))
				jumpPressed = true;
		}
	void Move(){
		Vector3 vitY = new Vector3(0, rb.velocity.y, 0);

        // Inside FixedUpdate, deltaTime is the fixed step, 0.02 s by default, so a speed of 500
        // gives 10 units/s.
        rb.velocity = moveDirection * speed * Time.deltaTime;
        rb.velocity += vitY;
    }

	void OnCollisionEnter(Collision collision)
    {
		isGrounded = true;
    }

    void jump(){
		// These assignments replace any inspector values on every step, so the impulse is always
		// (0, 40, 0).
		jumpForce = 20f;
		jumpy = new Vector3(0, 2, 0);
		if (jumpPressed && isGrounded)
        {
            rb.AddForce(jumpy * jumpForce, ForceMode.Impulse);
            isGrounded = false;
        }
		jumpPressed = false;
	}

    void FixedUpdate()
    {
		Move();
		jump();
	}

	void Death(){
		// With a duration of 0.00001 s, t far exceeds 1 on the first frame and Lerp clamps to the
		// target, so the return finishes at once.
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
