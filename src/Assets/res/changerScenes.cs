/*
 * Fades out and loads a scene after saving lastScene, the shoot state and which Chek-listed
 * objects are gone, so those stay destroyed on return; Spawn reloads scene 5 without that save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class changerScenes : MonoBehaviour
{
    shoot shoot_cs;
    [SerializeField]
    GameObject data;
    List<string> ob;
    [SerializeField]
    Animator anim;
    public void ChangeLevel(int x, string changeSomething = "")
    {
        StartCoroutine(FadeToLevel(x, changeSomething: changeSomething));
    }
    IEnumerator FadeToLevel(int x, bool save = true, string changeSomething = "")
    {
        anim.SetTrigger("fade");
        PlayerPrefs.SetInt("lastScene", x);
        // The wait lets the fade animation play before the scene is replaced.
        yield return new WaitForSeconds(0.99f);
        shoot_cs = GetComponent<shoot>();
        if (shoot_cs!=null)
            shoot_cs.Save();
        if (data != null & save==true)
        {
            ob = data.GetComponent<Chek>().objectsOnSceneName;
            foreach (var child in ob)
            {
                // A listed name that is no longer found was destroyed during this visit, so it
                // gets flag 1 for Chek to remove on the next load.
                if (GameObject.Find(child) == null)
                {
                    PlayerPrefs.SetInt(child, 1);
                }
            }
            if (changeSomething!="" & save == true)
            {
                PlayerPrefs.SetInt(changeSomething, 1);
            }
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene(x);

    }
    public void Spawn()
    {
        PlayerPrefs.SetFloat("PosX", -1f);
        PlayerPrefs.SetFloat("PosY", -2.6f);
        StartCoroutine(FadeToLevel(5, save:false));
    }
}
