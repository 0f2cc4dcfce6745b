using UnityEngine;

/// <summary>
/// Laser barrier that sends any collider entering it back to its start.
/// </summary>
public class Laser : MonoBehaviour
{
	bool actif;
	public GameObject Pactiv;
    // Start is called before the first frame update
    void Start()
    {
        actif = true;
    }

	void OnTriggerEnter(Collider other){
		if (actif){
			// Every entering collider gets "Death"; SendMessage logs an error if nothing on it
			// handles that message.
			other.SendMessage("Death");
		}
	}

	/// <summary>
	/// Toggles, so a second Open re-arms the laser. Pactiv mirrors the armed state.
	/// </summary>
	void Open(){
        actif = !actif;
        Pactiv.SetActive(actif);

	}
}
