/*
 * Lets the player control one of four characters at a time. Start hides every character panel and
 * disables each controller and its camera. It then re-enables the first available character in the
 * order ADA, Spooky, Phantom, Chuck, and clears the four inventory keys. Update switches control
 * when a key from 1 to 4 is pressed: the chosen character's controller, camera and panel are
 * turned on, and the others are turned off with their rigidbodies stopped. The four activ flags
 * gate both the setup and each key.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    //ADA---------------
	private AdaController ADA_script;
	/// <summary>
	/// Scene references set in the inspector; each character needs its controller and each camera
	/// object needs a CameraRotate component, or the GetComponent results used below are null.
	/// </summary>
	public GameObject ADA;
    public GameObject ADA_cam;
	private CameraRotate ADA_cam_script;
	private Camera ADA_camera;
	private AudioListener ADA_Listener; 
    //-----------------
	//Spooky------------
	private SpookyController Spooky_script;
	public GameObject Spooky;
    public GameObject Spooky_cam;
	private CameraRotate Spooky_cam_script;
	//-----------------
	//Phantom-----------
	private PhantomController Phantom_script;
	public GameObject Phantom;
    public GameObject Phantom_cam;
	private CameraRotate Phantom_cam_script;
	//-----------------
	//Chuck-----------
	private ChuckController Chuck_script;
	public GameObject Chuck;
    public GameObject Chuck_cam;
	private CameraRotate Chuck_cam_script;
	//-----------------
	private Rigidbody rb;
	/// <summary>
	/// Availability flags; Start sets all four to true, so every switch key works.
	/// </summary>
	bool ADAactiv;
	bool Spookyactiv;
	bool Phantomactiv;
	bool Chuckactiv;
	GameObject UiADA;
	GameObject UiSpooky;
	GameObject UiPhantom;
	GameObject UiChuck;
	
    // Start is called before the first frame update
    void Start()
    {
		// Both Find calls look up objects by name, so renaming the canvas or any panel makes these
		// lines throw.
		UiADA = GameObject.Find("Canvas - UI").transform.Find("Ui - ADA").gameObject;
		UiSpooky = GameObject.Find("Canvas - UI").transform.Find("Ui - Spooky").gameObject;
		UiPhantom = GameObject.Find("Canvas - UI").transform.Find("Ui - Phantom").gameObject;
		UiChuck = GameObject.Find("Canvas - UI").transform.Find("Ui - Chuck").gameObject;
		
		UiADA.SetActive(false);
		UiSpooky.SetActive(false);
		UiPhantom.SetActive(false);
		UiChuck.SetActive(false);
		
		
		// With all four set to true, the selection below always picks ADA.
		ADAactiv = true;
		Spookyactiv = true;
		Chuckactiv = true;
		Phantomactiv =true;
		
		
		//ADA---------------
		if(ADAactiv){
			// ADA's camera object stays active and its Camera and AudioListener components are
			// switched off instead, while the other characters' camera objects are deactivated
			// whole.
			ADA_script = ADA.GetComponent<AdaController>();
            ADA_cam_script = ADA_cam.GetComponent<CameraRotate>();
            ADA_camera = ADA_cam.GetComponent<Camera>();
            ADA_Listener = ADA_cam.GetComponent<AudioListener>(); 
			ADA_script.enabled = false;
            ADA_cam_script.enabled = false;
            ADA_camera.enabled = false;
            ADA_Listener.enabled = false;
			
			
		}
		//Spooky------------
		if(Spookyactiv){
			Spooky_script = Spooky.GetComponent<SpookyController>();
            Spooky_cam_script = Spooky_cam.GetComponent<CameraRotate>();
			Spooky_script.enabled = false;
			// Deactivating the camera object also turns off any Camera and listener it holds, so
			// only one view renders after setup.
			Spooky_cam.SetActive(false);
		}
		//Phantom-----------
		if(Phantomactiv){
			Phantom_script = Phantom.GetComponent<PhantomController>();
            Phantom_cam_script = Phantom_cam.GetComponent<CameraRotate>();
			Phantom_script.enabled = false;
			Phantom_cam.SetActive(false);
		}
		//Chuck-----------
		if(Chuckactiv){
			Chuck_script = Chuck.GetComponent<ChuckController>();
            Chuck_cam_script = Chuck_cam.GetComponent<CameraRotate>();
			Chuck_script.enabled = false;
			Chuck_cam.SetActive(false);
		}
		 
		//ADA---------------
		if(ADAactiv){
			// The first available character wins; each later branch runs only when every earlier
			// flag is false, and each skipped character is switched off again.
			UiADA.SetActive(true);
			ADA_script.enabled = true;
            ADA_cam_script.enabled = true;
            ADA_camera.enabled = true;
            ADA_Listener.enabled = true;
		}
		//Spooky------------
		else if(Spookyactiv){
			UiSpooky.SetActive(true);
			Spooky_script.enabled = true;
            Spooky_cam_script.enabled = true;
			Spooky_cam.SetActive(true);
		} else {
            Spooky_script.enabled = false;
            Spooky_cam_script.enabled = false;
            Spooky_cam.SetActive(false);
           
            
            //Phantom-----------
            if (Phantomactiv)
            {
                Phantom_script.enabled = true;
                Phantom_cam.SetActive(true);
                Phantom_cam_script.enabled = true;
                UiPhantom.SetActive(true);
            } else {
                Phantom_script.enabled = false;
                Phantom_cam_script.enabled = false;
                Phantom_cam.SetActive(false);
               
                //Chuck-----------
                if (Chuckactiv)
                {
                    Chuck_script.enabled = true;
                    Chuck_cam.SetActive(true);
                    Chuck_cam_script.enabled = true;
                    UiChuck.SetActive(true);
                } else
                {
                    Chuck_script.enabled = false;
                    Chuck_cam_script.enabled = false;
                    Chuck_cam.SetActive(false);
                }
            }
        }

        // Static inventory flags keep their values across scene loads, so they are reset here to
        // start with no keys.
        Inv.COrange = false;
		Inv.CBleu = false;
		Inv.CVert = false;
		Inv.CJaune = false;
    }

    // Update is called once per frame
    void Update()
    {
		
		//ADA---------------
        if (Input.GetKeyDown(KeyCode.Alpha1) && ADAactiv) {
            // Key 1 hands control to ADA; ADA's own velocity is left unchanged.
            ADA_script.enabled = true;
            ADA_cam_script.enabled = true;
            ADA_camera.enabled = true;
            ADA_Listener.enabled = true;
            
            UiADA.SetActive(true);

            Spooky_script.enabled = false;
            Spooky_cam.SetActive(false);
            // A disabled controller no longer writes velocity in FixedUpdate, so the last velocity
            // would keep carrying the body; zeroing it stops the character at the switch. rb is
            // reused for each body in turn.
            rb = Spooky.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            
            UiSpooky.SetActive(false);
            Spooky_cam_script.enabled = false;

            Phantom_script.enabled = false;
            Phantom_cam.SetActive(false);
            rb = Phantom.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            
            UiPhantom.SetActive(false);
            Phantom_cam_script.enabled = false;

            Chuck_script.enabled = false;
            Chuck_cam.SetActive(false);
            rb = Chuck.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            
            UiChuck.SetActive(false);
            Chuck_cam_script.enabled = false;
        }
		//Spooky------------
        if (Input.GetKeyDown(KeyCode.Alpha2) && Spookyactiv){

            // The four blocks are checked in order from 1 to 4 and none returns early, so if 1 and
            // 4 are pressed in the same frame, Chuck ends up in control.
            ADA_script.enabled = false;
            ADA_cam_script.enabled = false;
            ADA_camera.enabled = false;
            ADA_Listener.enabled = false;
            rb = ADA.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiADA.SetActive(false);

            Spooky_script.enabled = true;
            // Reactivating Spooky's camera object also restores its Camera and listener.
            Spooky_cam.SetActive(true);
            
            UiSpooky.SetActive(true);
            Spooky_cam_script.enabled = true;

            Phantom_script.enabled = false;
            Phantom_cam.SetActive(false);
            rb = Phantom.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiPhantom.SetActive(false);
            Phantom_cam_script.enabled = false;

            Chuck_script.enabled = false;
            Chuck_cam.SetActive(false);
            rb = Chuck.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiChuck.SetActive(false);
            Chuck_cam_script.enabled = false;
        }
		//Phantom-----------
        if (Input.GetKeyDown(KeyCode.Alpha3) && Phantomactiv){

            // ADA is switched off through its components rather than SetActive, in the same way as
            // in Start.
            ADA_script.enabled = false;
            ADA_cam_script.enabled = false;
            ADA_camera.enabled = false;
            ADA_Listener.enabled = false;
            rb = ADA.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiADA.SetActive(false);

            Spooky_script.enabled = false;
            Spooky_cam.SetActive(false);
            rb = Spooky.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiSpooky.SetActive(false);
            Spooky_cam_script.enabled = false;

            Phantom_script.enabled = true;
            Phantom_cam.SetActive(true);
            UiPhantom.SetActive(true);
            Phantom_cam_script.enabled = true;

            Chuck_script.enabled = false;
            Chuck_cam.SetActive(false);
            rb = Chuck.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiChuck.SetActive(false);
            Chuck_cam_script.enabled = false;
        }
		//Chuck-----------
        if (Input.GetKeyDown(KeyCode.Alpha4) && Chuckactiv){
            // Each block must switch off every other character, or two controllers would read the
            // same input at once.
            ADA_script.enabled = false;
            ADA_cam_script.enabled = false;
            ADA_camera.enabled = false;
            ADA_Listener.enabled = false;
            rb = ADA.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiADA.SetActive(false);

            Spooky_script.enabled = false;
            Spooky_cam.SetActive(false);
            rb = Spooky.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiSpooky.SetActive(false);
            Spooky_cam_script.enabled = false;

            Phantom_script.enabled = false;
            Phantom_cam.SetActive(false);
            rb = Phantom.GetComponent<Rigidbody>();
            rb.velocity = new Vector3(0f, 0f, 0f);
            UiPhantom.SetActive(false);
            Phantom_cam_script.enabled = false;

            Chuck_script.enabled = true;
            Chuck_cam.SetActive(true);
            UiChuck.SetActive(true);
            Chuck_cam_script.enabled = true;
        }
		
		
    }
}
