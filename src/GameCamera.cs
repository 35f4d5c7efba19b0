/*
 * Moves the camera toward the average position of its targets and sets depth from its distance to
 * the first target. It uses a Rigidbody move and eases its rotation back to zero. In X-ray mode it
 * instead follows xRayTarget from 2 units in front.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class GameCamera : MonoBehaviour
{
	public List<Transform> targets = new List<Transform>();

	private Camera cam;

	private Rigidbody rb;

	public float speed;

	public float minSize = -10f;

	public float maxSize = 10f;

	public float rotationSpeed;

	public bool inXRay;

	internal Transform xRayTarget;

	private void Awake()
	{
		this.cam = base.GetComponent<Camera>();
		this.rb = base.GetComponent<Rigidbody>();
	}

	public void LateUpdate()
	{
		if (!this.inXRay)
		{
			if (this.targets.Count < 1)
			{
				return;
			}
			Vector3 center = Vector3.zero;
			// Only targets[0] sets the zoom; the other targets only shift the centre point.
			float height = base.transform.position.y - this.targets[0].position.y;
			float distance = Vector3.Distance(new Vector3(base.transform.position.x, base.transform.position.y, 0f), new Vector3(this.targets[0].position.x, this.targets[0].position.y, 0f)) + 5f;
			foreach (Transform target in this.targets)
			{
				center += target.position;
			}
			center /= this.targets.Count;
			// Mathf.Clamp uses maxSize as the lower bound and minSize as the upper. With them set
			// to -30 and -8, a first target 10 units away in XY and 3 below gives -(10+5)-3 = -18,
			// which stays unclamped.
			center.z = Mathf.Clamp(-distance - Mathf.Abs(height), this.maxSize, this.minSize);
			this.rb.MovePosition(Vector3.Lerp(base.transform.position, center, UnityEngine.Time.fixedDeltaTime * this.speed));
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(0f, 0f, 0f), UnityEngine.Time.fixedDeltaTime * this.rotationSpeed);
		}
		else
		{
			// This branch reads xRayTarget, so it has to be assigned before inXRay is turned on.
			base.transform.position = Vector3.Lerp(base.transform.position, this.xRayTarget.position + new Vector3(0f, 0f, -2f), UnityEngine.Time.fixedDeltaTime * this.speed);
		}
	}
}
