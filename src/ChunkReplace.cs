/*
 * Serializable pair of a normal object and the object that replaces it.
 */
using UnityEngine;

[System.Serializable]
public class ChunkReplace 
{
	public GameObject normalObject;
	public GameObject replaceObject;
}
