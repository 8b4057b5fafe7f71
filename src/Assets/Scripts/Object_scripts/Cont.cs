/*
 * While the player overlaps this trigger, pressing F activates the assigned scene object; leaving
 * the trigger clears the flag. Pressing again on an already active object changes nothing.
 */
using UnityEngine;

public class Cont : MonoBehaviour
{
    [SerializeField]
    GameObject scene;
    bool use = false;
    // Update is called once per frame
    void Update()
    {
        if (use && Input.GetKeyDown(KeyCode.F))
        {
            scene.SetActive(true);
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            use = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            use = false;
        }
    }
}
