/*
 * Pickup that sends Score with its value to any collider that enters, then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class pengescript : MonoBehaviour
{
	public int value;

	public pengescript()
	{
		value = 10;
	}

	public void OnTriggerEnter(Collider Other)
	{
		Other.gameObject.SendMessage("Score", value);
		Destroy(gameObject);
	}

	public void Main()
	{
	}
}
