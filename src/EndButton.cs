/*
 * Works as a pressable end button: a collider inside its trigger shows an interaction prompt, and
 * pressing E there sinks the button briefly and loads the credits scene. Both coroutines move
 * relative to startPosition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndButton : MonoBehaviour
{

    private GameObject Txt;

    private Vector3 startPosition;
    private Vector3 DistanceToReach;
    private float timeToReachTarget;
    bool pressE;

    void Start()
    {
        Txt = GameObject.Find("Canvas - UI").transform.Find("TxtInterraction").gameObject;

        startPosition = transform.position;
        timeToReachTarget = 0.1f;

        // Subtracted from startPosition, so the press moves the button 0.05 down and 0.05 back on
        // z.
        DistanceToReach = new Vector3(0.0f, 0.05f, 0.05f);
    }

    // E is read each frame and kept for the next physics step, which may come later or more than once.
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
            pressE = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // Clearing here drops an E pressed before entering, so only a press made inside counts.
        pressE = false;
        Txt.SetActive(true);
    }
    
    void OnTriggerStay(Collider other)
    {
        if(pressE)
        {
            pressE = false;
            StartCoroutine(MoveToPosition(
                transform, startPosition - DistanceToReach, timeToReachTarget));

            StartCoroutine(Wait());

            Cursor.visible = true;
            SceneManager.LoadScene("Scene/Credit");
        }
    }

    void OnTriggerExit(Collider other)
    {
        Txt.SetActive(false);
    }

    public IEnumerator MoveToPosition(
        Transform transform, Vector3 position, float timeToMove)
    {
        Vector3 currentPos = transform.position;
        float t = 0f;
        while (t < 1)
        {
            // At 60 fps with 0.1 s, t rises about 0.167 per frame and passes 1 in about six
            // frames; Lerp clamps t above 1.
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            yield return null;
        }
    }

    public IEnumerator Wait()
    {
        // The extra 0.02 s lets the downward move end before the return starts.
        yield return new WaitForSeconds(timeToReachTarget + 0.02f);

        StartCoroutine(MoveToPosition(transform, startPosition,
            timeToReachTarget));
    }
}
