/*
 * Checkpoint trigger that reports myId to the player only once. Player uses that id as an index
 * into tjekPointList.
 */
using System;
using UnityEngine;

[Serializable]
public class tjekpointlist : MonoBehaviour
{
	public bool isTriggered;
	public int myId;

	public void OnTriggerEnter(Collider Other)
	{
		if (Other.gameObject.CompareTag("Player") && isTriggered == false)
		{
			Other.gameObject.SendMessage("TjekPoint", myId);
			isTriggered = true;
		}
	}

	public void Main()
	{
	}
}
