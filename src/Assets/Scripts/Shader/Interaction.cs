/*
 * Shows its SpriteRenderer only while player colliders overlap its trigger, counting enters and
 * exits in canInteract. Start turns its BoxCollider2D into a 1×1 trigger, puts the sprite at
 * sorting order 1 and hides it.
 */
using UnityEngine;

public class Interaction : MonoBehaviour
{
    BoxCollider2D m_col;
    SpriteRenderer m_Shadow;
    [SerializeField] 
    internal int canInteract;
    // Start is called before the first frame update
    void Start()
    {
        m_col = GetComponent<BoxCollider2D>();
        m_Shadow = GetComponent<SpriteRenderer>();

        m_col.isTrigger = true;
        m_col.size = new Vector2(1, 1);
        m_Shadow.sortingOrder = 1;
        
        m_Shadow.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Any count above zero shows the sprite.
        if (canInteract > 0)
        {
            m_Shadow.enabled = true;
        }
        else
        {
            m_Shadow.enabled = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // A counter rather than a bool, so with two player colliders inside, one leaving keeps
            // the sprite shown.
            canInteract += 1;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            canInteract -= 1;
        }
    }
}
