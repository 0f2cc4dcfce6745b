/*
 * Moves Spooky from keyboard and mouse input. Update turns the body by Mouse X, reads the movement
 * axes into a normalized direction, doubles speed on a Shift press while grounded and halves it on
 * release. FixedUpdate then sets the Rigidbody's horizontal velocity from that direction and keeps
 * its vertical one. Death returns Spooky to the spot Start recorded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player controller for Spooky. It walks, runs and turns, but has no jump.
/// </summary>
public class SpookyController : MonoBehaviour
{
	public Rigidbody rb;
	public float speed = 500;
    public bool isGrounded;
	private bool isRunning;
	private Vector3 moveDirection;
	private Vector3 startPosition;

	public float sensitivityX = 15F;

	void Awake(){
		rb = gameObject.GetComponent<Rigidbody>();
	}

    void Start()
    {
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
		moveDirection = moveDirection.normalized;

		transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);

		if(Input.GetKeyDown(KeyCode.LeftShift) && !isRunning && isGrounded){
			speed = speed * 2;
			isRunning = true;
		}
		if(Input.GetKeyUp(KeyCode.LeftShift) && isRunning){
			speed = speed / 2;
			isRunning = false;
		}
	}

	void Move(){
		Vector3 vitY = new Vector3(0, rb.velocity.y, 0);

        // At speed 500 and deltaTime 0.02 this is 10 units a second, 0.2 per fixed step; running
        // doubles both.
        rb.velocity = moveDirection * speed * Time.deltaTime;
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
		// With so short a time, t passes 1 on the first step and Lerp clamps it, so the move back
		// is immediate.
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
