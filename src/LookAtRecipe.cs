/*
 * Slides this object along x between 0 and RecipeX. A click on either the LookRecipeButton or the
 * BacktoSoupButton collider flips the Looking flag, so both buttons run the same toggle and either
 * one reverses the direction. The object moves at speed units per second toward whichever bound
 * the flag selects.
 */
using UnityEngine;


public class LookAtRecipe : MonoBehaviour
{   
    private float speed;
    private bool Looking;
    private float pressed;

    // Start is called before the first frame update
    void Start()
    {
        Looking = false;
        speed = 50;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = Camera.main.transform.position.z + Camera.main.nearClipPlane;

        if(Input.GetMouseButtonDown(0))
        {
            // No layer mask is given, so a collider on any layer under the cursor can block the
            // button.
            var hit = Physics2D.Raycast(new Vector2(mousePos.x, mousePos.y), Vector2.zero);
            if(hit.collider != null)
            {
                if(hit.collider.gameObject.name == "LookRecipeButton")
                {
                    SwitchLook();

                }
                else if(hit.collider.gameObject.name == "BacktoSoupButton")
                {

                    SwitchLook();
                }
            } 
        }

        // Movement stops only after a bound is passed, so the object overshoots each one by up to
        // one frame's step of speed * deltaTime.
        if(Looking && (gameObject.transform.position.x <= RecipeX))
        {
            gameObject.transform.Translate(Vector2.right * speed * Time.deltaTime);

        }
        if(!Looking && (gameObject.transform.position.x > 0))
        {
            gameObject.transform.Translate(Vector2.left * speed * Time.deltaTime);
            
        }
    }

    public void SwitchLook()
    {
        if(Looking == false)
        {
            Looking = true;
        }
        else
        {
            Looking = false;
        }
    }
    public float RecipeX = 22f;
}
