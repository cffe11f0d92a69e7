/*
 * When the held tool is Salt, a click spawns twenty salt flakes above this object and plays the
 * parent's sound. Once the 0.05 second timer runs out, each frame destroys one object named
 * SaltFlake(Clone), so a burst clears over about twenty frames.
 */
using UnityEngine;

public class SaltInstantiation : MonoBehaviour
{

    public GameObject saltFlake;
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
            Destroy(GameObject.Find("SaltFlake(Clone)"));
        }
    
    }

    private void InputHandling()
    {
        if(Input.GetMouseButtonDown(0) && (currentToolScript.currentTool == "Salt"))
        {

            for (int i = 0; i < 20; i++)
            {
                // Each axis gets an offset from -1.2 to 0.6, added to a point 1.2 units along this
                // object's up axis.
                Vector3 rando = new Vector3(Random.Range(-1.2f, 0.6f), Random.Range(-1.2f, 0.6f), 0);
                Instantiate(saltFlake, rando + transform.position + transform.up * 1.2f, transform.rotation);
            }
            // Each click resets the timer, so new flakes stay for at least 0.05 seconds before
            // removal starts.
            timer = 0.05f;
            this.gameObject.GetComponentInParent<AudioSource>().Play();
        }
        
    }
}
