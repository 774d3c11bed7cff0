using UnityEngine;

/// <summary>
/// Turns its object about upVec at rotationSpeed degrees a second.
/// </summary>
public class Rotator : MonoBehaviour
{
	public float rotationSpeed = 90;
	public Vector3 upVec = new Vector3(0, 1, 0);

	void Update()
	{
		transform.Rotate(upVec, rotationSpeed * Time.deltaTime);
	}
}
