/*
 * Drives a circle sprite in one of two modes. When not stationary it sits midway between the two
 * players and spins, grows and fades with their distance. When stationary it spins in place and,
 * as a trigger, sets the home, camera, healing and fall-apart flags on a Player that enters or
 * leaves it.
 */
using UnityEngine;

public class LogoCircle : MonoBehaviour
{
    public float rotateSpeed = 1f;
    public GameObject p1;
    public GameObject p2;

    public Material mat;

    public bool IsStationary;
    public bool CameraFollows;
    public bool doesntHeal;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(IsStationary == false)
        {
            transform.position = (p1.transform.position + p2.transform.position) / 2;
            // d is the distance from the midpoint to p2, which is half the gap between the
            // players. The spin rate is rotateSpeed times 2/d, so the circle spins faster as the
            // players close in.
            transform.Rotate(0, 0, rotateSpeed * Time.deltaTime * ( 1/Vector3.Distance(transform.position, p2.transform.position) * 2));
            gameObject.transform.localScale = Vector3.one * Vector3.Distance(transform.position, p2.transform.position) * 0.7f;
            if(Vector3.Distance(transform.position, p2.transform.position) > 4)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            }
            else
            {
                // Alpha is 2.69/d times 2 to the power -2d. At d = 1 that is 2.69 × 0.25 ≈ 0.67
                // and at d = 2 it is about 0.08; beyond d = 4 the branch above makes the sprite
                // fully clear.
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1/Vector3.Distance(transform.position, p2.transform.position) * 2.69f * ( 1/Mathf.Pow(2, Vector3.Distance(transform.position, p2.transform.position) *2)));
            }
        }
        else
        {
            gameObject.transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        print("coliding with " + other);
        if(IsStationary == true)
        {
            if (other.CompareTag("Player"))
            {
                print("Player coliding is " + other);
                other.GetComponent<Player>().isAtStaticHome = true;
                if (CameraFollows == true)
                {
                    other.GetComponent<Player>().CameraHomeMove = true;
                }
                other.GetComponent<Player>().fallApart = false;
                if (doesntHeal == true)
                {
                    other.GetComponent<Player>().notHealing = true;
               
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        print("Stopped Colliding with " + other);
        if(IsStationary == true)
        {
            if( other.CompareTag("Player"))
            {
                print("Player leaving is " + other);
                other.GetComponent<Player>().isAtStaticHome = false;
                other.GetComponent<Player>().CameraHomeMove = false;
                // Only a healing home clears notHealing on exit, so leaving a doesntHeal home
                // keeps notHealing set.
                if (doesntHeal == false)
                {
                    other.GetComponent<Player>().notHealing = false;
                }
                other.GetComponent<Player>().fallApart = true;
            }
        }
    }
}
