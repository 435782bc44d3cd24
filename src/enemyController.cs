using UnityEngine;

/// <summary>
/// clase que hace caminar al enemigo hacia el jugador y lo saca de la escena al ser golpeado
/// </summary>
public class enemyController : MonoBehaviour {

    private float speed = 0;
    private float direction = 1;
    private bool walking = false;

	// Update is called once per frame
	void Update () {
        if (walking)
        {
            transform.position += new Vector3(direction * speed * Time.deltaTime, 0, 0);
        }
	}

    public void setSpeed(float speed)
    {
        this.speed = speed;
    }

    public void walk()
    {
        walking = true;
    }

    /// <summary>
    /// came from initSpawn2 on the right, so it walks to the left
    /// </summary>
    public void spawnRight()
    {
        direction = -1;
    }

    public void getHit()
    {
        Destroy(gameObject);
    }
}
