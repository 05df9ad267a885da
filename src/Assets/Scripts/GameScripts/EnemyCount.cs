using UnityEngine;

public class EnemyCount : MonoBehaviour
{
	// The wave's enemies are its children; one that dies goes inactive.
	public int noOfEnemies {
		get {
			int count = 0;
			foreach (Transform enemy in transform) {
				if (enemy.gameObject.activeSelf)
					count++;
			}
			return count;
		}
	}
}
