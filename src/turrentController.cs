/*
 * Aims a turret at the target set by its range trigger and fires projectiles in a cycle counted in
 * frames. Attack counts atkAnimTimer up by 0.1 per frame and, once it reaches atkAnimTime, spawns
 * a projectile at projectileSpawn with the turret's rotation. shootDelaying then makes Update
 * count shootDelayTimer up to fireDelay and return early, so no windup runs during the cooldown.
 * Tracking runs before that return, so the turret keeps turning between shots.
 */
using UnityEngine;

public class turrentController : MonoBehaviour
{
    private float rangeRadius;
    public float fireDelay;
    public float atkAnimTime;
    public GameObject projectile;
    public int projectileDamage;
    public float health;
    public bool tracking;
    public float trackingSpeed;
    public bool constantFire;
    public float initialFireDelay;
    private Quaternion rotateTarget;
    public GameObject rangeObj;
    public GameObject edgePoint;
    public GameObject centerPoint;
    public GameObject projectileSpawn;
    public GameObject currentTarget;
    public Color linecolor = Color.red;
    public bool debug;
    private bool shootDelaying;
    public float shootDelayTimer;
    public Vector3 lastTargetLocation;
    public Quaternion lookRotation;
    private float atkAnimTimer;



    // Start is called before the first frame update
    void Start()
    {
        // Only the x scale counts: a radius of 0.5 at local scale 10 gives 5.
        rangeRadius = rangeObj.GetComponent<SphereCollider>().radius * rangeObj.GetComponent<SphereCollider>().transform.localScale.x;
        // Marks the range edge straight ahead in +z for the debug line.
        edgePoint.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + rangeRadius);
    }


    // Update is called once per frame
    void Update()
    {
        if (debug == true)
        {
            debugFunc();
        }

        if (tracking == true && currentTarget != null)
        {
            // The target rotation is rebuilt only when the target has moved; RotateTowards then
            // turns at most trackingSpeed degrees per second.
            if (lastTargetLocation != currentTarget.transform.position)
            {
                lastTargetLocation = currentTarget.transform.position;
                lookRotation = Quaternion.LookRotation(lastTargetLocation - transform.position);

            }
            if (transform.rotation != lookRotation)
            {
                transform.rotation = Quaternion.RotateTowards(transform.rotation, lookRotation, trackingSpeed * Time.deltaTime);
            }
        }
       

        if (shootDelaying == true)
        {
            if (shootDelayTimer < fireDelay)
            {
                shootDelayTimer += 0.1f;
            }
            else
            {
                shootDelaying = false;
                shootDelayTimer = 0;
            }

            return;
        }
        //These set of things just determine if you want an Initial Fire Delay if you're extra cruel,
        //"Constant Fire" fires off ALL THE TIME, and the last if statement will only shoot if there is a player in the area 
        if (constantFire == true)
        {
            // initialFireDelay is used up and never restored, so this wait happens only once; a
            // value of 1 is about 10 frames.
            if (initialFireDelay > 0)
            {
                initialFireDelay -= 0.1f;
            }
            else
            {
                Attack();
            }
        }
        else
        {
            // atkAnimTimer keeps its partial count when the target leaves, so the next windup can
            // be shorter.
            if (currentTarget != null)
            {
                Attack();
            }
        }
    }

    private void debugFunc()
    {

        if (currentTarget != null)
        {
            centerPoint.transform.LookAt(currentTarget.transform);
        }
        // A duration of 0 draws for one frame, and false draws it over geometry.
        Debug.DrawLine(transform.position, edgePoint.transform.position, linecolor, 0, false);
    }

    /// <summary>
    /// Subtracts damage, and destroys the turret once health is 0 or below.
    /// </summary>
    public void Damage(int damage)
    {
        health -= damage;

        if (health <= 0)
        {
            Death();
        }
    }

    private void Death()
    {
        Destroy(gameObject);
    }

    private void Attack()
    {
        if (atkAnimTimer < atkAnimTime)
        {
            atkAnimTimer += 0.1f;
        }
        else
        {
            atkAnimTimer = 0;
            Instantiate(projectile, projectileSpawn.transform.position, transform.rotation);
            print("Shooty!");
            shootDelaying = true;
        }
    }
}
