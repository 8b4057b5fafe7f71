/*
 * On the player's first contact with the trigger, plays the attached timeline and holds Move.eve
 * true so the player cannot move. Once the director reports Paused, it releases the player and
 * destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

public class Eve_Controller : MonoBehaviour
{
    Move player;
    PlayableDirector scene;
    bool use = false;

    internal IEnumerator Destr()
    {
        player.eve = true;
        scene = GetComponent<PlayableDirector>();
        scene.Play();
        // The director's state is polled every frame; eve stays true for the whole wait.
        yield return new WaitUntil(() => { return scene.state == PlayState.Paused; });
        player.eve = false;
        Destroy(gameObject);
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && !use)
        {
            player = collision.gameObject.GetComponentInParent<Move>();
            StartCoroutine(Destr());
            // The use flag stops later stay callbacks from starting more coroutines while the
            // first is still running.
            use = true;
        }
    }
}
