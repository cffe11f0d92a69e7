/*
 * When the held tool is Sugar, a click spawns twenty sugar grains above this object and plays the
 * parent's sound. Once the 0.05 second timer runs out, each frame destroys one object named
 * SugarGrain(Clone), so a burst clears over about twenty frames.
 */
using UnityEngine;

public class SugarInstantiation : MonoBehaviour
{

    public GameObject sugarGrain;
    public Transform parent;
    public CurrentTool currentToolScript;
    private float timer = 0.05f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        InputHandling();
        timer -= Time.deltaTime;
        if(timer <= 0)
        {
            Destroy(GameObject.Find("SugarGrain(Clone)"));
        }
    
    }

    private void InputHandling()
    {
        if(Input.GetMouseButtonDown(0) && (currentToolScript.currentTool == "Sugar"))
        {

            for (int i = 0; i < 20; i++)
            {
                // Each axis gets an offset from -1.2 to 0.6, added to a point 1.2 units along this
                // object's up axis.
                Vector3 rando = new Vector3(Random.Range(-1.2f, 0.6f), Random.Range(-1.2f, 0.6f), 0);
                Instantiate(sugarGrain, rando + transform.position + transform.up * 1.2f, transform.rotation);
            }
            // Each click resets the timer, so new grains stay for at least 0.05 seconds before
            // removal starts.
            timer = 0.05f;
            this.gameObject.GetComponentInParent<AudioSource>().Play();
        }
        
    }
}
