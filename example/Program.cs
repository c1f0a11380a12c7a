// The host's part: builds the three scenes in code and plays them from typed commands (README.md).
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every object the scenes build goes through here, since Application.Frame, Load and the
	/// output of Play only see what is in Application.objects.
	/// </summary>
	static GameObject Put(string name, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		Application.objects.Add(o);
		return o;
	}

	/// <summary>
	/// A unit trigger box at z on the track; Frame sends OnTriggerEnter to it instead of standing
	/// the player on it.
	/// </summary>
	static T Trigger<T>(float z, float x = 0f, float y = 0f) where T : MonoBehaviour, new()
	{
		GameObject o = Put(typeof(T).Name, x, y, z);
		o.AddComponent<Collider>().isTrigger = true;
		return o.AddComponent<T>();
	}

	public static void Scenes()
	{
		// The array index is the level number used by Application.Load and LoadLevel.
		Application.scenes = new Action[]
		{
			() => Put("Camera").AddComponent<Startskærm>().aTexture = new Texture(),
			() =>
			{
				// Frame rests the unit-box player on this at y -1 + (1 + 1) / 2 = 0, and the box
				// spans z -10 to 110.
				Put("Ground", 0f, -1f, 50f).AddComponent<Collider>().size = new Vector3(20f, 1f, 120f);
				GameObject p = Put("Player");
				p.tag = "Player";
				p.AddComponent<Collider>();
				p.AddComponent<Rigidbody>();
				Player player = p.AddComponent<Player>();
				// A jump lifts it about 1.8 high, into the top zone's reach.
				player.jumpPower = 300f;
				player.tjekPointList = new GameObject[3];
				for (int i = 0; i < 3; i++)
				{
					tjekpointlist t = Trigger<tjekpointlist>(i * 20f);
					t.myId = i;
					player.tjekPointList[i] = t.gameObject;
				}
				Trigger<pengescript>(5f);
				Trigger<pengescript>(10f);
				Trigger<topScript>(15f, 0f, 2.5f);
				Trigger<Dødsboks>(25f, 3f);
				Trigger<Bombe>(30f).bombPrefab = new GameObject("Explosion");
				Trigger<endGame>(45f);
				Put("Camera").AddComponent<SmoothFollow>().target = p.transform;
			},
			() => Put("Camera").AddComponent<gameOVer>()
		};
	}

	// Carries out a command; tells the level, the player's and camera's places and the GUI.
	public static string Play(string line)
	{
		// The padding makes "w" read as "w 1 1 1"; click takes the first two numbers as mouse x
		// and y, and the other commands take the first as a frame count.
		string[] w = (line + " 1 1 1").Split(' ');
		int k = Array.IndexOf(new[] { "w", "s", "d", "a", "wait", "jump", "click" }, w[0]);
		if (k < 0 || !int.TryParse(w[1], out int n) || !int.TryParse(w[2], out int y))
		{
			return "cannot read: " + line;
		}
		if (k < 4)
		{
			// w and s set Vertical to 1 and -1, and d and a set Horizontal to 1 and -1.
			Input.axes[k < 2 ? "Vertical" : "Horizontal"] = k % 2 == 0 ? 1f : -1f;
		}
		if (k == 5)
		{
			Input.down.Add("Jump");
		}
		if (k == 6)
		{
			Input.mousePosition = new Vector3(n, y, 0f);
			Input.click = true;
		}
		// jump and click run one frame.
		for (int i = 0; i < (k > 4 ? 1 : n); i++)
		{
			Application.Frame();
		}
		Input.axes.Clear();
		var shown = Application.objects.Where(o => o.CompareTag("Player") || o.GetComponent<SmoothFollow>() != null);
		return string.Join(" | ", shown.Select(o => o.name.ToLower() + " " + o.transform.position).Prepend("level " + Application.loadedLevel).Concat(GUI.drawn));
	}

	public static void Main()
	{
		Scenes();
		Application.Load(0);
		Console.WriteLine(Play("wait"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Play(line));
		}
	}
}
