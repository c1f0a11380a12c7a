/*
 * When a Player-tagged collider enters, resets the saved checkpoint to 0 and loads scene index 2.
 */
using System;
using UnityEngine;

[Serializable]
public class endGame : MonoBehaviour
{
	public void OnTriggerEnter(Collider Other)
	{
		if (Other.gameObject.CompareTag("Player"))
		{
			PlayerPrefs.SetInt("Current", 0);
			PlayerPrefs.Save();
			Application.LoadLevel(2);
		}
	}

	public void Main()
	{
	}
}
