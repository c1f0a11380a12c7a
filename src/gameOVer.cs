/*
 * Completion screen that shows a message and a button that loads scene index 1 to play again.
 */
using System;
using UnityEngine;

[Serializable]
public class gameOVer : MonoBehaviour
{
	public void OnGUI()
	{
		GUI.Label(new Rect(10f, 10f, 200f, 200f), "YOU HAVE COMPLETED THE GAME");
		if (GUI.Button(new Rect(20f, 200f, 100f, 100f), "TRY AGAIN ?"))
		{
			Application.LoadLevel(1);
		}
	}

	public void Main()
	{
	}
}
