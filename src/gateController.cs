/*
 * Swings a hinge 90 degrees about its y axis between a closed and an open rotation over timeToOpen
 * seconds, driven by Toggle calls from switches and plates. Toggle only sets startTime and the
 * flags, and Update then eases the hinge each frame from elapsed time until the swing ends. A gate
 * either follows each toggle or, with requireMultipleInputs, keeps one on/off entry per listed
 * switch and moves only when the set turns all on or stops being all on.
 */
using System.Collections.Generic;
using UnityEngine;

public class gateController : MonoBehaviour
{
    public GameObject hinge;
    private bool open;
    public bool reverseOpening;
    private int direction = 1;
    private float buffer = 1f;
    private bool opening;
    private float openPercent = 0;
    public float timeToOpen;
    float startTime;
    Quaternion closedRot;
    Quaternion openRot;

    public bool startOpen;
    public bool requireMultipleInputs;
    public List<GameObject> switchesRequired;
    public List<bool> switchActivation;
    public bool multipleIsActive;

    // Start is called before the first frame update
    void Start()
    {
        if(reverseOpening == true)
        {
            direction = -1;
        }
        closedRot = hinge.transform.rotation;
        // The open rotation adds 90 degrees to the closed yaw, or subtracts it when reverseOpening
        // has made direction -1. Start must run before any Toggle or Update because both rotations
        // are captured here.
        Vector3 openPos = new Vector3(hinge.transform.rotation.eulerAngles.x, hinge.transform.rotation.eulerAngles.y + (90 * direction), hinge.transform.rotation.eulerAngles.z);
        openRot = Quaternion.Euler(openPos);
        
        if(reverseOpening == true)
        {
            direction = -1;
        }

        if(startOpen == true)
        {
            open = true;
            hinge.transform.rotation = openRot;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(opening == true)
        {
            if(open == false)
            {
                // Progress comes from elapsed time rather than a per-frame step, so a full swing
                // takes timeToOpen seconds whatever the frame rate; SmoothStep eases its start and
                // end.
                openPercent = (Time.time - startTime)/timeToOpen;
                hinge.transform.rotation = Quaternion.Lerp(closedRot, openRot, Mathf.SmoothStep(0.0f, 1.0f , openPercent));
                // open flips when the swing finishes or is turned back, so during a swing it
                // names the state the hinge is leaving.
                if(openPercent >= 1.0f)
                {
                    open = true;
                    opening = false;
                    buffer = 1f;
                }
            }
            else
            {
                
                openPercent = (Time.time - startTime)/timeToOpen;
                hinge.transform.rotation = Quaternion.Lerp(openRot, closedRot, Mathf.SmoothStep(0.0f, 1.0f , openPercent));
                if(openPercent >= 1.0f)
                {
                    open = false;
                    opening = false;
                    buffer = 1f;
                }
            }
        }
    }

    /// <summary>
    /// Single-input gates start a swing on every toggle when idle. A toggle mid-swing flips open
    /// and turns the swing back from where the hinge stands: buffer, the fraction not yet swung,
    /// is how far along the way back it starts.
    /// </summary>
    public void Toggle(GameObject switcher)
    {
        if(requireMultipleInputs == false)
        {
             if(opening == false)
            {
                startTime = Time.time;
                opening = true;
            }
            else if(open == true)
            {   
                open = false;
                // Turning back leaves the hinge where it stands because SmoothStep is symmetric.
                // If toggled at openPercent 0.3, buffer is 0.7 and startTime is set back by 0.7 ×
                // timeToOpen, so the reverse lerp resumes at SmoothStep(0.7). That is the same
                // point as SmoothStep(0.3) in the other direction, and the swing finishes in the
                // remaining 0.3 of the time.
                buffer = 1-openPercent;
                startTime = Time.time - buffer * timeToOpen;
                print(buffer);
            }
            else
            {
                open = true;
                buffer = 1-openPercent;
                startTime = Time.time - buffer * timeToOpen;
                print(buffer);
            }
        }
        else
        {
            if(switchesRequired.Contains(switcher))
            {
                // The switch's entry in switchActivation is found by its index in
                // switchesRequired, so the two lists must line up and switchActivation must be at
                // least as long. A switcher that is not in the list changes nothing but still
                // rechecks the set.
                if(switchActivation[switchesRequired.IndexOf(switcher)] == false)
                {
                    switchActivation[switchesRequired.IndexOf(switcher)] = true;
                }
                else
                {
                    switchActivation[switchesRequired.IndexOf(switcher)] = false;
                }
            }

            if(switchActivation.Contains(false) == false)
            {
                // multipleIsActive makes this fire once per change to all-on, so later toggles
                // that keep every entry on start no second swing. An empty switchActivation counts
                // as all on.
                if(multipleIsActive == false)
                {
                    multipleIsActive = true;

                     if(opening == false)
                    {
                        startTime = Time.time;
                        opening = true;
                    }
                    else if(open == true)
                    {   
                        open = false;
                        buffer = 1-openPercent;
                        startTime = Time.time - buffer * timeToOpen;
                        print(buffer);
                    }
                    else
                    {
                        open = true;
                        buffer = 1-openPercent;
                        startTime = Time.time - buffer * timeToOpen;
                        print(buffer);
                    }
                
                }
            }
            else
            {   
                if(multipleIsActive == true)
                {
                    multipleIsActive = false;

                    if(opening == false)
                    {
                        startTime = Time.time;
                        opening = true;
                    }
                    else if(open == true)
                    {   
                        open = false;
                        buffer = 1-openPercent;
                        startTime = Time.time - buffer * timeToOpen;
                        print(buffer);
                    }
                    else
                    {
                        open = true;
                        buffer = 1-openPercent;
                        startTime = Time.time - buffer * timeToOpen;
                        print(buffer);
                    }
                }
            }
        }
    }
}
