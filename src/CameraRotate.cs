using UnityEngine;

/// <summary>
/// Looks up and down with Mouse Y. The character's controller turns it left and right.
/// </summary>
public class CameraRotate : MonoBehaviour
{
	public float sensitivityY = 15F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	private float rotationY = 0F;

    // Update is called once per frame
    void Update()
    {
		rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
		rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

		transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
    }
}
