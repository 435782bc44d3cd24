using UnityEngine;

/// <summary>
/// clase que genera a los enemigos y maneja la habilidad de destruir a todos los enemigos en la pantalla
/// </summary>
public class EnemySpawn : MonoBehaviour {

    public GameObject[] enemy;
    public float freq = 0.1f;
    private float createNext = 0;
    public Vector2 initSpawn;
    public Vector2 initSpawn2;
    public bool SpawnFromLeft = true;
    public bool SpawnFromRight = false;
    public bool disabled = false;
    private playerController pc;
    private int enemyCounter = 0;
    private int wave = 1;
    private int numEnemy = 0;


	void Start () {
        createNext = 0;
        // An object tagged Player must exist when this runs, because killAllEnemies relies on pc.
        pc = GameObject.FindWithTag("Player").GetComponent<playerController>();
	}

    /// <summary>
    /// metodo que aumenta la cantidad de puntos dependiendo del numero de enemigos que se eliminen a la vez
    /// </summary>
    public void killAllEnemies()
    {
        // Only objects tagged Enemy count, which is why Update tags every clone.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Debug.Log("enemies: " + enemies.Length);
        for(int i = 0; i < enemies.Length;i++)
        {
            enemyController target = enemies[i].GetComponent<enemyController>();
            target.getHit();
        }
        pc.superPower(false);
        // Score rises by the number of enemies hit at once. For example, 5 on screen gives
        // increaseScore(5).
        pc.increaseScore(enemies.Length);

    }

	// Update is called once per frame
	void Update () {
        //se controla el ciclo que genera a los enemigos
        if (!disabled)
        {
            if (Time.time > createNext)
            {
                // side only picks where it spawns. The prefab comes from numEnemy, which was set on
                // the previous spawn.
                int side = Random.Range(0, enemy.Length);
                Vector2 spawnpoint = initSpawn;
                if (side == 1 && SpawnFromRight)
                {
                    spawnpoint = initSpawn2;
                }
                
                GameObject clone = Instantiate(enemy[numEnemy], spawnpoint, Quaternion.identity) as GameObject;
                clone.tag = "Enemy";
                enemyController spawned = clone.GetComponent<enemyController>();
                

                enemyCounter++;
                // enemyCounter never resets, so difficulty only climbs. The first 10 spawns walk
                // at 2.5 and later ones at 3, while the base delay drops from 0.8 to 0.3.
                if (enemyCounter >= 50)
                {
                    freq = 0.3f;
                    numEnemy = Random.Range(0, enemy.Length);
                    spawned.setSpeed(3f);
                }
                else if (enemyCounter >= 40)
                {
                    freq = 0.4f;
                    numEnemy = Random.Range(0, enemy.Length);
                    spawned.setSpeed(3f);
                }
                else if (enemyCounter >= 30)
                {
                    freq = 0.5f;
                    // The fixed indices 2 and 3 need enemy to hold at least four prefabs.
                    numEnemy = 2;
                    spawned.setSpeed(3f);

                }
                else if (enemyCounter >= 20)
                {
                    freq = 0.6f;
                    numEnemy = 3;
                    spawned.setSpeed(3f);

                }
                else if (enemyCounter >= 10)
                {
                    freq = 0.7f;
                    numEnemy = 1;
                    spawned.setSpeed(3f);

                }
                else
                {
                    freq = 0.8f;
                    numEnemy = 0;
                    spawned.setSpeed(2.5f);

                }
                spawned.walk();
                if(side == 1 && SpawnFromRight)
                {
					spawned.spawnRight();
                }


                // Integer Random.Range excludes 3, so the delay is freq or twice freq, for example
                // 0.8 or 1.6 seconds at first.
                createNext = Time.time + freq * Random.Range(1,3);

            }
        }    
	}
}
