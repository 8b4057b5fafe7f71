/*
 * Gives the player bullet prefab b. Pressing F in range starts a wait for the NPC's dialogue to
 * close, then adds b to the shoot component's list and destroys the pickup. g tracks overlap, and
 * taking blocks repeated presses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class takeBullet : MonoBehaviour
{
    GameObject dialogueOld;
    [SerializeField]
    int g = 0;
    [SerializeField]
    GameObject b = null;
    shoot shoot_sc = null;
    bool taking = false;
    // Start is called before the first frame update
    void Start()
    {
        // Cached from the NPC_Controller on this object so WhileDialogue can wait on it.
        dialogueOld = GetComponent<NPC_Controller>().dialogue;
    }

    void Update()
    {
        if (g == 1 && !taking && Input.GetKeyDown(KeyCode.F))
        {
            taking = true;
            StartCoroutine(WhileDialogue());
        }
    }
    IEnumerator WhileDialogue()
    {
        // The delay lets the dialogue opened by the same F press become active before the wait
        // below checks it.
        yield return new WaitForSeconds(0.2f);
        yield return new WaitUntil(() => { return !dialogueOld.activeSelf; });
        // Only the in-memory list changes; the bullet is stored to PlayerPrefs when shoot.Save
        // runs.
        shoot_sc.bullets.Add(b);
        Destroy(gameObject);
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            g = 1;
            if (shoot_sc == null)
            {
                // Looked up on the collider's own object, so the player's collider must sit on the
                // object holding shoot; once found it is not replaced.
                shoot_sc = collision.gameObject.GetComponent<shoot>();
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            g = 0;
        }
    }
}
