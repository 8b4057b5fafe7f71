/*
 * Scene exit: while the Player is in the trigger, pressing F stores newPos as the spawn position
 * and loads scene through changerScenes, flagging changeOnLoad.
 */
using UnityEngine;
public class changeScene : MonoBehaviour
{
    private bool trig;
    [SerializeField]
    changerScenes cs;
    [SerializeField]
    int scene;
    [SerializeField]
    Vector2 newPos;
    [SerializeField]
    string changeOnLoad;
    void Update()
    {
        if(trig==true && Input.GetKey(KeyCode.F))
        {
            PlayerPrefs.SetFloat("PosX", newPos.x);
            PlayerPrefs.SetFloat("PosY", newPos.y);
            cs.ChangeLevel(scene, changeOnLoad);
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="Player")
        {
            trig = true;
        }
    }
    /// <summary>
    /// Clearing trig on exit stops F from working once the player walks away.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            trig = false;
        }
    }

}
