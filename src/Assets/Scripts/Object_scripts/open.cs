using UnityEngine;

public class open : MonoBehaviour
{
    bool i = false;
    // Update is called once per frame
    void Update()
    {
        if(i && Input.GetKey(KeyCode.F))
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            i = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            i = false;
        }
    }
}
