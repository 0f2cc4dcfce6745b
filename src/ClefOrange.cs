using UnityEngine;

/// <summary>
/// Orange key card. It can only be picked up by the object tagged "ADA", by pressing E inside the
/// trigger.
/// </summary>
public class ClefOrange : MonoBehaviour
{
	private GameObject Txt;
	private AudioSource TakeItem;
	
    // Start is called before the first frame update
	
    void Start()
    {
		Txt = GameObject.Find("Canvas - UI").transform.Find("TxtCarte").gameObject;
		TakeItem = GameObject.Find("TakeItem").GetComponent<AudioSource>();
    }

    private void OnTriggerStay(Collider other){
		// GetKeyDown is true only in the frame the key is pressed, so the pickup happens once per
		// press while inside.
		if (other.gameObject.tag == "ADA" && Input.GetKeyDown("e")){
			TakeItem.Play();
			Inv.COrange = true;
			// The prompt is hidden here because destroying this object does not raise
			// OnTriggerExit.
			Txt.SetActive(false);
		    Destroy(this.gameObject);
		}
	}
	
	private void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "ADA")
			Txt.SetActive(true);
	}
		
	private void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "ADA")
			Txt.SetActive(false);
	}
}
