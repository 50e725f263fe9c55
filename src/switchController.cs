/*
 * Acts as a one-shot latch. The first Damage call after a reset marks the switch activated, sends
 * Toggle with this switch as argument to each listed object, and tilts the switch. Later hits do
 * nothing until Toggle clears activated. The damage amount is never used.
 */
using System.Collections.Generic;
using UnityEngine;

public class switchController : MonoBehaviour
{   
    public List<GameObject> objectsToTrigger;
    public bool debug;
    public bool activated;
    public TextMesh debugText;
    // Start is called before the first frame update
    void Start()
    {

        if (debug == false)
        {
            // Hides the label unless debug is on.
            debugText.text = " ";
        }
    }
    public void Damage(int damage)
    {
        if (activated == false)
        {
            print("Switch Got Hit");
            activated = true;
            for (int i = 0; i < objectsToTrigger.Count; i++)
            {
                objectsToTrigger[i].SendMessage("Toggle", gameObject);
            }
        if (debug == true)
            {
                debugText.text = "OFF";
            }
            transform.rotation = Quaternion.Euler(0, 0, -24);
        }
    }

    public void Toggle()
    {
        activated = false;
        if (debug == true)
        {
            debugText.text = "ON";
        }
    }
}
