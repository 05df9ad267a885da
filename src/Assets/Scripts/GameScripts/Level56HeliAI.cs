/*
 * Helicopter hooks: ActiveEnemy asks the manager to start the next wave. ActiveEnemyNumber enables
 * the next entry of enemy at the helicopter's position and advances the counter, so every enemy
 * entry can be released once.
 */
using UnityEngine;

public class Level56HeliAI : MonoBehaviour
{
	public GameManagerScript gameManager;
	public GameObject[] enemy;
	int numberEnemy;
	// Use this for initialization
	void Start ()
	{
		numberEnemy = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void ActiveEnemy() {
		gameManager.StartNextWave ();
	}
	public void DisableThis() {
		gameObject.SetActive (false);
	}
	public void ActiveEnemyNumber() {
		enemy [numberEnemy].SetActive (true);
		enemy [numberEnemy].transform.position = transform.position;
		numberEnemy++;
	}
}
