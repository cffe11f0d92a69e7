/*
 * When the held tool is Dill, a click spawns twenty dill flakes above this object with random
 * rotations and plays the parent's sound. Once the 0.05 second timer runs out, each frame destroys
 * one object named DillFlake(Clone), so a burst clears over about twenty frames.
 */
using UnityEngine;

public class DillInstantiation : MonoBehaviour
{

    public GameObject dillFlake;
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
            Destroy(GameObject.Find("DillFlake(Clone)"));
        }
    
    }

    private void InputHandling()
    {
        if(Input.GetMouseButtonDown(0) && (currentToolScript.currentTool == "Dill"))
        {

            for (int i = 0; i < 20; i++)
            {
                // Each axis gets an offset from -1.2 to 0.6, added to a point 1.2 units along this
                // object's up axis.
                Vector3 rando = new Vector3(Random.Range(-1.2f, 0.6f), Random.Range(-1.2f, 0.6f), 0);
                Instantiate(dillFlake, rando + transform.position + transform.up * 1.2f, transform.rotation * Random.rotation);
            }
            // Each click resets the timer, so a fresh burst stays for at least 0.05 seconds before
            // removal starts.
            timer = 0.05f;
            this.gameObject.GetComponentInParent<AudioSource>().Play();
        }
    }
}
