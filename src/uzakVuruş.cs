/*
 * A spawner that creates a random enemys prefab every StartTimebtwSpans seconds, at the spawnPoint
 * with the same index.
 */
using UnityEngine;

public class uzakVuruş : MonoBehaviour
{
    public Transform[] spawnPoint;
    public GameObject[] enemys;
    private int rand;

    public float StartTimebtwSpans;
    private float timeBtwSpawns;


    void Start()
    {
        timeBtwSpawns = StartTimebtwSpans;
    }

    // Update is called once per frame
    void Update()
    {
        if (timeBtwSpawns <= 0)
        {
            // The integer Range excludes its maximum, giving an index from 0 to Length-1.
            // spawnPoint needs at least as many entries as enemys.
            rand = Random.Range(0, enemys.Length);
            Instantiate(enemys[rand], spawnPoint[rand].transform.position, Quaternion.identity);

            timeBtwSpawns = StartTimebtwSpans;
        }
        else
        {
            timeBtwSpawns -= Time.deltaTime;
        }
    }
}
