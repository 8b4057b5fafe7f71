using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    float timer;
    bool ispuse;
    GameObject canvas;
    private void Awake()
    {
        canvas = gameObject.transform.Find("Pause").gameObject;
        canvas.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !ispuse)
        {
            ispuse = true;
            timer = 0;
            canvas.SetActive(true);
            Time.timeScale = timer;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && ispuse)
        {
            Continue();
        }

        if (ispuse)
        {
            Cursor.visible = true;
        }
        else
        {
            Cursor.visible = false;
        }
    }
    public void Continue()
    {
        Cursor.visible = false;
        ispuse = false;
        timer = 1;
        canvas.SetActive(false);
        Time.timeScale = timer;
    }
    public void MainMenu()
    {
        Cursor.visible = true;
        ispuse = false;
        timer = 1;
        Time.timeScale = timer;
        SceneManager.LoadScene(0);
    }
    public void Exit()
    {
        Application.Quit();
    }
}
