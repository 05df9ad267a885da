/*
 * Moves its object along path at speed units per second: StartMove jumps to the first point, then
 * each frame steps toward the next until the last is reached.
 */
using UnityEngine;

public class iMove : MonoBehaviour
{
	public Transform[] path;
	public float speed;
	int pointIndex;
	bool isMoving;

	public void StartMove ()
	{
		if (isMoving)
			return;
		transform.position = path [0].position;
		pointIndex = 1;
		isMoving = true;
	}

	// Update is called once per frame
	void Update ()
	{
		if (!isMoving)
			return;
		transform.position = Vector3.MoveTowards (transform.position, path [pointIndex].position, speed * Time.deltaTime);
		if (transform.position.Equals (path [pointIndex].position)) {
			pointIndex++;
			isMoving = pointIndex < path.Length;
		}
	}
}
