/*
 * Hands the gun to the player through an NPC. Pressing F in range enables the player's shoot
 * component and stores the GunTaken flag that shoot checks on Awake. This object is removed once
 * the NPC's dialogue closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TakeGun : MonoBehaviour
{
    int playerNear = 0;
    GameObject dialogueOld;
    [SerializeField]
    shoot scriptShoot = null;
    // Start is called before the first frame update
    void Start()
    {
        // The dialogue is cached from the NPC_Controller on this object so Take can wait for it to
        // close.
        dialogueOld = GetComponent<NPC_Controller>().dialogue;
    }

    // Update is called once per frame
    void Update()
    {
        if (playerNear == 1 && Input.GetKeyDown(KeyCode.F))
        {
            StartCoroutine(Take());
        }
    }
    IEnumerator Take()
    {
        // Move opens the NPC dialogue on the same F press. Without this 0.2 s delay, the wait
        // below could pass before that dialogue is active.
        yield return new WaitForSeconds(0.2f);
        scriptShoot.enabled = true;
        PlayerPrefs.SetInt("GunTaken", 1);
        // Polls each frame until the dialogue object is inactive, then destroys the pickup.
        yield return new WaitUntil(() => { return !dialogueOld.activeSelf; });
        Destroy(gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            playerNear = 1;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            playerNear = 0;
        }
    }
}
