/*
 * Spawns a prefab at its own position with the prefab's rotation; cleanUp reparents the last
 * spawned object to its own parent, then destroys itself, and a sphere gizmo marks the spot in the
 * editor.
 */
using UnityEngine;

public class Creator : MonoBehaviour
{
	public GameObject 	objectToSpawn;
	GameObject 			m_go;
	public Color 		gizmoColor = Color.green;
	float gizmoRadius = 1.5f;

	//--------------------------------------------------
	public void spawn()
	{
		if(objectToSpawn)
		{
			m_go = (GameObject)Instantiate(objectToSpawn, transform.position, objectToSpawn.transform.rotation);
		}
	}

	//--------------------------------------------------
	public void cleanUp()
	{
		if(m_go)
		{
			m_go.transform.parent = transform.parent;
		}
		Destroy (gameObject);
	}

	//--------------------------------------------------
	void OnDrawGizmos()
	{
		Gizmos.color = gizmoColor;
		Gizmos.DrawSphere(transform.position, gizmoRadius);
	}
}
