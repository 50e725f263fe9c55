using UnityEngine;
using UnityEngine.SceneManagement;


public class leveln : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        // Any collider tagged Player triggers the load; the scene name is fixed here, not set per
        // instance.
        if(collision.transform.tag == "Player")
        {
            Application.LoadLevel("Area4");
        }
    }
}
