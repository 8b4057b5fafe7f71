/*
 * Switches the sprite to the outline material while a Player collider stays in its trigger, and
 * back to the original material on exit.
 */
using UnityEngine;

public class OutlineScript : MonoBehaviour
{
    SpriteRenderer sr;
    Material def;
    [SerializeField]
    Material outline;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        // Reading sr.material gives the renderer its own material instance, and exit restores that
        // instance.
        def = sr.material;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player") 
        {
            sr.material = outline; 
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            sr.material = def;
        }
    }
}
