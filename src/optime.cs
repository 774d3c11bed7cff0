/*
 * Attaches an empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class optime : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        
    }
}
