/*
 * Spawns bubble copies under a parent at random points where x is -4 to -1 and y is -2 to 1. Two
 * countdowns run independently and each resets when it fires, so bubbles come on two staggered
 * schedules. Each frame reads the interval from GameManager's static speed, so a heat change
 * applies from the next reset.
 */
using UnityEngine;

public class BubbleInstantiate : MonoBehaviour
{

    public GameObject bubble;
    public Vector3 bubbleSpawnPosition;
    public float spawnRate = 0.5f;
    public float timeToSpawn;
    public float timeToSpawn2;
    public Transform parent;

    // Start is called before the first frame update
    void Start()
    {
        timeToSpawn = spawnRate;
        // The second countdown runs half a second longer, so its bubbles come offset from the
        // first stream's bubbles.
        timeToSpawn2 = spawnRate + 0.5f;
        
    }

    // Update is called once per frame
    void Update()
    {
        spawnRate = GameManager.bubbleInstantiateSpeed;
        timeToSpawn -= Time.deltaTime;
        timeToSpawn2 -= Time.deltaTime;
        

        bubbleSpawnPosition = new Vector3(UnityEngine.Random.Range(-4f, -1f), UnityEngine.Random.Range(-2f, 1f), 0);

        if (timeToSpawn <= 0)
        {
            
            Instantiate(bubble, bubbleSpawnPosition, Quaternion.identity, parent);
            timeToSpawn = spawnRate;
        }

        if(timeToSpawn2 <= 0)
        {
            Instantiate(bubble, new Vector3(UnityEngine.Random.Range(-4f, -1f), UnityEngine.Random.Range(-2f, 1f), 0), Quaternion.identity, parent);
            timeToSpawn2 = spawnRate + 0.5f;
        }

    }
}
