/*
 * Sets hit when a collider tagged Dangerous enters this trigger; Move reads and clears the flag.
 */
using UnityEngine;

public class HitB : MonoBehaviour
{
    internal bool hit = false;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Dangerous")
        {
            hit = true;
        }
    }
}
