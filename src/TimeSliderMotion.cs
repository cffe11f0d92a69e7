using UnityEngine;

/// <summary>
/// Round timer; it moves left until x reaches -5, and then the static flag ends play for other
/// scripts.
/// </summary>
public class TimeSliderMotion : MonoBehaviour
{

    //Var to track if the game is active
    public static bool TimeIn = true;

    // Start is called before the first frame update
    void Start()
    {
        TimeIn = true;
    }

    // Update is called once per frame
    void Update()
    {

        if(transform.position.x > -5)
        {
            TimeIn = true;
            // Moves 0.15 units a second, so from x 0 the round lasts about 33 seconds.
            transform.SetPositionAndRotation(transform.position - transform.right * Time.deltaTime*0.15f, transform.rotation); 
        }   
        else if(TimeIn == true)
        {
            TimeIn = false;
            Debug.Log("TIME'S UP!");
            this.gameObject.GetComponentInParent<AudioSource>().Play();
        } 
    }
}
