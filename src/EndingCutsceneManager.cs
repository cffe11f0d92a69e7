/*
 * Steps through child slides named Slide1 to Slide3, one per left click. The click on the last
 * slide destroys the object named GameMusic and then loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingCutsceneManager : MonoBehaviour
{
    private int finalSlideNum;
    private int currentSlideNum;

    private GameObject Music;
    // Start is called before the first frame update
    void Start()
    {
        finalSlideNum = 3;
        currentSlideNum = 1;
        // This is looked up only once, so it is null if no active object with that name exists
        // when the scene starts.
        Music = GameObject.Find("GameMusic");
    }

    // Update is called once per frame
    void Update()
    {

        if(Input.GetMouseButtonDown(0))
        {
            if(currentSlideNum != finalSlideNum)
            {
                this.transform.Find("Slide" + currentSlideNum.ToString()).gameObject.SetActive(false);
                this.transform.Find("Slide" + (currentSlideNum + 1).ToString()).gameObject.SetActive(true);
                currentSlideNum += 1;
            }
            else
            {
                Destroy(Music);
                SceneManager.LoadScene("MainMenu");
                Debug.Log("End of slideshow");
            }
        }
        
    }

}
