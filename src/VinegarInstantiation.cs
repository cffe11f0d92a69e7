/*
 * When the held tool is Vinegar, a click spawns five vinegar globs in a narrow column below the
 * pour point and plays the parent's sound. Once the 0.05 second timer runs out, each frame
 * destroys one object named VinegarGlob(Clone), so a burst clears in about five frames.
 */
using UnityEngine;

public class VinegarInstantiation : MonoBehaviour
{

    public GameObject vinegarGlob;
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
            Destroy(GameObject.Find("VinegarGlob(Clone)"));
        }
    
    }

    private void InputHandling()
    {
        if(Input.GetMouseButtonDown(0) && (currentToolScript.currentTool == "Vinegar"))
        {

            for (int i = 0; i < 5; i++)
            {
                // x stays within 0.2 of centre and y falls 0.2 to 1.1 below the point 1.2 units
                // up, which gives a thin downward stream.
                Vector3 rando = new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-1.1f, -0.2f), 0);
                Instantiate(vinegarGlob, rando + transform.position + transform.up * 1.2f, transform.rotation);
            }
            // Each click resets the timer, so new globs stay for at least 0.05 seconds before
            // removal starts.
            timer = 0.05f;
            this.gameObject.GetComponentInParent<AudioSource>().Play();
        }
        
    }
}
