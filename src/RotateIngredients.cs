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

        
        Vector3 vectorToTargetKnife = pot.position - transform.position;
        // Rotates in the 2D plane only by keeping forward fixed.
        Quaternion targetRotationKnife = Quaternion.LookRotation(Vector3.forward, vectorToTargetKnife);
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotationKnife, Time.deltaTime * 10f);
    }
}
