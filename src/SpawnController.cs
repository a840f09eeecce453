/*
 * Spawns an obstacle every rateSpawn seconds of fixed-step time at the spawner's x. It picks one
 * of two prefabs at random and keeps the prefab's own y and z.
 */
using UnityEngine;

public class SpawnController : MonoBehaviour {
    
    public GameObject baixo;
    public GameObject cima;
    float currentTime;
    public float rateSpawn;
    int posicao;
    float y;

	// Use this for initialization
	void Start () {
        currentTime = 0;

    }
	
	void FixedUpdate () {
        currentTime += Time.deltaTime;
        if (currentTime >= rateSpawn)
        {
            currentTime = 0;
            // The int Random.Range excludes its max, so posicao is 0–99: 51–99 (49 values) pick
            // baixo and 0–50 (51 values) pick cima.
            posicao = Random.Range(0, 100);
            if (posicao > 50)
            {
                GameObject tubo = Instantiate(baixo);


                tubo.transform.position = new Vector3(transform.position.x, tubo.transform.position.y, tubo.transform.position.z);
            }
            else
            {
                GameObject tubo = Instantiate(cima);
                tubo.transform.position = new Vector3(transform.position.x, tubo.transform.position.y, tubo.transform.position.z);
            }
        }

    }
}
