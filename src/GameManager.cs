/*
 * Runs one cooking round. Start resets the shared static counters, draws a random target for each
 * ingredient and writes the targets into the recipe texts. Each frame derives the bubble interval
 * from the heat slider's height and ramps the stir speed while CurrentTool reports stirring. After
 * TimeSliderMotion ends the round, it waits three seconds and scores once, then loads one of three
 * cutscenes. CurrentTool, BubbleInstantiate, CarrotRotation and QualitySliderMotion exchange
 * values with it through the static fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;  
using TMPro;

public class GameManager : MonoBehaviour
{

    public static float rotationSpeed;
    public static float bubbleInstantiateSpeed;
    public static float heatSliderPos;
    /// <summary>
    /// This grows only after time is up, and the score is checked once it reaches 3 seconds.
    /// </summary>
    public float delayTimer;

    public GameObject saltTextObj;
    public GameObject sugarTextObj;
    public GameObject vinegarTextObj;
    public GameObject dillTextObj;

    public GameObject heatSliderObj;
    public HeatSliderMotion heatSliderMotionScript;

    //Vars to store player actions
    public static int heatAmount;
    public static int saltAmount;
    public static int sugarAmount;
    public static int vinegarAmount;
    public static int dillAmount;

    //Vars to store correct ingredient amounts for current recipe
    public int expectedSaltAmount;
    public int expectedSugarAmount;
    public int expectedVinegarAmount;
    public int expectedDillAmount;

    //Number of correct results and whether the score has been checked
    private int correctScores;

    /// <summary>
    /// Needed because delayTimer keeps growing after the check, which would otherwise score and
    /// load a scene on every later frame.
    /// </summary>
    private bool CheckedScore;



    // Start is called before the first frame update
    void Start()
    {
        rotationSpeed = -40f;
        bubbleInstantiateSpeed = 1f;
        delayTimer = 0f;
        heatSliderPos = heatSliderMotionScript.transform.position.y;
        heatAmount = 0;
        saltAmount = 0;
        sugarAmount = 0;
        vinegarAmount = 0;
        dillAmount = 0;

        // The integer Random.Range leaves out its upper bound, so salt is 10 to 14, sugar 5 to 9,
        // vinegar 10 to 14 and dill 10 to 19.
        expectedSaltAmount = UnityEngine.Random.Range(10,15);
        expectedSugarAmount = UnityEngine.Random.Range(5,10);
        expectedVinegarAmount = UnityEngine.Random.Range(10,15);
        expectedDillAmount = UnityEngine.Random.Range(10,20);

        saltTextObj.GetComponentInParent<TextMeshProUGUI>().SetText(expectedSaltAmount.ToString()+ " shakes of salt");
        sugarTextObj.GetComponentInParent<TextMeshProUGUI>().SetText(expectedSugarAmount.ToString()+ " spoonfuls of sugar");
        vinegarTextObj.GetComponentInParent<TextMeshProUGUI>().SetText(expectedVinegarAmount.ToString() + " glugs of vinegar");
        dillTextObj.GetComponentInParent<TextMeshProUGUI>().SetText(expectedDillAmount.ToString() + " sprigs of dill");

        correctScores = 0;
        CheckedScore = false;
    }

    // Update is called once per frame
    void Update()
    {
        InputHandling();
        heatSliderPos = heatSliderMotionScript.transform.position.y;
        // A higher slider gives a shorter interval. At y = -3 bubbles come every (3 + 3) * 0.05 =
        // 0.3 seconds, and at y = 2 every 0.05 seconds.
        bubbleInstantiateSpeed = ((-heatSliderPos + 3)*0.05f);
        if(!TimeSliderMotion.TimeIn)
        {
            delayTimer += Time.deltaTime;
        }

        if(delayTimer >= 3 && !CheckedScore)
        {
            
            CheckScore();
            CheckedScore = true;
        }
    }

    private void CheckScore()
    {
        if(saltAmount == expectedSaltAmount)
        {
            correctScores += 1;
            UnityEngine.Debug.Log("Correct amount of salt!");
        }
        if(sugarAmount == expectedSugarAmount)
        {
            correctScores += 1;
            UnityEngine.Debug.Log("Correct amount of sugar!");
        }
        if (vinegarAmount == expectedVinegarAmount)
        {
            correctScores += 1;
            UnityEngine.Debug.Log("Correct amount of vinegar!");
        }
        if(dillAmount == expectedDillAmount)
        {
            correctScores += 1;
            UnityEngine.Debug.Log("Correct amount of dill!");
        }

        // QualitySliderMotion moves its x between about -5.5 and 0.5, so this passes when the
        // quality ended in the upper part of that range.
        if(QualitySliderMotion.finalQuality >= -1.5)
        {
            correctScores += 1;
            UnityEngine.Debug.Log("Nice quality!");
        }
        UnityEngine.Debug.Log("Got " + correctScores.ToString() + " things right!");

        // The five checks give 0 to 5 points: 4 or 5 wins, 2 or 3 is okay, and 0 or 1 loses.
        if(correctScores >= 4)
        {
            UnityEngine.Debug.Log("YOU WIN!");
            SceneManager.LoadScene("WinCutscene");
        }
        else if (correctScores == 2 || correctScores == 3)
        {
            UnityEngine.Debug.Log("Eh, it's okay.");
            SceneManager.LoadScene("OkayCutscene");
        }
        else
        {
            UnityEngine.Debug.Log("You lose...");
            SceneManager.LoadScene("LoseCutscene");
        }
        
        
    }

    private void InputHandling()
    {
        // The speed changes by 1 per frame, not per second. Climbing from -40 to the cap of 300
        // takes 340 frames of stirring, and falling back takes as many.
        if(CurrentTool.Stirring == true)
        {
            if(rotationSpeed < 300)
            {
                rotationSpeed += 1;
            }
            
        }
        else
        {
            if(rotationSpeed > -40)
            {
                rotationSpeed -= 1;
            }
        }
    }
}
