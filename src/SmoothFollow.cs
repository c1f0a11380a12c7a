/*
 * After each frame's movement, places the camera distance units behind the target along its yaw
 * and height units above it. It eases both yaw and height toward those goals, then aims the camera
 * at the target.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;

	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	public void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Each frame closes a fraction of the gap: with damping 3 at 0.02 s per frame, it moves 6%
		// of the way. LerpAngle takes the short way across 360 degrees.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		transform.position = target.position;
		transform.position = transform.position - currentRotation * Vector3.forward * distance;
		Vector3 temp = transform.position;
		temp.y = currentHeight;
		transform.position = temp;
		transform.LookAt(target);
	}

	public void Main()
	{
	}
}
