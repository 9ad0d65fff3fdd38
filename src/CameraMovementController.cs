/*
 * Brings the camera back to its starting z after each AI dart lands. The component disables itself
 * in Start and is enabled by AIDart at launch. enable_movement then sets camMove, and once the
 * followed dart turns kinematic, camReset steps z back and disables the component again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This Script controls the camera transitions 
/// </summary>
public class CameraMovementController : MonoBehaviour
{
    public Transform dart;


    public Controller controller;
    public Transform cam;
    public Vector3 tempPos;
    public Vector3 initialCamTransform;
    float xDifference;
    public bool camMove;

    // Use this for initialization
    void Start()
    {
        initialCamTransform = cam.position;

        // Stays off until AIDart enables it for a throw.
        this.enabled = false; 
       
    }

   

    public IEnumerator enable_movement()
    {
       
        yield return new WaitForSeconds(0.05f);
        camMove = true;
    }

    void FixedUpdate()
    {
        if (camMove)
        {
            if (dart.gameObject.GetComponent<Rigidbody>().isKinematic == false)
            {
                tempPos = cam.transform.position;
            }

            if (dart.GetComponent<Rigidbody>().isKinematic == true)
            {
                // A new coroutine starts on each physics step while the dart is frozen, and each
                // one moves z by up to 0.03.
                StartCoroutine(camReset());
            }
        }
    }

    public IEnumerator camReset()
    {
        yield return new WaitForSeconds(0.05f);
        // AIDart waits on this same approximate equality before it throws or hands over.
        if (!Mathf.Approximately(cam.position.z, initialCamTransform.z))
        {
            cam.position = new Vector3(cam.position.x,
            cam.position.y,
            Mathf.MoveTowards(cam.position.z, initialCamTransform.z, 0.03f));
        }
        else
        {
            camMove = false;
            this.enabled = false;
        }
    }




}
