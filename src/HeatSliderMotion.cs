/*
 * Moves a heat slider that sinks steadily while the round runs. Each Space press below height 2.5
 * raises it by 0.5 along its own right axis. The bounds use its world y, and that height also sets
 * the parent's sound volume, mapped from -3..2 to 0..1. Once time is up, the last height is kept
 * in the static finalHeat.
 */
using UnityEngine;

public class HeatSliderMotion : MonoBehaviour
{

    public static float finalHeat;


    // Start is called before the first frame update
    void Start()
    {
        finalHeat = 0f;
        this.gameObject.GetComponentInParent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {   
        //Set audio volume
        gameObject.GetComponentInParent<AudioSource>().volume = Mathf.InverseLerp(-3, 2, transform.position.y);

        if(TimeSliderMotion.TimeIn == true)
        {
            if(transform.position.y > -3)
            {
                transform.SetPositionAndRotation(transform.position - transform.right * Time.deltaTime, transform.rotation); 
            }
            InputHandling();
        }
        else
        {
            finalHeat = transform.position.y;
        }
    }

    private void InputHandling()
    {
        if (Input.GetKeyDown(KeyCode.Space)&& transform.position.y < 2.5)
        {
            transform.SetPositionAndRotation(transform.position + transform.right * 0.5f, transform.rotation); 
        }
    }
}
