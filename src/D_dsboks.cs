/*
 * Reloads scene index 1 whenever a Player-tagged collider enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class Dødsboks : MonoBehaviour
{
	public void OnTriggerEnter(Collider Other)
	{
		if (Other.gameObject.CompareTag("Player"))
		{
			Application.LoadLevel(1);
		}
	}

	public void Main()
	{
	}
}
