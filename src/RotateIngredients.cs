using UnityEngine;

/// <summary>
/// Turns the object's up axis toward the pot, easing at a speed of 10 times deltaTime.
/// </summary>
public class RotateIngredients : MonoBehaviour
{

    public Transform pot;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        
        Vector3 vectorToPot = pot.position - transform.position;
        // Rotates in the 2D plane only by keeping forward fixed.
        Quaternion targetRotation = Quaternion.LookRotation(Vector3.forward, vectorToPot);
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 10f);
    }
}
