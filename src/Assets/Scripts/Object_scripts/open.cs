/*
 * Destroys this object when the player is inside its trigger and F is held.
 */
using UnityEngine;

public class open : MonoBehaviour
{
    bool playerNear = false;
    // Update is called once per frame
    void Update()
    {
        // GetKey, unlike GetKeyDown, also fires if F is already held when the player arrives.
        if(playerNear && Input.GetKey(KeyCode.F))
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            playerNear = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            playerNear = false;
        }
    }
}
