/*
 * Runs the player. Update moves, turns and jumps from input, and OnGUI shows score, life, the
 * checkpoint index and a reset button. Other scripts send Score, Kill and TjekPoint to it by
 * message. The checkpoint index is saved in PlayerPrefs under "Current", so after a scene reload
 * Start puts the player back at that checkpoint.
 */
using System;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
	public float speed;
	public float rotationSpeed;
	public int score;
	public int life;
	public bool grounded;
	public float jumpPower;
	public GameObject[] tjekPointList;
	public int current;

	public Player()
	{
		speed = 10f;
		rotationSpeed = 100f;
		life = 100;
		jumpPower = 0.1f;
	}

	public void Start()
	{
		if (PlayerPrefs.HasKey("Current") == false)
		{
			PlayerPrefs.SetInt("Current", 0);
		}
		else
		{
			// A stored index at or past the last checkpoint counts as finished. With four
			// checkpoints, a stored 3 resets to 0.
			if (PlayerPrefs.GetInt("Current") >= tjekPointList.Length - 1)
			{
				PlayerPrefs.SetInt("Current", 0);
				Debug.Log("startede igen efter gennemført");
			}
			current = PlayerPrefs.GetInt("Current");
			transform.position = tjekPointList[current].transform.position;
		}
	}

	public void OnGUI()
	{
		if (GUI.Button(new Rect(20f, 200f, 100f, 100f), new GUIContent("RESET", "USE THIS IF YOU GET STUCK!!")))
		{
			PlayerPrefs.SetInt("Current", current);
			PlayerPrefs.Save();
			Application.LoadLevel(1);
		}
		GUI.Label(new Rect(210f, 200f, 200f, 200f), GUI.tooltip);
		GUI.Box(new Rect(10f, 10f, 120f, 100f), "Challenge");
		GUI.Label(new Rect(15f, 30f, 120f, 50f), "Score : " + score.ToString());
		GUI.Label(new Rect(15f, 45f, 120f, 50f), "Life : " + life.ToString());
		GUI.Label(new Rect(15f, 60f, 120f, 50f), "T " + current.ToString());
	}

	public void Score(int value)
	{
		score += value;
	}

	public void Life()
	{
		life++;
	}

	public void Damage()
	{
		// Each hit removes one life. At 1 or less, the player respawns at the current checkpoint
		// with life restored to 100.
		if (life > 1)
		{
			life--;
		}
		else
		{
			transform.position = tjekPointList[current].transform.position;
			life = 100;
		}
	}

	public void TjekPoint(int msg)
	{
		current = msg;
		PlayerPrefs.SetInt("Current", current);
		PlayerPrefs.Save();
	}

	public void Kill()
	{
		// Setting life to zero sends Damage down its respawn branch.
		life = 0;
		Damage();
	}

	public void OnCollisionEnter(Collision collision)
	{
		// Any collision re-enables jumping, not only one with the ground.
		grounded = true;
	}

	public void Update()
	{
		float forward = Input.GetAxis("Vertical") * speed;
		float turn = Input.GetAxis("Horizontal") * rotationSpeed;
		forward *= Time.deltaTime;
		turn *= Time.deltaTime;
		transform.Translate(0f, 0f, forward);
		transform.Rotate(0f, turn, 0f);
		if (Input.GetButtonDown("Jump") && grounded)
		{
			GetComponent<Rigidbody>().AddForce(transform.up * jumpPower);
			grounded = false;
		}
	}

	public void Main()
	{
	}
}
