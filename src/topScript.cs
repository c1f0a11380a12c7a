/*
 * Any Player-tagged collider entering this trigger reloads scene index 1.
 */
using System;
using UnityEngine;

[Serializable]
public class topScript : MonoBehaviour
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
