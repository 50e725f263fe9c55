using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.Experimental.VFX;


public class Enemy1 : MonoBehaviour
{
    public NavMeshAgent agent;
    public float health = 100f;

    public float damage = 0.5f;

    GameObject p1;
    GameObject p2;

    public float maxParticleTime;

    Rigidbody rigid;

    public VisualEffect visualEffect;

    // Start is called before the first frame update
    void Start()
    {
        // Players are found by exact object name; renaming them breaks the chase.
        p1 = GameObject.Find("Player1");
        p2 = GameObject.Find("Player2");
        rigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {

        
    }

    void FixedUpdate()
    {
        if (agent)
        {
            // Chases whichever player is nearer; on a tie Player1 wins.
            if (Vector3.Distance(this.transform.position, p1.transform.position) > Vector3.Distance(this.transform.position, p2.transform.position))
            {
                agent.SetDestination(p2.transform.position);

            }
            else
            {
                agent.SetDestination(p1.transform.position);
            }
        }
    }


    /// <summary>
    /// Negative values damage and positive values heal; the amount is cut to an integer first, so
    /// the default 0.5 contact damage rounds to 0.
    /// </summary>
    public void DamageHeal(float dam)
    {
        health += (int)dam;
        print(health);

        // Death removes the agent and box collider so the body stops chasing and hitting, then
        // plays the effect. Only the hit that takes health to 0 or below runs this.
        if (health <= 0 && health - (int)dam > 0)
        {
            Destroy(gameObject.GetComponent<NavMeshAgent>());

            Destroy(gameObject.GetComponent<BoxCollider>());

            visualEffect.SendEvent("start");
            visualEffect.SetFloat("LifeTime", maxParticleTime);
            StartCoroutine(StopParticle());

        }



    }

    /// <summary>
    /// Hides the sprite after half a second, then waits four more before destroying the object so
    /// the effect can finish.
    /// </summary>
    public IEnumerator StopParticle()
    {
        yield return new WaitForSeconds(0.5f);
        foreach (Transform child in this.gameObject.transform)
        {
            if (child.name == "EnemySprite")
            {
                Destroy(child.gameObject);
            }
        }
        yield return new WaitForSeconds(4.0f);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Damage is dealt on every physics step of contact, not once per touch.
    /// </summary>
    void OnCollisionStay(Collision collision)
    {
        if (collision.transform.tag == "Player" )
        {
            collision.transform.GetComponent<Player>().DamageHeal(-damage);

        }
    }
}
