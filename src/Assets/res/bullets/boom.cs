/*
 * Destructible object: a Bullet trigger plays its boom animation and shows the white flash, while
 * Destroy moves the player to height 8, scatters eight debris pieces, reveals afterBoom, clears
 * the player's bullets and removes this object.
 */
using UnityEngine;

public class boom : MonoBehaviour
{
    [SerializeField] private GameObject pref;
    [SerializeField] private Sprite [] oblomki;
    [SerializeField] private GameObject player;
    private Transform playerTr;
    [SerializeField] private GameObject whitewind;
    private Animator anim;
    [SerializeField] private GameObject afterBoom;
    private Sounds sound;
    void Awake()
    {
        playerTr = player.GetComponent<Transform>();
        whitewind.SetActive(false);
        anim = GetComponent<Animator>();
        sound = GetComponent<Sounds>();
    }
    void Destroy()
    {
        playerTr.position = new Vector2(playerTr.position.x, 8f);
        // Mathf.Pow(-1, i) alternates the sign, so even i spawns debris at positive x and pushes
        // it right, and odd i does the same on the left, four pieces per side.
        for(int i = 0; i<8; ++i)
        {
            GameObject ob = Instantiate(pref, new Vector3(Mathf.Pow(-1, i) * Random.Range(2.5f, 6f), Random.Range(11, 15), -10f), Quaternion.Euler(0, 0, Random.Range(0, 359)));
            // Random.Range with ints excludes its maximum, so only the first three sprites are
            // picked.
            ob.GetComponent<SpriteRenderer>().sprite = oblomki[Random.Range(0, 3)];
            ob.GetComponent<Rigidbody2D>().AddForce(new Vector2(Mathf.Pow(-1, i) * 0.3f, 0.2f));
        }
        afterBoom.SetActive(true);
        player.GetComponent<shoot>().bullets.Clear();
        Destroy(gameObject);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bullet")
        {
            anim.SetTrigger("boom");
            whitewind.SetActive(true);
        }
    }

}
