/*
 * Draws the smoothed frame time and frame rate in the top-left corner using immediate-mode GUI.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	private float deltaTime;

	private void Update()
	{
		// This is a moving average with weight 0.1. At a steady 60 fps it settles near 0.0167 and
		// shows "16.7 ms (60 fps)".
		this.deltaTime += (UnityEngine.Time.deltaTime - this.deltaTime) * 0.1f;
	}

	private void OnGUI()
	{
		int width = Screen.width;
		int height = Screen.height;
		GUIStyle style = new GUIStyle();
		Rect position = new Rect(0f, 0f, width, height * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		// Integer math makes the font 4% of screen height; for example, 1080 * 2 / 50 = 43.
		style.fontSize = height * 2 / 50;
		style.normal.textColor = new Color(0f, 0f, 0.5f, 1f);
		float msec = this.deltaTime * 1000f;
		float fps = 1f / this.deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(position, text, style);
	}
}
