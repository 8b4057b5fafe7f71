/*
 * Destroys the projectile in the first frame both Rigidbody2D velocity axes are at most 0.5. shoot
 * sets velocity right after spawning (at least 8), so a fresh shot survives its first Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class snaryad : MonoBehaviour
{
    private void Update()
    {
        if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) <= 0.5f && Mathf.Abs(GetComponent<Rigidbody2D>().velocity.y) <= 0.5f)
        {
            Destroy(gameObject);
        }
    }
    IEnumerator Destr()
    {
        yield return new WaitForSeconds(0.11f);

        Destroy(gameObject);
    }
}
