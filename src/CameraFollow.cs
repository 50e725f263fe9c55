using UnityEngine;


public class CameraFollow : MonoBehaviour
{
    public Transform target;                                            // The position that that camera will be following.
    public float smoothing = 5f;                                        // The speed with which the camera will be following.
    
    Vector3 offset; 
    // Start is called before the first frame update
    void Start()
    {
        // The offset is fixed from the scene layout at start, so the camera keeps that framing
        // relative to the target.
        offset = transform.position - target.position;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Create a postion the camera is aiming for based on the offset from the target.
        Vector3 targetCamPos = target.position + offset;
        
        // Each step closes smoothing*deltaTime of the gap; with 5 and a 0.02 step that is a tenth
        // per step.
        transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
    }
  
}
