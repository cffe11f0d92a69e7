using UnityEngine;

public class CarrotRotation : MonoBehaviour
{

    private float rotSpeed;

    // Start is called before the first frame update
    void Start()
    {
        rotSpeed = GameManager.rotationSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame because stirring changes the shared speed while playing.
        rotSpeed = GameManager.rotationSpeed;
        // Half the shared speed in degrees per second, so -40 turns 20 degrees a second clockwise.
        transform.Rotate(0,0,((rotSpeed/2)*Time.deltaTime));

    }
}
