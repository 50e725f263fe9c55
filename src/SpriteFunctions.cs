/*
 * Turns the direction, attack and dodge flags that Player writes into Animator bools every frame,
 * and keeps the object facing target. Direction flags are read in the order down, left, right, up,
 * and within a direction attack wins over dodge and dodge over walking. Each branch sets its own
 * bool and clears the same kind of bool for the other three directions. When no direction flag is
 * set, only Close is updated and all other bools keep their values.
 */
using UnityEngine;

public class SpriteFunctions : MonoBehaviour
{
    public bool walkLeft;
    public bool walkRight;
    public bool walkUp;
    public bool walkDown;
    public bool atk;
    public bool dodge;
    public bool CloseTogether;
    public Transform target;
    /// <summary>
    /// Taken from this GameObject in Start; Update writes to it every frame.
    /// </summary>
    Animator m_Animator;

    // Start is called before the first frame update
    void Start()
    {
        m_Animator = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Turns the whole object toward target each frame, so target must be assigned.
        transform.LookAt(target);

        if (CloseTogether == true)
        {
            m_Animator.SetBool("Close", true);
        }
        else
        {
            m_Animator.SetBool("Close", false);
        }

        // Player never clears a walk flag on key release, so the last direction stays selected
        // while the character stands still.
        if (walkDown)
        {
            // Only the Atk bools are touched, so this direction's Walk bool stays as it was
            // underneath.
            if (atk)
            {
                m_Animator.SetBool("AtkDown", true);
                m_Animator.SetBool("AtkUp", false);
                m_Animator.SetBool("AtkLeft", false);
                m_Animator.SetBool("AtkRight", false);
            }
            else if (dodge)
            {
                m_Animator.SetBool("DodDown", true);
                m_Animator.SetBool("DodUp", false);
                m_Animator.SetBool("DodLeft", false);
                m_Animator.SetBool("DodRight", false);
            }
            else
            {
                // The walk branch is the only place the attack and dodge bools of this direction
                // are turned off.
                m_Animator.SetBool("WalkDown", true);
                m_Animator.SetBool("WalkUp", false);
                m_Animator.SetBool("WalkLeft", false);
                m_Animator.SetBool("WalkRight", false);
                m_Animator.SetBool("AtkDown", false);
                m_Animator.SetBool("DodDown", false);
            }
        }


        else if (walkLeft)
        {
            if (atk)
            {
                m_Animator.SetBool("AtkLeft", true);
                m_Animator.SetBool("AtkUp", false);
                m_Animator.SetBool("AtkDown", false);
                m_Animator.SetBool("AtkRight", false);
            }
            else if (dodge)
            {
                m_Animator.SetBool("DodLeft", true);
                m_Animator.SetBool("DodUp", false);
                m_Animator.SetBool("DodDown", false);
                m_Animator.SetBool("DodRight", false);
            }
            else
            {
                m_Animator.SetBool("WalkLeft", true);
                m_Animator.SetBool("WalkUp", false);
                m_Animator.SetBool("WalkDown", false);
                m_Animator.SetBool("WalkRight", false);
                m_Animator.SetBool("AtkLeft", false);
                m_Animator.SetBool("DodLeft", false);
            }
        }


        else if (walkRight)
        {
            if (atk)
            {
                m_Animator.SetBool("AtkRight", true);
                m_Animator.SetBool("AtkUp", false);
                m_Animator.SetBool("AtkDown", false);
                m_Animator.SetBool("AtkLeft", false);
            }
            else if (dodge)
            {
                m_Animator.SetBool("DodRight", true);
                m_Animator.SetBool("DodUp", false);
                m_Animator.SetBool("DodLeft", false);
                m_Animator.SetBool("DodDown", false);
            }
            else
            {
                m_Animator.SetBool("WalkRight", true);
                m_Animator.SetBool("WalkUp", false);
                m_Animator.SetBool("WalkLeft", false);
                m_Animator.SetBool("WalkDown", false);
                m_Animator.SetBool("AtkRight", false);
                m_Animator.SetBool("DodRight", false);
            }
        }

        else if (walkUp)
        {
            if (atk)
            {
                m_Animator.SetBool("AtkUp", true);
                m_Animator.SetBool("AtkLeft", false);
                m_Animator.SetBool("AtkDown", false);
                m_Animator.SetBool("AtkRight", false);
            }
            else if (dodge)
            {
                m_Animator.SetBool("DodUp", true);
                m_Animator.SetBool("DodDown", false);
                m_Animator.SetBool("DodLeft", false);
                m_Animator.SetBool("DodRight", false);
            }
            else
            {
                m_Animator.SetBool("WalkUp", true);
                m_Animator.SetBool("WalkDown", false);
                m_Animator.SetBool("WalkLeft", false);
                m_Animator.SetBool("WalkRight", false);
                m_Animator.SetBool("AtkUp", false);
                m_Animator.SetBool("DodUp", false);
            }
        }
    }
}
