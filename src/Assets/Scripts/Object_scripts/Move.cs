/*
 * Drives the player. FixedUpdate reads the axes into x and y and sets the Rigidbody2D velocity.
 * Update feeds the animator, keeps z equal to y for depth, handles death from HitB, the LeftShift
 * jump boost and F to open a nearby NPC's dialogue. Movement stops while inDialogue is true or
 * while shoot sets focusing. Start places the player at PosX/PosY from PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Move : MonoBehaviour
{
    int npcNear = 0;
    private Animator anim;
    SpriteRenderer sr;
    BoxCollider2D bc;
    float speed = 1.5f;
    internal float x;
    internal float y;
    HitB hitbox;
    /// <summary>
    /// Starts at 0, so velocity is zero until the first FixedUpdate has set it.
    /// </summary>
    private float angleMove;
    [SerializeField]
    private Rigidbody2D rb = null;
    Transform tr;
    [SerializeField]
    int maxJump = 10;
    /// <summary>
    /// Speed multiplier: 1 normally, maxJump during the 0.1 s boost.
    /// </summary>
    int jumpPower = 1;
    public bool eve;
    internal bool focusing = false;
    NPC_Controller npc = null;
    /// <summary>
    /// culdaun blocks a new jump until the Jump coroutine ends.
    /// </summary>
    bool culdaun = false;
    // Start is called before the first frame update
    void Start()
    {
        hitbox = GetComponentInChildren<HitB>();
        // Missing keys read 0, so with no saved position the player starts at the origin.
        GetComponent<Transform>().position = new Vector2(PlayerPrefs.GetFloat("PosX"), PlayerPrefs.GetFloat("PosY"));
        bc = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();
        tr = GetComponent<Transform>();
    }
    void Update()
    {
        //управление анимацией и поворотом
        anim.SetFloat("leftright", x);
        anim.SetFloat("updown", y);
        // Setting z to y draws characters lower on screen nearer the camera; camen uses y minus
        // 0.1 for its objects.
        tr.position = new Vector3(tr.position.x, tr.position.y, tr.position.y);
        //смерть
        if (hitbox.hit)
        {
            // The flag is cleared right after, so each hit calls Dead once.
            Dead();
            hitbox.hit = false;
        }
        //страховка от прыжка на месте
        if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.A))
        {
            // The animator values were already sent above, so this zero reaches the animator on
            // the next frame; FixedUpdate applies the same rule to movement.
            x = 0f;
        }
        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.W))
        {
            y = 0f;
        }
        // прыжок
        if (Input.GetKeyDown(KeyCode.LeftShift)&& !culdaun)
        {
            anim.SetTrigger("jump");
            StartCoroutine(Jump());
        }
        //активация диалога
        if (npcNear == 1 && Input.GetKeyDown(KeyCode.F))
        {
            // npc is set together with npcNear, so it is non-null here.
            npc.ActivateDialogue();
        }
    }

    private void FixedUpdate()
    {
        // Velocity uses x, y and angleMove from the previous step, before new input is read. Full
        // diagonal gives 1.5×0.8 = 1.2 per axis. A straight move during a boost with maxJump 10
        // gives 15.
        rb.velocity = new Vector2(x, y) * speed * angleMove * jumpPower;
        // не может двигаться во время диалога или зарядки
        if (!inDialogue() && !focusing)
        {
            // страховка, чтобы не прыгать на месте
            if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D))
            {
                x = 0f;
            }
            else
            {
                x = Input.GetAxis("Horizontal");
            }
            if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.W))
            {
                y = 0f;
            }
            else
            {
                y = Input.GetAxis("Vertical");
            }
            if (x != 0f && y != 0f)
            {
                // Scaling each axis by 0.8 makes diagonal speed about 1.13 times straight speed
                // instead of 1.41.
                angleMove = .8f;
            }
            else
            {
                angleMove = 1f;
            }
        }
        else // страховка, чтобы не двигался
        {
            // Zeroed input makes the next step's velocity zero and sends 0 to the animator floats.
            x = 0f;
            y = 0f;
        }
    }
    // прыжуйка
    IEnumerator Jump()
    {
        culdaun = true;
        jumpPower = maxJump;
        // The boost lasts 0.1 s, then 0.2 s more of cooldown, so jumps come at most every 0.3 s.
        yield return new WaitForSeconds(0.1f);
        jumpPower = 1;
        yield return new WaitForSeconds(0.2f);
        culdaun = false;
    }
    // просто говорит, стоим мы или нет
    public bool inDialogue()
    {
        // While an NPC is in range only its dialogue state counts, and eve is not consulted.
        if (npc != null)
        {
            return npc.DialogueActive();
        }
        return eve;
    }
    private void Dead()
    {
        anim.SetTrigger("Dead");
        // Setting eve stops movement through inDialogue; this class never clears it, but
        // Eve_Controller sets it false after its timeline.
        eve = true;
    }
    // активация НПС
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "NPC")
        {
            // Entering another NPC's trigger replaces npc, and leaving any NPC trigger clears it.
            npc = collision.gameObject.GetComponent<NPC_Controller>();
            npcNear = 1;
        }
    }
    // деактивация НПС
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "NPC")
        {
            npcNear = 0;
            npc = null;
        }
    }
}
