using UnityEngine;

/// <summary>
/// Quality falls while heat is outside -2 to 2 and rises while stirring; its final x is used for
/// scoring.
/// </summary>
public class QualitySliderMotion : MonoBehaviour
{
    public static float finalQuality;

    // Start is called before the first frame update
    void Start()
    {
       finalQuality = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if(TimeSliderMotion.TimeIn == true)
        {
            // if heat is too low or too high, move left
            if(GameManager.heatSliderPos < -2 || GameManager.heatSliderPos > 2 )
            {
                // Stops at -5.5 on the way down and 0.5 on the way up, one unit a second each way.
                if(transform.position.x > -5.5)
                {
                    transform.SetPositionAndRotation(transform.position - transform.right * Time.deltaTime, transform.rotation);  
                }
            }
            // Both checks run, so stirring while the heat is out of range cancels the drop.
            if (CurrentTool.Stirring == true && transform.position.x < 0.5)
            {
                transform.SetPositionAndRotation(transform.position + transform.right * Time.deltaTime, transform.rotation);
            }
        }
        else
        {
            // Kept every frame after time runs out as the final quality.
            finalQuality = transform.position.x;
        }
        
    }
}
