using UnityEngine;

/// <summary>
/// Fades the stove sprite with heat: clear at -3 and fully opaque at height 2.
/// </summary>
public class StoveColorChange : MonoBehaviour
{

    public HeatSliderMotion heatSliderMotion;
    private float alpha;

    // Start is called before the first frame update
    void Start()
    {
        alpha = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        //Set alpha of stove color
        alpha = Mathf.InverseLerp(-3, 2, heatSliderMotion.transform.position.y);
        // Colour stays white, so only transparency changes.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);
    }
}
