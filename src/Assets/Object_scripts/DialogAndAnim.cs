using UnityEngine;

public class DialogAndAnim : MonoBehaviour
{
    bool i = false;
    // Update is called once per frame
    void Update()
    {
        if (i && Input.GetKeyDown(KeyCode.F))
        {
            GetComponent<Animator>().SetTrigger("dialog");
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
