using UnityEngine;

public class BubbleGrow : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Grows by 0.0003 per frame, so growth speed depends on frame rate.
        transform.localScale += new Vector3 (0.0003f, 0.0003f, 0);

        // At 0.0003 a frame, scale passes 0.06 after about 200 frames from zero.
        if (transform.localScale.x > 0.06)
        {
            Destroy(this.gameObject);
        }
    }

}
