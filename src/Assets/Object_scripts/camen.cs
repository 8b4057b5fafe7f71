/*
 * Sets z to y minus 0.1 every frame, so at the same y this object sits just in front of a mover
 * using z = y. The object destroys itself once its Rigidbody2D has slowed down and is still slow
 * after a further second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camen : MonoBehaviour
{
    private Transform tr;
    // Start is called before the first frame update
    void Start()
    {
        tr = GetComponent<Transform>();
        StartCoroutine(timeDestr());
    }

    // Update is called once per frame
    void Update()
    {
        tr.position = new Vector3(tr.position.x, tr.position.y, tr.position.y - 0.1f);
    }
    IEnumerator timeDestr()
    {
        // Both velocity axes must be within ±0.5. After the one-second pause the same test runs
        // again: it passes at once if the object is still slow, or waits again if it sped up.
        yield return new WaitUntil(() => { return Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) <= 0.5f && Mathf.Abs(GetComponent<Rigidbody2D>().velocity.y) <= 0.5f; });
        yield return new WaitForSeconds(1f);
        yield return new WaitUntil(() => { return Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) <= 0.5f && Mathf.Abs(GetComponent<Rigidbody2D>().velocity.y) <= 0.5f; });
        Destroy(gameObject);
    }
}
