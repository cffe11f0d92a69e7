using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handles menu buttons, set up as button callbacks.
/// </summary>
public class MainMenu : MonoBehaviour
{
    //Local variables
    private GameObject Music;


    // Start is called before the first frame update
    void Start()
    {
        // The music object is found by name because it survives scene loads.
        Music = GameObject.Find("GameMusic");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Load the credits scene
    public void CreditsScreen()
    {
        SceneManager.LoadScene("Credits");  
    }

    //Stop the music and go back to the main menu
    public void BackToMenu()
    {
        // The music is destroyed before reloading the menu, so only one copy plays there.
        Destroy(Music);
        SceneManager.LoadScene("MainMenu");
    }

    //Load cutscene 1 to start the game
    public void StartGame()
    {
        SceneManager.LoadScene("Cutscene1");

    }

    //Closes the game
    public void QuitGame()
    {
        // Has no effect in the editor; only the log line shows there.
        Application.Quit();
        Debug.Log("Game has been quit");

    }
}
