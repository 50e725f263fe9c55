/*
 * Turns a trigger box's overlap list into press and release events. On each change between empty
 * and occupied it sends Toggle, with this plate's object, to every target and moves the plate to
 * its down or up local position.
 */
using System.Collections.Generic;
using UnityEngine;

public class pressurePlateController : MonoBehaviour
{
    public List<GameObject> objectsToTrigger;
    public bool activated;
    public GameObject triggerbox;
    public pressureTriggerbox triggerBoxScript;
    public Vector3 upPosition;
    public Vector3 downPosition;
    public GameObject plate;

    // Start is called before the first frame update
    void Start()
    {
        triggerBoxScript = triggerbox.GetComponent<pressureTriggerbox>();
    }

    // Update is called once per frame
    void Update()
    {
        if(triggerBoxScript.objectsOverlapping.Count > 0 && activated == false)
        {
            activated = true;
            for(int i = 0; i < objectsToTrigger.Count; i++)
            {
                objectsToTrigger[i].SendMessage("Toggle", gameObject);
            }
            plate.transform.localPosition = downPosition;
        }
        else if (triggerBoxScript.objectsOverlapping.Count <= 0 && activated == true)
        {
            activated = false;
            for(int i = 0; i < objectsToTrigger.Count; i++)
            {
                objectsToTrigger[i].SendMessage("Toggle", gameObject);
            }
            plate.transform.localPosition = upPosition;
        }
    }

    public void Toggle()
    {
        // Clearing activated while something still overlaps makes the next Update treat the plate
        // as newly pressed and toggle every target again.
        activated = false;
    }
}
