/*
 * Makes this object follow the mouse and act as the player's hand. Clicking a tool-layer collider
 * other than the soup moves that tool from the counter into the hand. Clicking the soup with an
 * ingredient held adds one to GameManager's shared count while time remains, and clicking empty
 * space puts the tool back. Tools are matched only by GameObject name, so counterObj and this
 * object each need a child named like every collider that can be picked. Holding the spoon with
 * the button down over the soup sets the static Stirring flag, which GameManager and
 * QualitySliderMotion read.
 */
using UnityEngine;

public class CurrentTool : MonoBehaviour
{

    /// <summary>
    /// "None" means an empty hand. Any other value must name a child under both this object and
    /// counterObj, or Find returns null and the SetActive calls fail.
    /// </summary>
    public string currentTool = "None";
    public GameObject counterObj;
    /// <summary>
    /// Only the spoon branch below sets this true, and it is static so other scripts can read it
    /// without a reference.
    /// </summary>
    public static bool Stirring;
    [SerializeField] private LayerMask _toolLayer;

    // Start is called before the first frame update
    void Start()
    {
        currentTool = "None";
        Stirring = false;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Replaces the depth from ScreenToWorldPoint with the camera's near clip plane, so the
        // hand sits just in front of the camera.
        mousePos.z = Camera.main.transform.position.z + Camera.main.nearClipPlane;
        transform.position = mousePos;

        if(Input.GetMouseButtonDown(0))
        {
            // A ray with zero direction and a 0.8 range acts as a point test for a tool-layer
            // collider under the cursor.
            var hit = Physics2D.Raycast(new Vector2(mousePos.x, mousePos.y), Vector2.zero, 0.8f, _toolLayer);
            if(hit.collider != null)
            {
                if(hit.collider.gameObject.name != "Soup")
                {
                    // The held tool goes back to the counter first, so picking a new tool never
                    // leaves two tools shown in the hand.
                    if(currentTool != "None")
                    {
                        counterObj.transform.Find(currentTool).gameObject.SetActive(true);
                        this.transform.Find(currentTool).gameObject.SetActive(false);
                        currentTool = "None";
                    }

                    UnityEngine.Debug.Log("You picked up the " + hit.collider.gameObject.name);

                    currentTool = hit.collider.gameObject.name;
                    this.transform.Find(hit.collider.gameObject.name).gameObject.SetActive(true);
                    counterObj.transform.Find(hit.collider.gameObject.name).gameObject.SetActive(false);
                }
                else if(TimeSliderMotion.TimeIn){
                    switch(currentTool){
                        case "Salt":
                            GameManager.saltAmount += 1;
                            UnityEngine.Debug.Log("Salt:" + GameManager.saltAmount);
                            break;
                        case "Sugar":
                            GameManager.sugarAmount += 1;
                            UnityEngine.Debug.Log("Sugar:" + GameManager.sugarAmount);
                            break;
                        case "Vinegar":
                            GameManager.vinegarAmount += 1;
                            UnityEngine.Debug.Log("Vinegar:" + GameManager.vinegarAmount);
                            break;
                        case "Dill":
                            GameManager.dillAmount += 1;
                            UnityEngine.Debug.Log("Dill:" + GameManager.dillAmount);
                            break;
                        default:
                            break;
                    }
                }
            }
            else 
            {
                if(currentTool != "None")
                {
                    counterObj.transform.Find(currentTool).gameObject.SetActive(true);
                    this.transform.Find(currentTool).gameObject.SetActive(false);
                    currentTool = "None";
                }
            }
        
        }

        if(currentTool == "Spoon")
        {
            
            if(Input.GetMouseButton(0))
            {
                // This is cleared first on every held frame, so dragging off the soup stops
                // stirring at once.
                Stirring = false;
                var hit2 = Physics2D.Raycast(new Vector2(mousePos.x, mousePos.y), Vector2.zero, 0.8f, _toolLayer);
                if(hit2.collider != null){
                    if(hit2.collider.gameObject.name == "Soup")
                    {
                        Stirring = true;
                        // The sound starts only on the frame the button goes down over the soup,
                        // so dragging onto the soup with the button already held stays silent.
                        // Releasing the button stops the sound.
                        if(Input.GetMouseButtonDown(0))
                        {
                            this.gameObject.GetComponentInParent<AudioSource>().Play();
                        }
                    }
                }   
            }
            else
            {
                Stirring = false;
            }

            if(Input.GetMouseButtonUp(0))
            {
                this.gameObject.GetComponentInParent<AudioSource>().Stop();
            }
        }
    }
}
