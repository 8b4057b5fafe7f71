/*
 * Handles aiming and firing. Axis input rotates the gun. Holding Space shows the gun and raises
 * power by one each physics step, up to 50. Releasing Space fires the selected bullet prefab if
 * power is above 25. E and Q cycle the selected index. Owned bullets are loaded from PlayerPrefs
 * flags on Awake through Chek and written back by Save. Input is skipped while Move reports a
 * dialogue, and Move.focusing holds the player still while charging.
 */
using System.Collections.Generic;
using UnityEngine;

public class shoot : MonoBehaviour
{
    GameObject bul;
    [SerializeField]
    GameObject[] bulletsData;
    [SerializeField]
    internal List<GameObject> bullets;
    [SerializeField]
    int currentBullet;
    [SerializeField]
    int power;

    SpriteRenderer gunSpr;
    GameObject gun;
    Transform gunTr;
    [SerializeField]
    float x, y;
    float angle;
    Move move;
    private void Awake()
    {
        move = GetComponent<Move>();
        gun = GameObject.Find("gun");
        // The child named пушка1 is both the spawn point and the sprite whose tint shows the
        // charge.
        gunSpr = gun.transform.Find("пушка1").GetComponent<SpriteRenderer>();
        gunTr = GameObject.Find("gun").GetComponent<Transform>();
        // The gun is hidden only after the lookups, since GameObject.Find does not return inactive
        // objects.
        gun.SetActive(false);
        // Without the GunTaken flag the component disables itself until TakeGun enables it. Awake
        // still finishes, so bullets are loaded either way.
        if (PlayerPrefs.GetInt("GunTaken") == 0)
        {
            gameObject.GetComponent<shoot>().enabled = false;
        }
        // Chek appends to the serialized list, so Inspector entries come first and flagged prefabs
        // follow.
        Chek(bulletsData, bullets);
    }
    void Update()
    {
        // Aiming and firing stop during dialogue, but the E/Q switching below still runs.
        if (!move.inDialogue())
        {
            //управление
            x = Input.GetAxis("Horizontal");
            y = Input.GetAxis("Vertical");
            // Zero input keeps the last angle, so the gun stays pointed where it was.
            if (x != 0 || y != 0) rot(x, y);
            if (Input.GetKeyDown(KeyCode.Space))
            {
                move.focusing = true;
                gunUp();
            }
            if (Input.GetKeyUp(KeyCode.Space))
            {
                // A shot needs at least one bullet and power above 25. At the default 0.02 s
                // physics step, 26 steps take about 0.52 s.
                if (bullets.Count != 0 && power > 25)
                {
                    bul = Instantiate(bullets[currentBullet], gunSpr.gameObject.GetComponent<Transform>().position, Quaternion.identity);
                    // Speed is power/3 in integer division along the gun's local up: power 50
                    // gives 16, power 26 gives 8.
                    bul.GetComponent<Rigidbody2D>().velocity = gunTr.transform.TransformDirection(0, power / 3, 0);
                    bul = null;
                    // A bullet named камушек is never used up. Any other fired prefab is removed
                    // from the list, and the index wraps to 0 if it now points past the end.
                    if (bullets[currentBullet].name != "камушек")
                    {
                        bullets.RemoveAt(currentBullet);
                        if (currentBullet >= bullets.Count)
                        {
                            currentBullet = 0;
                        }
                    }
                }
                // Releasing Space always ends focus and resets power through gunDown, whether or
                // not a shot was fired.
                move.focusing = false;
                gunDown();
            }
        }
        // E steps forward and wraps to 0 past the last entry; with an empty list the index stays
        // 0.
        if (Input.GetKeyDown(KeyCode.E))
        {
            currentBullet++;
            if (currentBullet >= bullets.Count)
            {
                currentBullet = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // Q steps back; from 0 it wraps to the last index, or to 0 when the list is empty.
            currentBullet--;
            if (currentBullet < 0)
            {
                currentBullet = Mathf.Max(bullets.Count - 1, 0);
            }
        }
    }
    //зарядка
    private void FixedUpdate()
    {
        // Charging runs in FixedUpdate, so its rate follows the physics step rather than the frame
        // rate; the check caps power at 50.
        if (Input.GetKey(KeyCode.Space) && power < 50)
        {
            load();
        }
    }
    // поворачивает пушку
    void rot(float x, float y)
    {
        // Atan2(x, y) measures the angle from straight up toward +x, so x=1, y=0 gives 90°.
        // Negating it turns clockwise, pointing the gun's up to the right.
        angle = Mathf.Atan2(x, y) * Mathf.Rad2Deg;
        gunTr.localEulerAngles = new Vector3(0, 0, -angle);
    }
    //будет показывать что готов к выстрелу
    void gunUp()
    {
        gun.SetActive(true);
    }
    // и наоборот
    void gunDown()
    {
        gun.SetActive(false);
        power = 0;
    }
    // и увеличивает силу выстрела
    void load()
    {
        power++;
        // The tint goes from black toward white as power rises: power 25 gives grey 0.5, and 50
        // gives white.
        gunSpr.color = new Color(power / 50f, power / 50f, power / 50f);
    }
    void Chek(GameObject[] data, List<GameObject> bullets)
    {
        foreach (GameObject g in data)
        {
            // Only prefabs whose name is stored as 1 are added; missing keys read 0.
            if (PlayerPrefs.GetInt(g.name) == 1)
            {
                bullets.Add(g);
            }
        }
    }
    internal void Save()
    {
        // Writes 1 under each held bullet's name so Chek restores them; names of bullets already
        // fired and removed are left as they were.
        foreach (GameObject d in bullets)
            PlayerPrefs.SetInt(d.name, 1);
    }
}
