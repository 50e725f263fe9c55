/*
 * Drives one player character. The player1 flag picks WASD with t and y, or the arrow keys with
 * Keypad6 and Keypad5. Update turns held keys into four movement flags, mirrors them into the
 * SpriteFunctions animation flags, applies melee hits, starts dodges and ticks health up or down
 * depending on fallApart. FixedUpdate then turns the same flags into transform movement, so the
 * flags are the only link between the input frame and the physics step. A dodge locks input
 * through playerCantControl until DodgeMove's counter runs out. OnCollisionStay supplies the
 * attack target, and DamageHeal is where the health tick and other objects change health and the
 * two bars.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Experimental.VFX;

public class Player : MonoBehaviour
{

    /// <summary>
    /// World units per second along each axis with a set flag; FixedUpdate doubles it while
    /// dodging.
    /// </summary>
    public float moveSpeed = 1;
    /// <summary>
    /// Shown as health / 100 on both healthBar images, so 100 fills them.
    /// </summary>
    public float health = 100;
    /// <summary>
    /// True reads WASD, t (attack) and y (dodge); false reads the arrow keys, Keypad6 (attack) and
    /// Keypad5 (dodge).
    /// </summary>
    public bool player1;
    /// <summary>
    /// Needs at least two entries; DamageHeal writes the same fill to indices 0 and 1.
    /// </summary>
    public Image[] healthBar;
    public GameObject[] healIcons;
    /// <summary>
    /// Seconds between health ticks, compared against Time.time in Update.
    /// </summary>
    public float healthDropSpeed;
    /// <summary>
    /// DodgeMove counts toward this in steps of 0.1 per frame, not in seconds, so 3.5 lasts roughly
    /// 36 frames whatever the frame rate.
    /// </summary>
    public float dodgeTime = 3.5f;
    public Text text;
    private float dodgeTimer;
    /// <summary>
    /// Both key sets write to this one SpriteFunctions every frame, so it must be assigned.
    /// </summary>
    public SpriteFunctions P1Sprite; //this is an attempt at doing the animations through code instead of storing multiple objects on hand
    /// <summary>
    /// In this class it is set together with dodge and cleared only by DodgeMove, so input is
    /// ignored for the whole dodge.
    /// </summary>
    public bool playerCantControl; //Bool Override to stop the player from moving
    public bool isAtStaticHome;
    public bool CameraHomeMove;
    /// <summary>
    /// When true, the together-state tick stops raising health; the draining tick ignores it.
    /// </summary>
    public bool notHealing;
    /// <summary>
    /// Receives a "start" event when space is released.
    /// </summary>
    public UnityEngine.Experimental.VFX.VisualEffect visualEffect;

    /// <summary>
    /// True while the players are apart: enables attack and dodge, makes health drain and takes the
    /// sprite out of its Close state.
    /// </summary>
    public bool fallApart;
    private bool playerMode;
    private Rigidbody rigid;
    /// <summary>
    /// While true, DamageHeal changes nothing and FixedUpdate moves at double speed.
    /// </summary>
    private bool dodge; //turns player into intangible state
    /// <summary>
    /// Movement flags shared by Update and FixedUpdate: w moves +z, s −z, a −x, d +x. Each stays
    /// set until its key is released, a lock clears it or a dodge ends.
    /// </summary>
    private bool w;
    private bool a;
    private bool s;
    private bool d;
    /// <summary>
    /// True on a single frame per healthDropSpeed interval.
    /// </summary>
    private bool canDropHealth;
    private float lastTickTime;
    private float currentTime;
    public GameObject hittedObject;
    /// <summary>
    /// Name of the last direction set: "w", "a", "s", "d" for player1, "up", "left", "down",
    /// "right" otherwise. It decides which side of the player an attack reaches and is kept after
    /// the key is released.
    /// </summary>
    private string lastDirection;
    /// <summary>
    /// Switches Update to the rotated key mapping of the area3 blocks.
    /// </summary>
    public bool area3ControlOverride;
    // Start is called before the first frame update
    void Start()
    {
        playerMode = fallApart;
        // The object needs a Rigidbody; the velocity resets in Update read and write it.
        rigid = GetComponent<Rigidbody>();
        // Both start at the current time, so the first health tick comes one interval after Start.
        lastTickTime = currentTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {

        // Close is the inverse of fallApart; SpriteFunctions passes it to the animator every
        // frame.
        if (fallApart)
        {
            P1Sprite.CloseTogether = false;
        }
        else
        {
            P1Sprite.CloseTogether = true;
        }
        currentTime = Time.time;
        // Sets canDropHealth for one frame per interval. With healthDropSpeed 0.5 it is true about
        // twice a second. Any overshoot past 0.5 is not carried into the next interval, because
        // lastTickTime jumps to the current frame time.
        if (currentTime - lastTickTime > healthDropSpeed)
        {
            canDropHealth = true;
            lastTickTime = currentTime;
        }
        else
        {
            canDropHealth = false;
        }

        // The dodge branch does not clear the flags, so the direction held when the dodge began
        // keeps driving FixedUpdate at double speed until DodgeMove ends it.
        if (dodge == true)
        {
            DodgeMove();
        }
        else if (playerCantControl == true)
        {
            a = false;
            s = false;
            d = false;
            w = false;
        }

        // This flag picks the key-to-flag mapping, and each branch then splits by player1. Every
        // branch needs playerCantControl false, so none of this runs during a dodge.
        if (area3ControlOverride == false)
        {
            if (player1 == true && playerCantControl == false)
            {
                #region P1Controls
                // Each held key sets its flag and makes its walk sprite flag the only true one.
                // With several keys held, all their flags stay set and movement is diagonal, but
                // the last key checked (w here) decides the sprite and lastDirection.
                if (Input.GetKey("a")) //move left
                {
                    a = true;
                    P1Sprite.walkLeft = true;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkRight = false;
                    P1Sprite.walkUp = false;
                    lastDirection = "a";
                }
                if (Input.GetKey("s")) //move down
                {
                    s = true;
                    P1Sprite.walkDown = true;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkRight = false;
                    P1Sprite.walkUp = false;
                    lastDirection = "s";
                }
                if (Input.GetKey("d")) //move right
                {
                    d = true;
                    P1Sprite.walkRight = true;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkUp = false;
                    lastDirection = "d";
                }
                if (Input.GetKey("w")) //move up
                {
                    w = true;
                    P1Sprite.walkUp = true;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkRight = false;
                    lastDirection = "w";
                }
                // Flags are cleared by the release event, and that is read only while controls
                // are unlocked. A key let go during a dodge is therefore missed, which is why
                // DodgeMove clears all four flags when the dodge ends; a lock set from elsewhere
                // clears them every frame, and a key still held sets its flag again once it lifts.
                if (Input.GetKeyUp("a")) //stop moving left
                {
                    a = false;
                }
                if (Input.GetKeyUp("s")) //stop moving down
                {
                    s = false;
                }
                if (Input.GetKeyUp("d")) //stop moving right
                {
                    d = false;
                }
                if (Input.GetKeyUp("w")) //stop moving up
                {
                    w = false;
                }
                // Movement is done through the transform in FixedUpdate, so the Rigidbody velocity
                // is only cancelled here. With no horizontal flag, x and y are zeroed; with no
                // vertical flag, y and z are zeroed. Any push along a held axis is kept.
                if (a == false && d == false) //Reset the velocty values to zero
                {
                    rigid.velocity = new Vector3(0, 0, rigid.velocity.z);
                }
                if (w == false && s == false)
                {
                    rigid.velocity = new Vector3(rigid.velocity.x, 0, 0);
                }

                // Holding the attack key applies damage every frame it is held, and only while the
                // players are apart. hittedObject is the last object reported by OnCollisionStay
                // and is not cleared when that contact ends; before any contact, or once that
                // object is destroyed, nothing is hit.
                if (Input.GetKey("t") && fallApart == true)
                { //Attack Control

                    print("Testy");
                    P1Sprite.atk = true;

                    if (hittedObject != null && hittedObject.tag == "Enemy")
                    {


                        // The side the enemy must be on depends on lastDirection: "s" needs it at
                        // larger x, "w" at smaller x, "a" at smaller z, "d" at larger z. Only one
                        // test can match per frame. Example: enemy at x 5, player at x 2, last
                        // direction s gives 5 − 2 > 0, so the enemy takes −120 this frame.
                        if (hittedObject.transform.position.x - transform.position.x > 0 && lastDirection == "s")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                            print("s");
                        }
                        if (hittedObject.transform.position.x - transform.position.x < 0 && lastDirection == "w")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                            print("w");
                        }
                        if (hittedObject.transform.position.z - transform.position.z < 0 && lastDirection == "a")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                            print("a");
                        }
                        if (hittedObject.transform.position.z - transform.position.z > 0 && lastDirection == "d")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                            print("d");
                        }

                    }
                    // A switch is hit whatever the facing; switchController ignores further hits
                    // until Toggle resets it.
                    if (hittedObject != null && hittedObject.CompareTag("Switch") == true)
                    {
                        print("Hit The Switch");
                        hittedObject.GetComponent<switchController>().Damage(40);

                    }
                }
                else if (Input.GetKeyUp("t"))
                {
                    P1Sprite.atk = false;
                }

                // A dodge needs a fresh press, the players apart and at least one movement flag,
                // so it starts with a direction. Setting playerCantControl with dodge skips all
                // the input blocks from the next frame on.
                if (Input.GetKeyDown("y") && fallApart == true && (a == true || s == true || d == true || w == true)) //Dodge Control
                {
                    dodge = true;
                    P1Sprite.dodge = true;
                    playerCantControl = true;
                }
                #endregion
            }
            else if (playerCantControl == false)
            {
                #region P2Controls
                // Same scheme as player1 on the arrow keys; lastDirection takes the arrow names,
                // which the attack tests below match.
                if (Input.GetKey(KeyCode.LeftArrow)) //move left
                {
                    a = true;
                    P1Sprite.walkLeft = true;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkRight = false;
                    P1Sprite.walkUp = false;
                    lastDirection = "left";
                }
                if (Input.GetKey(KeyCode.DownArrow)) //move down
                {
                    s = true;
                    P1Sprite.walkDown = true;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkRight = false;
                    P1Sprite.walkUp = false;
                    lastDirection = "down";
                }
                if (Input.GetKey(KeyCode.RightArrow)) //move right
                {
                    d = true;
                    P1Sprite.walkRight = true;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkUp = false;
                    lastDirection = "right";
                }
                if (Input.GetKey(KeyCode.UpArrow)) //move up
                {
                    w = true;
                    P1Sprite.walkUp = true;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkRight = false;
                    lastDirection = "up";
                }
                if (Input.GetKeyUp(KeyCode.LeftArrow)) //stop moving left
                {
                    a = false;
                }
                if (Input.GetKeyUp(KeyCode.DownArrow)) //stop moving down
                {
                    s = false;
                }
                if (Input.GetKeyUp(KeyCode.RightArrow)) //stop moving right
                {
                    d = false;
                }
                if (Input.GetKeyUp(KeyCode.UpArrow)) //stop moving up
                {
                    w = false;
                }
                if (a == false && d == false) //Reset the velocty values to zero
                {
                    rigid.velocity = new Vector3(0, 0, rigid.velocity.z);
                }
                if (w == false && s == false)
                {
                    rigid.velocity = new Vector3(rigid.velocity.x, 0, 0);
                }

                // Keypad6 attacks and Keypad5 dodges under the same rules as t and y.
                if (Input.GetKey(KeyCode.Keypad6) && fallApart == true)
                { //Attack Control
                    P1Sprite.atk = true;

                    if (hittedObject != null && hittedObject.tag == "Enemy")
                    {


                        if (hittedObject.transform.position.x - transform.position.x > 0 && lastDirection == "down")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                        }
                        if (hittedObject.transform.position.x - transform.position.x < 0 && lastDirection == "up")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                        }
                        if (hittedObject.transform.position.z - transform.position.z < 0 && lastDirection == "left")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                        }
                        if (hittedObject.transform.position.z - transform.position.z > 0 && lastDirection == "right")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                        }

                    }

                    if (hittedObject != null && hittedObject.CompareTag("Switch") == true)
                    {
                        hittedObject.GetComponent<switchController>().Damage(40);

                    }
                }
                else if (Input.GetKeyUp(KeyCode.Keypad6))
                {
                    P1Sprite.atk = false;
                }

                if (Input.GetKeyDown(KeyCode.Keypad5) && fallApart == true && (a == true || s == true || d == true || w == true)) //Dodge Control
                {
                    dodge = true;
                    P1Sprite.dodge = true;
                    playerCantControl = true;
                }
                #endregion

            }
        }
        else if (area3ControlOverride == true)
        {
            // Keys are remapped a quarter turn: a sets w (+z), s sets a (−x), d sets s (−z) and w
            // sets d (+x). The sprite shifts too: a shows walkDown, s walkRight, d walkUp and w
            // walkLeft. lastDirection records the flag that was set, not the key, so the attack
            // tests below follow the movement.
            if (player1 == true && playerCantControl == false)
            {
                #region P1Area3Controls
                if (Input.GetKey("a"))
                {
                    w = true;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkDown = true;
                    P1Sprite.walkRight = false;
                    P1Sprite.walkUp = false;
                    lastDirection = "w";
                }
                if (Input.GetKey("s"))
                {
                    a = true;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkRight = true;
                    P1Sprite.walkUp = false;
                    lastDirection = "a";
                }
                if (Input.GetKey("d"))
                {
                    s = true;
                    P1Sprite.walkRight = false;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkUp = true;
                    lastDirection = "s";
                }
                if (Input.GetKey("w"))
                {
                    d = true;
                    P1Sprite.walkUp = false;
                    P1Sprite.walkLeft = true;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkRight = false;
                    lastDirection = "d";
                }
                // Each release clears the flag its key set, which keeps the remap consistent.
                if (Input.GetKeyUp("a"))
                {
                    w = false;
                }
                if (Input.GetKeyUp("s"))
                {
                    a = false;
                }
                if (Input.GetKeyUp("d"))
                {
                    s = false;
                }
                if (Input.GetKeyUp("w"))
                {
                    d = false;
                }
                if (a == false && d == false) //Reset the velocty values to zero
                {
                    rigid.velocity = new Vector3(0, 0, rigid.velocity.z);
                }
                if (w == false && s == false)
                {
                    rigid.velocity = new Vector3(rigid.velocity.x, 0, 0);
                }

                if (Input.GetKey("t") && fallApart == true)
                { //Attack Control
                    P1Sprite.atk = true;

                    if (hittedObject != null && hittedObject.tag == "Enemy")
                    {


                        if (hittedObject.transform.position.x - transform.position.x > 0 && lastDirection == "s")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                            print("s");
                        }
                        if (hittedObject.transform.position.x - transform.position.x < 0 && lastDirection == "w")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                            print("w");
                        }
                        if (hittedObject.transform.position.z - transform.position.z < 0 && lastDirection == "a")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                            print("a");
                        }
                        if (hittedObject.transform.position.z - transform.position.z > 0 && lastDirection == "d")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                            print("d");
                        }

                    }

                    if (hittedObject != null && hittedObject.CompareTag("Switch") == true)
                    {
                        hittedObject.GetComponent<switchController>().Damage(40);

                    }
                }
                else if (Input.GetKeyUp("t"))
                {
                    P1Sprite.atk = false;
                }

                if (Input.GetKeyDown("y") && fallApart == true && (a == true || s == true || d == true || w == true)) //Dodge Control
                {
                    dodge = true;
                    P1Sprite.dodge = true;
                    playerCantControl = true;
                }
                #endregion
            }
            else if (playerCantControl == false)
            {
                #region P2Area3Controls
                // Arrow keys are remapped the same way: left sets w, down sets a, right sets s and
                // up sets d. lastDirection names the arrow of the flag, as player2 does unmapped.
                if (Input.GetKey(KeyCode.LeftArrow))
                {
                    w = true;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkDown = true;
                    P1Sprite.walkRight = false;
                    P1Sprite.walkUp = false;
                    lastDirection = "up";
                }
                if (Input.GetKey(KeyCode.DownArrow))
                {
                    a = true;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkRight = true;
                    P1Sprite.walkUp = false;
                    lastDirection = "left";
                }
                if (Input.GetKey(KeyCode.RightArrow))
                {
                    s = true;
                    P1Sprite.walkRight = false;
                    P1Sprite.walkLeft = false;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkUp = true;
                    lastDirection = "down";
                }
                if (Input.GetKey(KeyCode.UpArrow))
                {
                    d = true;
                    P1Sprite.walkUp = false;
                    P1Sprite.walkLeft = true;
                    P1Sprite.walkDown = false;
                    P1Sprite.walkRight = false;
                    lastDirection = "right";
                }
                if (Input.GetKeyUp(KeyCode.LeftArrow))
                {
                    w = false;
                }
                if (Input.GetKeyUp(KeyCode.DownArrow))
                {
                    a = false;
                }
                if (Input.GetKeyUp(KeyCode.RightArrow))
                {
                    s = false;
                }
                if (Input.GetKeyUp(KeyCode.UpArrow))
                {
                    d = false;
                }
                if (a == false && d == false) //Reset the velocty values to zero
                {
                    rigid.velocity = new Vector3(0, 0, rigid.velocity.z);
                }
                if (w == false && s == false)
                {
                    rigid.velocity = new Vector3(rigid.velocity.x, 0, 0);
                }

                if (Input.GetKey(KeyCode.Keypad6) && fallApart == true)
                { //Attack Control
                    P1Sprite.atk = true;

                    if (hittedObject != null && hittedObject.tag == "Enemy")
                    {


                        if (hittedObject.transform.position.x - transform.position.x > 0 && lastDirection == "down")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                        }
                        if (hittedObject.transform.position.x - transform.position.x < 0 && lastDirection == "up")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                        }
                        if (hittedObject.transform.position.z - transform.position.z < 0 && lastDirection == "left")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                        }
                        if (hittedObject.transform.position.z - transform.position.z > 0 && lastDirection == "right")
                        {
                            hittedObject.GetComponent<Enemy1>().DamageHeal(-120);
                        }

                    }

                    if (hittedObject != null && hittedObject.CompareTag("Switch") == true)
                    {
                        hittedObject.GetComponent<switchController>().Damage(40);

                    }
                }
                else if (Input.GetKeyUp(KeyCode.Keypad6))
                {
                    P1Sprite.atk = false;
                }

                // Same conditions as the other dodge checks, nested in two steps.
                if (Input.GetKeyDown(KeyCode.Keypad5) && fallApart == true) //Dodge Control
                {
                    if (a == true || s == true || d == true || w == true)
                    {
                        dodge = true;
                        P1Sprite.dodge = true;
                        playerCantControl = true;
                    }
                }
                #endregion
            }
        }

        // Health changes by 1 per tick. It goes down while the players are apart and health is
        // above 0, and up while they are together, away from a no-heal home, and health is below
        // 100. With healthDropSpeed 0.5, full health drains to 0 in a little over 50 seconds.
        // Other DamageHeal calls can still push health outside 0–100. healIcons needs at least
        // seven entries: 0–3 show while apart and 4–6 while together.
        if (fallApart == true && canDropHealth == true) // Health Recovery
        {
            if (health > 0)
            {
                DamageHeal(-1);
            }

            for (int i = 0; i < 4; i++)
            {
                healIcons[i].SetActive(true);
            }

            for (int i = 4; i < 7; i++)
            {
                healIcons[i].SetActive(false);
            }

        }
        else if (canDropHealth == true)
        {
            if (health < 100 && notHealing == false)
            {
                DamageHeal(1);
            }
            for (int i = 0; i < 4; i++)
            {
                healIcons[i].SetActive(false);
            }

            for (int i = 4; i < 7; i++)
            {
                healIcons[i].SetActive(true);
            }

        }

        // Checked outside the player1 split, so every Player instance sends the event when space
        // is released.
        if (Input.GetKeyUp("space"))
        {
            visualEffect.SendEvent("start");
        }
    }

    private void FixedUpdate() // This stuff is to control the player in the way you would normally in a 2D platformer
    {// The "GetKey" values do not work here

        // MoveTowards toward a point one unit away moves min(1, deltaTime × speed), and inside
        // FixedUpdate deltaTime is the fixed step. Example: a step of 0.02 with moveSpeed 1 gives
        // 0.02 units per flag per step, or 0.04 while dodging. Opposite flags cancel, and two
        // perpendicular flags move diagonally about 1.41 times as fast.
        if (dodge == true)
        {
            if (w)
            {
                transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.forward, Time.deltaTime * (moveSpeed * 2));
            }
            if (s)
            {
                transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.back, Time.deltaTime * (moveSpeed * 2));
            }
            if (a)
            {
                transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.left, Time.deltaTime * (moveSpeed * 2));
            }
            if (d)
            {
                transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.right, Time.deltaTime * (moveSpeed * 2));
            }
        }
        else { 
        if (w)
        {
            transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.forward, Time.deltaTime * moveSpeed);
        }
        if (s)
        {
            transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.back, Time.deltaTime * moveSpeed);
        }
        if (a)
        {
            transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.left, Time.deltaTime * moveSpeed);
        }
        if (d)
        {
            transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.right, Time.deltaTime * moveSpeed);
        }
    }
    }

    /// <summary>
    /// Runs every physics step while a contact lasts; with several contacts, the last call in the
    /// step decides hittedObject.
    /// </summary>
    private void OnCollisionStay(Collision collision) //For enemy attack Tetsing.
    {
        hittedObject = collision.transform.gameObject;
        
    }

    /// <summary>
    /// Adds dam to health, so negative values damage and positive ones heal. Nothing changes while
    /// dodging, including the regular tick. Both bars get health / 100; for example, 75 gives 0.75.
    /// </summary>
    public void DamageHeal(float dam)
    {
        if (dodge == false)
        {
            health = health + dam;

            healthBar[0].fillAmount = health / 100;
            healthBar[1].fillAmount = health / 100;
        }
        
    }

    /// <summary>
    /// Called once per frame from Update while dodging. It counts dodgeTimer up by 0.1 per call and
    /// ends the dodge on the first call after the count reaches dodgeTime, resetting the timer for
    /// the next dodge and unlocking input.
    /// </summary>
    private void DodgeMove()
    {
        if (dodgeTimer < dodgeTime)
        {
            dodgeTimer += 0.1f;
        }
        else { 
            dodgeTimer = 0;
            dodge = false;
            playerCantControl = false;
            P1Sprite.dodge = false;
            
            a = false;
            s = false;
            w = false;
            d = false;
        }
        
    }
}
