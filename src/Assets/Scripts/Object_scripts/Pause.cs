/*
 * Escape shows the child canvas named Pause and freezes time by setting Time.timeScale to 0;
 * Continue undoes both. The cursor is visible only while paused. MainMenu restores time and loads
 * scene 0; Exit quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    float timer;
    bool isPaused;
    GameObject canvas;
    private void Awake()
    {
        canvas = gameObject.transform.Find("Pause").gameObject;
        canvas.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !isPaused)
        {
            isPaused = true;
            timer = 0;
            canvas.SetActive(true);
            // timeScale 0 halts FixedUpdate and WaitForSeconds, but Update keeps running, so
            // Escape can still resume.
            Time.timeScale = timer;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && isPaused)
        {
            Continue();
        }

        // Cursor visibility is set again every frame to match isPaused.
        if (isPaused)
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
        isPaused = false;
        timer = 1;
        canvas.SetActive(false);
        Time.timeScale = timer;
    }
    public void MainMenu()
    {
        Cursor.visible = true;
        isPaused = false;
        timer = 1;
        // Time.timeScale is global and survives scene loads, so it is reset before loading.
        Time.timeScale = timer;
        SceneManager.LoadScene(0);
    }
    public void Exit()
    {
        Application.Quit();
    }
}
