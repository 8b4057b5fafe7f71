/*
 * A snaryad that stops when it leaves a Player trigger; zero velocity makes the inherited Update
 * destroy it on the next frame.
 */
using UnityEngine;

public class Tenis : snaryad
{
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Fail();
        }
    }
    void Fail()
    {
        GetComponent<Rigidbody2D>().velocity = Vector3.zero;
    }
}
