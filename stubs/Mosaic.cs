// Stand-in for the camera's Mosaic image effect: nothing is rendered, it keeps its factor and enabled.
using UnityEngine;

public class Mosaic : MonoBehaviour
{
	public float factor;
}
