using System.Collections.Generic;
using UnityEngine;

public class pressureTriggerbox : MonoBehaviour
{
    public List<GameObject> objectsOverlapping;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // An object destroyed or disabled on the plate sends no exit, so it leaves the list here.
        objectsOverlapping.RemoveAll(item => item == null || !item.activeInHierarchy);
    }

    /// <summary>
    /// Only players and crates count as weight; other colliders are ignored.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Crate"))
        {
            objectsOverlapping.Add(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(objectsOverlapping.Contains(other.gameObject))
        {
            objectsOverlapping.Remove(other.gameObject);
        }
    }
}
