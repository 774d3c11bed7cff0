/*
 * Holds a per-object par value, defaulting to 2, editable in the inspector.
 */
using UnityEngine;

public class ParScript : MonoBehaviour {
    public int par = 2;
}
