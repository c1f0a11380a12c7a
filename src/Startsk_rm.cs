/*
 * Title screen that stretches aTexture over an 800 by 600 area and shows labeltext. Pressing the
 * start button loads scene index 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Startskærm : MonoBehaviour
{
	public Texture aTexture;
	public string labeltext;

	public Startskærm()
	{
		labeltext = "HELLO WORLD";
	}

	public void Start()
	{
	}

	public void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), aTexture, ScaleMode.StretchToFill, true, 10f);
		GUI.Label(new Rect(10f, 19f, 200f, 50f), labeltext);
		if (GUI.Button(new Rect(10f, 70f, 100f, 100f), "START SPILLET"))
		{
			Application.LoadLevel(1);
		}
	}

	public void Main()
	{
	}
}
