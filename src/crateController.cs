using UnityEngine;

public class crateController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Zeroing velocity when contact ends stops the crate sliding on after a push, so it stays
    /// where it was left.
    /// </summary>
    void OnCollisionExit(Collision collision)
    {
        gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
}
