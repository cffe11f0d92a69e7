/*
 * Toggles a pause on Escape. Pausing shows the pause UI, sets the time scale to zero, pauses all
 * audio and hides the counter, held tool, canvas, recipe button and heat slider. Resuming reverses
 * each step and restarts the heat slider's sound. The objects are found by name in Start and kept
 * in static fields, because GameObject.Find cannot locate them again once they are inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public static bool GameIsPaused = false;
    public static bool IsPaused = false;

    public static GameObject Counter1;
    public static GameObject currentTool;
    public static GameObject Canvas1;
    public static GameObject RecipeButton;
    
    public static GameObject heatSlider;

    public GameObject pauseMenuUI;
    // Start is called before the first frame update
    void Start()
    {
        pauseMenuUI.SetActive(false);
        // Time scale and listener pause are global and last across scene loads, so they are reset
        // here in case the last scene was left while paused.
        Time.timeScale = 1f;
        GameIsPaused = false;
        AudioListener.pause = false;

        Counter1 = GameObject.Find("Counter");
        currentTool = GameObject.Find("Current Tool");
        Canvas1 = GameObject.Find("Canvas");
        RecipeButton = GameObject.Find("LookRecipeButton");
        heatSlider = GameObject.Find("HeatSlider");

        currentTool.SetActive(true);
        Canvas1.SetActive(true);
        Counter1.SetActive(true);
        RecipeButton.SetActive(true);
        heatSlider.SetActive(true);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape works while paused because Update still runs at a time scale of zero.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameIsPaused)
            {
                Resume();
            }
            else 
            {
                Pause();
            }
        }
    }

    void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
        AudioListener.pause = false;
        IsPaused = false;

        currentTool.SetActive(true);
        Canvas1.SetActive(true);
        Counter1.SetActive(true);
        RecipeButton.SetActive(true);
        heatSlider.SetActive(true);
        // Deactivating the slider's object stopped its audio, so playback has to be started again
        // here.
        heatSlider.GetComponent<AudioSource>().Play();
    }

    void Pause()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
        AudioListener.pause = true;
        IsPaused = true;

        currentTool.SetActive(false);
        Canvas1.SetActive(false);
        Counter1.SetActive(false);
        RecipeButton.SetActive(false);
        heatSlider.SetActive(false);
    }
}
