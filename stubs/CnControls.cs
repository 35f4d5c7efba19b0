// Stand-in for the CnControls on-screen joystick: a behaviour the game shows or hides; no touch input.
using UnityEngine;

namespace CnControls
{
	public class SimpleJoystick : MonoBehaviour
	{
	}
}
