/*
 * Launches a projectile along its own forward axis, removes it after a lifetime counted in frames,
 * and on touching a Player trigger passes damage unchanged to DamageHeal and destroys itself.
 */
using UnityEngine;

public class projectileProperties : MonoBehaviour
{
    public int damage;
    public float speed;
    public float lifetime;
    public float lifespan = 5;
    private Rigidbody rigid;
    // Start is called before the first frame update
    void Start()
    {
        print("Bang!");
        rigid = GetComponent<Rigidbody>();
        rigid.velocity = new Vector3(speed, 0, 0);
        // Only the size of speed survives: (speed, 0, 0) has magnitude |speed|, so −10 still flies
        // forward at 10.
        rigid.velocity = gameObject.transform.forward * rigid.velocity.magnitude;
    }

    // Update is called once per frame
    void Update()
    {
        if (lifetime > lifespan)
        {
            Destroy(gameObject);
        }
        else
        {
            // Counted at 0.1 per frame, so lifespan 5 lasts about 51 frames.
            lifetime += .1f;
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("Player") == true)
        {
            collision.gameObject.GetComponent<Player>().DamageHeal(damage);
            Destroy(gameObject);
        }
    }
}
