/*
 * Runs a card reader for the Door object. While ADA stands in its trigger, an E press has one of
 * two results. If the orange card is held, it plays an unlock sound, slides a key model down,
 * sends Open to Door once and later hides the key. If the card is missing, it plays an error sound
 * and shows an error text for 1.5 s. Entering the trigger shows the prompt until the reader is
 * open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LecteurManager : MonoBehaviour
{
	private GameObject Txt;
	private GameObject TxtError;
	public GameObject Door;
	public GameObject KeyTodisplay;
	bool Isopen;
	private Vector3 startPosition;
	private Vector3 DistanceToReach;
	private float timeToReachTarget;
	private AudioSource Unlock;
	private AudioSource Error;
	bool pressE;
	
	#region Mouvement Bouton
	public enum MyEnumeratedType {
	FirstOption,
	SecondOption,
	ThirdOption
	};

    void Start()
    {
		Isopen = false;
		Txt = GameObject.Find("Canvas - UI").transform.Find("TxtInterraction").gameObject;
		TxtError = GameObject.Find("Canvas - UI").transform.Find("TxtErrorCart").gameObject;
		Unlock = GameObject.Find("Unlock").GetComponent<AudioSource>();
		Error = GameObject.Find("Error").GetComponent<AudioSource>();
		startPosition = KeyTodisplay.transform.position;
		timeToReachTarget = 0.3f;
		DistanceToReach = new Vector3(0, 1, 0);
    }
	#endregion
	
	// E is read each frame and kept for the next physics step, which may come later or more than once.
	void Update(){
		if (Input.GetKeyDown("e"))
			pressE = true;
	}
	
    private void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "ADA" && pressE && Inv.COrange && !Isopen){
			pressE = false;
			Unlock.Play();
			KeyTodisplay.SetActive(true);
			// Lowers the key by DistanceToReach, (0, 1, 0), over 0.3 s.
			StartCoroutine(MoveToPosition(KeyTodisplay.transform, startPosition-DistanceToReach, timeToReachTarget));
			Isopen = true;
			// Sent once: Isopen stops a second press from closing the laser again.
			Door.SendMessage("Open");
			// Waits 0.4 s, just past the 0.3 s slide, so the key is hidden only after it reaches
			// the end of its path.
			StartCoroutine(WaitTime(timeToReachTarget+0.1f));
		}
		if (other.gameObject.tag == "ADA" && pressE && !Inv.COrange && !Isopen){
			pressE = false;
			Error.Play();
			Txt.SetActive(false);
			TxtError.SetActive(true);
			StartCoroutine(Wait());
		}
	}
	
	private void OnTriggerEnter(Collider other){
		// Clears any press made before entering, so only an E press inside the zone counts.
		pressE = false;
		if (other.gameObject.tag == "ADA" && !Isopen){
			Txt.SetActive(true);
			TxtError.SetActive(false);
		}
	}
		
	private void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "ADA" && !Isopen)
			Txt.SetActive(false);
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
	
	public IEnumerator Wait() 
	{
     yield return new WaitForSeconds(1.5f);
	 TxtError.SetActive(false);
	}
	
	public IEnumerator WaitTime(float time){
		yield return new WaitForSeconds(time);
		KeyTodisplay.SetActive(false);
		// With a positive deltaTime, a zero duration makes t infinite on the first frame, so Lerp
		// clamps and the key snaps back to startPosition at once.
		StartCoroutine(MoveToPosition(KeyTodisplay.transform, startPosition, 0f));
		Txt.SetActive(false);
		TxtError.SetActive(false);
	}
}
