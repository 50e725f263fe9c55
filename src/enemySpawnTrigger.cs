using System.Collections.Generic;
using UnityEngine;

public class enemySpawnTrigger : MonoBehaviour
{
    public List<GameObject> objectsToTrigger;
    public int[] enemiesToSpawn = new int[5];
    public GameObject[] enemySpawner = new GameObject[5];
    public GameObject mobileEnemy;
    public GameObject stationaryEnemy;
    public GameObject collisionBox;
    public List<GameObject> enemiesToKill;
    bool activated;
    bool completed;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once after the spawned wave is emptied; completed keeps it from repeating. An
        // enemy leaves the list once its object is destroyed.
        enemiesToKill.RemoveAll(enemy => enemy == null);
        if(activated && !completed && enemiesToKill.Count == 0)
        {
            completed = true;
            for(int i = 0; i < objectsToTrigger.Count; i++)
            {
                objectsToTrigger[i].SendMessage("Toggle", gameObject);
            }
        }
    }
        
    /// <summary>
    /// Only the first entry spawns the wave; activated keeps later entries, by either player, from
    /// spawning another.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player") && !activated)
        {
            activated = true;
            // Slot i pairs enemiesToSpawn[i] with enemySpawner[i]: 1 spawns a mobile enemy, 2 a
            // stationary one, any other value leaves the slot empty. Both arrays need at least
            // five entries.
            for (int i = 0; i < 5; i++)
            {
                if (enemiesToSpawn[i] == 1)
                {
                    GameObject enemySpawned = Instantiate(mobileEnemy, enemySpawner[i].transform.position, Quaternion.identity);
                    enemiesToKill.Add(enemySpawned);
                }
                else if (enemiesToSpawn[i] == 2)
                {
                    GameObject enemySpawned = Instantiate(stationaryEnemy, enemySpawner[i].transform.position, Quaternion.identity);
                    enemiesToKill.Add(enemySpawned);
                }
            }
        }
    }
}
