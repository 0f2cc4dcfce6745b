using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player controller for Phantom. It flies up and down with R and F instead of jumping.
/// </summary>
public class PhantomController : MonoBehaviour
{
	public Rigidbody rb;
	public float speed = 500;
	public Vector3 jumpy;
    public bool isGrounded;
	public float Haut;
	public float Bas;
	private bool isRunning;
	private Vector3 moveDirection;
	private float rotationY = 0F;
	/// <summary>
	/// Vertical speed in units per second: 5 while R is held, -5 while F is held, and 0 otherwise.
	/// </summary>
	float verticalSpeed;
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
		verticalSpeed = 0;
        if (rb){
		    rb.freezeRotation = true;
		}
		// rb must already be assigned here, because this line reads it outside the null check
		// above.
		startPosition = rb.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
		float horizontal = Input.GetAxis ("Horizontal");
		float vertical = Input.GetAxis ("Vertical");

		moveDirection = horizontal * transform.right + vertical * transform.forward;
		// Normalized so diagonal input is not faster than straight input.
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

			// Doubles only when Shift is pressed while grounded. Release restores the exact base
			// value.
			if(Input.GetKeyDown(KeyCode.LeftShift) && !isRunning && isGrounded){
				speed = speed * 2;
				isRunning = true;
			}
			if(Input.GetKeyUp(KeyCode.LeftShift) && isRunning){
				speed = speed / 2;
				isRunning = false;
			}
			// R and F are read each frame; a physics step may not come in every frame.
			vol();
		}

	void Move(){
		// verticalSpeed replaces the physics vertical speed every step, so Phantom hovers without falling
		// while neither key is held.
		Vector3 vitY = new Vector3(0, verticalSpeed, 0);

		// The fixed step is 0.02 s by default, so 500 gives 10 units/s horizontally. verticalSpeed is not
		// scaled by time.
		rb.velocity = moveDirection * speed * Time.deltaTime;
        rb.velocity += vitY;
    }

	
	void vol(){
		if(Input.GetKeyDown("r")){
			verticalSpeed = 5;
		} else if(Input.GetKeyDown("f")){
			verticalSpeed = -5;
		} else if(Input.GetKeyUp("r") || Input.GetKeyUp("f")){
			verticalSpeed = 0;
		}
	}
	
	
    void FixedUpdate()
    {
		Move();
	}
	
	void Death(){
		// The tiny duration makes this an instant teleport to the Start position; velocity is
		// kept.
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
