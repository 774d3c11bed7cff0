// Stand-in for the grayscale image effect (not rebuilt): nothing is drawn; whether it is enabled
// is all there is.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour { }
