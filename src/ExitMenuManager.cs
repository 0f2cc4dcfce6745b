/*
 * Escape toggles an exit menu. Opening it disables every character controller and camera rotation,
 * and closing it re-enables only the pair for the character last chosen with keys 1 to 4. IsActive
 * records whether the menu is shown, and it is flipped only after the enable blocks have run, so
 * those blocks read the state from before the toggle. Start has to run first, because it finds the
 * menu and every component by scene object name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitMenuManager : MonoBehaviour
{
    private GameObject MenuExit;
    private bool IsActive;

    /// <summary>
    /// This default means that closing the menu before any number key is pressed re-enables ADA.
    /// </summary>
    private string WhoIsActive = "ADA";

    public GameObject Ada;
    private CameraRotate AdaCam;
    private AdaController AdaScript;

    public GameObject Spooky;
    private CameraRotate SpookyCam;
    private SpookyController SpookyScript;

    public GameObject Phantom;
    private CameraRotate PhantomCam;
    private PhantomController PhantomScript;

    public GameObject Chuck;
    private CameraRotate ChuckCam;
    private ChuckController ChuckScript;

    void Start()
    {
        Cursor.visible = false;

        MenuExit = GameObject.Find("Canvas - UI").transform.Find("MenuExit").gameObject;
        MenuExit.SetActive(false);

        IsActive = false;

        Ada = GameObject.Find("ADA");
        AdaScript = Ada.GetComponent<AdaController>();

        // Ada is reused: it first pointed at the ADA object to fetch the controller, and it now
        // ends up holding the ADACam object.
        Ada = GameObject.Find("ADACam");
        AdaCam = Ada.GetComponent<CameraRotate>();

        Spooky = GameObject.Find("Spooky");
        SpookyScript = Spooky.GetComponent<SpookyController>();

        // Spooky, and likewise Phantom and Chuck below, end up holding their child camera object
        // rather than the character.
        Spooky = GameObject.Find("Spooky").transform.Find("SpookyCam").gameObject;
        SpookyCam = Spooky.GetComponent<CameraRotate>();

        Phantom = GameObject.Find("Phantom");
        PhantomScript = Phantom.GetComponent<PhantomController>();

        Phantom = GameObject.Find("Phantom").transform.Find("PhantomCam").gameObject;
        PhantomCam = Phantom.GetComponent<CameraRotate>();

        Chuck = GameObject.Find("Chuck");
        ChuckScript = Chuck.GetComponent<ChuckController>();

        Chuck = GameObject.Find("Chuck").transform.Find("ChuckCam").gameObject;
        ChuckCam = Chuck.GetComponent<CameraRotate>();

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // IsActive still holds the state from before this press. Opening the menu (false)
            // shows the cursor and the menu, and closing it (true) hides both.
            Cursor.visible = !IsActive;

            MenuExit.SetActive(!IsActive);

            //if ADA is playing
            if (WhoIsActive == "ADA" && IsActive == true)
            {
                AdaScript.enabled = true;
                AdaCam.enabled = true;

                SpookyScript.enabled = false;
                SpookyCam.enabled = false;

                PhantomScript.enabled = false;
                PhantomCam.enabled = false;

                ChuckScript.enabled = false;
                ChuckCam.enabled = false;
            }

            //if Spooky is playing
            if (WhoIsActive == "Spooky" && IsActive == true)
            {
                AdaScript.enabled = false;
                AdaCam.enabled = false;

                SpookyScript.enabled = true;
                SpookyCam.enabled = true;

                PhantomScript.enabled = false;
                PhantomCam.enabled = false;

                ChuckScript.enabled = false;
                ChuckCam.enabled = false;
            }

            //if Phantom is playing
            if (WhoIsActive == "Phantom" && IsActive == true)
            {
                AdaScript.enabled = false;
                AdaCam.enabled = false;

                SpookyScript.enabled = false;
                SpookyCam.enabled = false;

                PhantomScript.enabled = true;
                PhantomCam.enabled = true;

                ChuckScript.enabled = false;
                ChuckCam.enabled = false;
            }

            //if Chuck is playing
            if (WhoIsActive == "Chuck" && IsActive == true)
            {
                AdaScript.enabled = false;
                AdaCam.enabled = false;

                SpookyScript.enabled = false;
                SpookyCam.enabled = false;

                PhantomScript.enabled = false;
                PhantomCam.enabled = false;

                ChuckScript.enabled = true;
                ChuckCam.enabled = true;
            }

            // Opening the menu disables all four pairs, whichever character is selected.
            if (IsActive == false)
            {
                AdaScript.enabled = false;
                AdaCam.enabled = false;

                SpookyScript.enabled = false;
                SpookyCam.enabled = false;

                PhantomScript.enabled = false;
                PhantomCam.enabled = false;

                ChuckScript.enabled = false;
                ChuckCam.enabled = false;

            }

            // For example, the first Escape sees false, so it shows the menu and disables
            // everything, and only then does IsActive become true.
            IsActive = !IsActive;
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            // The number keys are read even while the menu is closed. The selection only takes
            // effect the next time the menu closes, so control does not switch immediately.
            WhoIsActive = "ADA";
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            WhoIsActive = "Spooky";
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            WhoIsActive = "Phantom";
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            WhoIsActive = "Chuck";
        }
    }
}
