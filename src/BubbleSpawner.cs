/*
 * Fills a cube of half-size spawnRadius around the spawner with child bubble clones. Each clone is
 * placed on a grid of spacing distance, jittered, randomly scaled, and set to random Wobbel
 * scaling.
 */
using UnityEngine;

public class BubbleSpawner : MonoBehaviour {
    public int randomSeed = 42;
    public GameObject bubblePrototyp;
    public float distance = 1;
    public float spawnRadius = 1;
    public float minScale = 0.05f;

	// Use this for initialization
	void Start () {
        // Reseeding here makes the layout the same on every run.
        Random.seed = randomSeed;
        // The upper bound is exclusive: with radius 1 and distance 1 each axis visits -1 and 0,
        // giving 8 bubbles. distance must be positive, or the loops never end.
        for (float x = -spawnRadius; x < spawnRadius; x += distance)
        {
            for (float y = -spawnRadius; y < spawnRadius; y += distance)
            {
                for (float z = -spawnRadius; z < spawnRadius; z += distance)
                {
                    GameObject newGO = (GameObject)Instantiate(bubblePrototyp, transform.position, transform.rotation);
                    newGO.transform.parent = transform; 
                    // enable bubble render
                    newGO.renderer.enabled = true;
                    // The jitter on each axis lies in [-distance/2, distance/2), so neighbouring
                    // cells can touch but each bubble stays near its own cell.
                    newGO.transform.position = transform.position + new Vector3(x, y, z) + 
                        new Vector3(Random.value * distance - distance / 2, Random.value* distance -distance / 2 , Random.value * distance - distance / 2);
                    // set random scale:
                    Vector3 scale = Random.value * bubblePrototyp.transform.localScale + new Vector3(minScale, minScale, minScale);
                    // The scale is a random fraction of the prototype's scale plus minScale, so no
                    // bubble shrinks to zero.
                    newGO.transform.localScale = scale;
                    
                    // set random wobbel, to get random scaling effect.
                    Wobbel wobbel = newGO.GetComponent<Wobbel>();
                    // This requires the prototype to carry a Wobbel component.
                    wobbel.EnableRandom(true);
                    wobbel.EnableWaves(false);
                    wobbel.SetRandScale(0.2f);
                    wobbel.SetRandSpeed(1f);
                }
            }
        }
	}
}
