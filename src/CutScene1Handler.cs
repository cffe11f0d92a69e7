/*
 * Steps through child slides named Slide1 to Slide5. Each left click hides the current slide and
 * shows the next one, and the click on the last slide loads the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutScene1Handler : MonoBehaviour
{

    private int finalSlideNum;
    private int currentSlideNum;
    // Start is called before the first frame update
    void Start()
    {
        finalSlideNum = 5;
        currentSlideNum = 1;
    }

    // Update is called once per frame
    void Update()
    {

        if(Input.GetMouseButtonDown(0))
        {
            // Starting at 1, four clicks show Slides 2 to 5. The fifth click takes the else
            // branch.
            if(currentSlideNum != finalSlideNum)
            {
                this.transform.Find("Slide" + currentSlideNum.ToString()).gameObject.SetActive(false);
                this.transform.Find("Slide" + (currentSlideNum + 1).ToString()).gameObject.SetActive(true);
                currentSlideNum += 1;
            }
            else
            {
                SceneManager.LoadScene("SampleScene");
                Debug.Log("End of slideshow");
            }
        }
        
    }
}
