using UnityEngine;

/// <summary>
/// Orange key card. It can only be picked up by the object tagged "ADA", by pressing E inside the
/// trigger.
/// </summary>
public class ClefOrange : MonoBehaviour
{
	private GameObject Txt;
	private AudioSource TakeItem;
	bool pressE;
	
    // Start is called before the first frame update
	
    void Start()
    {
		Txt = GameObject.Find("Canvas - UI").transform.Find("TxtCarte").gameObject;
		TakeItem = GameObject.Find("TakeItem").GetComponent<AudioSource>();
    }

	// E is read each frame and kept for the next physics step, which may come later or more than once.
	void Update(){
		if (Input.GetKeyDown("e"))
			pressE = true;
	}

    private void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "ADA" && pressE){
			pressE = false;
			TakeItem.Play();
			Inv.COrange = true;
			// The prompt is hidden here because destroying this object does not raise
			// OnTriggerExit.
			Txt.SetActive(false);
		    Destroy(this.gameObject);
		}
	}
	
	private void OnTriggerEnter(Collider other){
		pressE = false;
		if (other.gameObject.tag == "ADA")
			Txt.SetActive(true);
	}
		
	private void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "ADA")
			Txt.SetActive(false);
	}
}
