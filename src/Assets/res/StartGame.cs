/*
 * Main menu: it enables Continue when a last scene is stored in PlayerPrefs, and starts either a
 * fresh save or the stored scene through changerScenes.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{
    int lastScene;
    [SerializeField]
    changerScenes cs;
    UnityEngine.UI.Button contin;
    void Start()
    {
        contin = GameObject.Find("Continue").GetComponent<UnityEngine.UI.Button>();
        Cursor.visible = true;
        if(PlayerPrefs.GetInt("lastScene")!=0)
            contin.interactable = true;
    }
    public void NewGame()
    {
        // Wiping every key also clears the destroyed-object flags that Chek reads, so those
        // objects come back.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("lastScene", 1);
        PlayerPrefs.SetFloat("PosX", -2.43f);
        PlayerPrefs.SetFloat("PosY", -0.84f);
        cs.ChangeLevel(PlayerPrefs.GetInt("lastScene"));
    }
    public void ContinueGame()
    {
        cs.ChangeLevel(PlayerPrefs.GetInt("lastScene"));
    }
    public void Exit()
    {
        Application.Quit();
    }
}
