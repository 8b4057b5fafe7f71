/*
 * Drives an enemy. Pressing G fires count projectiles from randomly chosen turrets in turs, kd
 * seconds apart, at speed power. Its Animator receives evil at start and sets hit when a Dangerous
 * collider enters. TeleportAndCountUp adds one shot and 3 speed, moves to a random point and
 * clears hit. ShieldTime shows the shield for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rita : MonoBehaviour
{
    [SerializeField]
    GameObject shield;
    Animator animator;
    [SerializeField]
    int evil;
    [SerializeField]
    GameObject projectile;
    GameObject bul;
    [SerializeField]
    List<GameObject> turs;
    [SerializeField]
    List<Vector3> positions;
    [SerializeField]
    float kd;
    public int count;
    public float power;
    void Start()
    {
        // Z follows y, as in Move, for depth ordering.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
        animator = GetComponent<Animator>();
        animator.SetInteger("evil", evil);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.G))
        {
            StartCoroutine(Svist());
        }
    }
    IEnumerator Svist()
    {
        yield return new WaitForSeconds(0.5f);
        // count is read each pass, so a change during a volley changes its length.
        for (int i = 0; i < count; i++)
        {
            // The int overload excludes the upper bound, giving indices 0 to Count-1; the same
            // turret can be picked repeatedly.
            GameObject turel = turs[Random.Range(0, turs.Count)];
            bul = Instantiate(projectile, turel.transform.position, Quaternion.identity);
            // The projectile's up faces opposite the turret's right, while its velocity runs along
            // that right axis: a turret with right (1,0) gives up (-1,0) and velocity (power,0).
            bul.transform.up = -1 * turel.transform.right;
            bul.GetComponent<Rigidbody2D>().velocity = turel.transform.TransformDirection(power, 0, 0);
            yield return new WaitForSeconds(kd);

        }
    }
    IEnumerator ShieldTime()
    {
        shield.SetActive(true);
        // Three seconds of scaled time, so a paused game keeps the shield up.
        yield return new WaitForSeconds(3);
        shield.SetActive(false);
    }
    void Agr()
    {
        animator.SetTrigger("agr");
    }

    void TeleportAndCountUp()
    {
        count++;
        power += 3;
        // Integer literals select Random.Range(int,int): x is -4..3 and y is -5..4.
        gameObject.transform.position = new Vector2(Random.Range(-4, 4), Random.Range(-5, 5));
        // Assigning a Vector2 set z to 0, so depth is restored from the new y.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
        animator.SetBool("hit", false);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Dangerous")
        {
            animator.SetBool("hit", true);
        }
    }
}
