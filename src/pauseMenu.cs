/*
 * Toggles pause on Escape by showing the pause panel, setting the time scale to zero and freeing
 * the cursor. The static gameIsPaused flag lets other scripts, such as the camera look, skip input
 * while paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pauseMenu : MonoBehaviour
{
    public static bool gameIsPaused = false;
    
    public GameObject pauseMenuUI;
    public GameObject optionsMenu;

    private void Awake()
    {
        // Locking in Awake captures the cursor from the first frame; Start then hides it and the
        // pause panel.
        Cursor.lockState = CursorLockMode.Locked;
    }
    
    // Start is called before the first frame update
    void Start()
    {
        
        Cursor.visible = false;

        pauseMenuUI.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("esc");
            if (gameIsPaused)
            {
                // Resuming also closes the options canvas and shows this one, so the menu reopens
                // on its main page.
                optionsMenu.GetComponent<Canvas>().enabled = false;
                this.gameObject.GetComponent<Canvas>().enabled = true;

                Resume();
            }
            else
            {
                
                Pause();
            }
        }
    }

    public void Resume()
    {
        Cursor.visible = false;

        Debug.Log("Resuming Game");
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        gameIsPaused = false;
        Cursor.lockState = CursorLockMode.Locked;
    }


    void Pause()
    {
        Cursor.visible = true;


        Debug.Log("Pausing Game");
        pauseMenuUI.SetActive(true);
        // A zero time scale makes Time.deltaTime zero, so costs scaled by it stop while paused.
        Time.timeScale = 0f;
        gameIsPaused = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void Options()
    {
        Debug.Log("options");
        optionsMenu.GetComponent<Canvas>().enabled = true;
        // Only the canvas is disabled, so this object stays active and Escape still resumes.
        this.gameObject.GetComponent<Canvas>().enabled = false;
    }

    public void Menu()
    {
        Debug.Log("menu");
        // Time scale and the pause flag persist across scene loads, so both are restored before leaving.
        Time.timeScale = 1f;
        gameIsPaused = false;
        SceneManager.LoadScene("Menu");
    }

    public void QuitGame()
    {
        Debug.Log("Quitting Game");
        Application.Quit();
    }
}
