using UnityEngine;

public class BoilingSound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Starts the parent's audio once, when this object first becomes active.
        this.gameObject.GetComponentInParent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
