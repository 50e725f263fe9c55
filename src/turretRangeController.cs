/*
 * Keeps a list of Player-tagged objects inside this trigger and sets the parent
 * turrentController's currentTarget. The newest entrant takes over; when a listed object leaves,
 * the earliest one still inside does, or null when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class turretRangeController : MonoBehaviour
{
    public List<GameObject> playersInRange;
    private turrentController parentScript;
    // Start is called before the first frame update
    void Start()
    {
        // This object must sit under a parent that has a turrentController.
        parentScript = transform.parent.gameObject.GetComponent<turrentController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            playersInRange.Add(other.gameObject);
            parentScript.currentTarget = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (playersInRange.Contains(other.gameObject))
        {
            playersInRange.Remove(other.gameObject);
            if (playersInRange.Count > 0)
            {
                parentScript.currentTarget = playersInRange[0];
            }
            else
            {
                parentScript.currentTarget = null;
            }
        }
    }
}
