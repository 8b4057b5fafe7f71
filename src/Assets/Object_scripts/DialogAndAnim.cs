/*
 * While the player overlaps this trigger, pressing F fires the Animator's "dialog" trigger; the
 * proximity flag is set on stay and cleared on exit.
 */
using UnityEngine;

public class DialogAndAnim : MonoBehaviour
{
    bool playerNear = false;
    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame F goes down, so holding F fires the trigger once.
        if (playerNear && Input.GetKeyDown(KeyCode.F))
        {
            GetComponent<Animator>().SetTrigger("dialog");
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
