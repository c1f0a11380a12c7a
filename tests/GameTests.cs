/*
 * Plays the track and the screens through Program.Play and checks the text it returns, the saved
 * "Current" checkpoint in PlayerPrefs and the objects left in the scene. Each test first loads a
 * level through the two-level Play helper, which rebuilds the scenes and seeds the checkpoint;
 * later Play calls carry on in the same scene. Input, PlayerPrefs, Time and Application are
 * static, so the tests share that state and rely on Load clearing the objects, coroutines and
 * contacts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static Player P
	{
		get { return Application.objects.Find(o => o.CompareTag("Player")).GetComponent<Player>(); }
	}

	// Loads a level with this checkpoint saved, then plays the commands; returns what the last one showed.
	static string Play(int level, int saved, params string[] lines)
	{
		Program.Scenes();
		// Set before Load, because Load runs every Start at once.
		PlayerPrefs.SetInt("Current", saved);
		Application.Load(level);
		return Play(lines);
	}

	/// <summary>
	/// Gives null when no lines are passed.
	/// </summary>
	static string Play(params string[] lines) => lines.Select(Program.Play).ToList().LastOrDefault();

	[Theory, InlineData(0, 100), InlineData(2, 250)]
	public void ScreenButtonLoadsTheLevel(int screen, int y)
	{
		// The click's frame ends with the deferred LoadLevel, so the line it returns already
		// reports level 1.
		Assert.StartsWith("level 1", Play(screen, 0, "click 50 " + y));
	}

	[Fact]
	public void DrivingTurnsAndMovesAlongTheHeading()
	{
		Assert.Contains("player (2.00, 0.00,", Play(1, 0, "d 45", "w 10"));
	}

	[Fact]
	public void JumpsOnlyFromTheGround()
	{
		Assert.Contains("player (0.00, 0.00,", Play(1, 0, "wait", "jump", "wait 10", "jump", "wait 60"));
		Assert.DoesNotContain("player (0.00, 0.00,", Play("jump"));
	}

	[Fact]
	public void HudAndResetToTheCheckpoint()
	{
		Play(1, 0, "w 120");
		PlayerPrefs.SetInt("Current", 0);
		Assert.EndsWith("20.00) | camera (0.00, 0.20, 10.00) | Button RESET | Label USE THIS IF YOU GET STUCK!! | Box Challenge | Label Score : 0 | Label Life : 100 | Label T 1", Play("click 50 250", "wait"));
	}

	[Fact]
	public void CoinAddsTenAndGoes()
	{
		Assert.Contains("Score : 10", Play(1, 0, "w 25"));
		Assert.Single(Application.objects, o => o.GetComponent<pengescript>() != null);
	}

	[Fact]
	public void CheckpointReportsOncePerLoad()
	{
		Play(1, 0, "w 100");
		Assert.Equal(1, PlayerPrefs.GetInt("Current"));
		PlayerPrefs.SetInt("Current", 0);
		// Going back 30 frames and forward 30 crosses the checkpoint at z 20 again; "Current"
		// staying 0 shows no second report.
		Play("s 30", "w 30");
		Assert.Equal(0, PlayerPrefs.GetInt("Current"));
	}

	[Fact]
	public void SavedLastCheckpointStartsAgainAtTheFirst()
	{
		Assert.Contains("player (0.00, 0.00, 0.00)", Play(1, 2, "wait"));
	}

	[Fact]
	public void DamageAndLife()
	{
		Play(1, 1, "w 10");
		Player p = P;
		p.Damage();
		p.Life();
		p.Damage();
		Assert.Equal(99, p.life);
		p.life = 1;
		p.Damage();
		Assert.Equal((20f, 100), (p.transform.position.z, p.life));
	}

	[Fact]
	public void BombExplodesAndKillsAfterTwoSeconds()
	{
		Play(1, 1, "w 50");
		// The prefab is named Explosion, and Instantiate copies that name.
		Assert.Contains(Application.objects, o => o.name == "Explosion");
		Assert.Contains("player (0.00, 0.00, 30", Play("wait 90"));
		Assert.Contains("player (0.00, 0.00, 20.00)", Play("wait 10"));
		Assert.DoesNotContain(Application.objects, o => o.GetComponent<Bombe>() != null);
	}

	[Theory, InlineData("Player"), InlineData("Box")]
	public void DeathZonesReloadOnlyForThePlayer(string tag)
	{
		foreach (string moves in new[] { "w 25,d 45,w 11", "s 25,jump,wait 30" })
		{
			Play(1, 1);
			P.gameObject.tag = tag;
			Assert.Equal(tag == "Player", Play(moves.Split(',')).Contains("player (0.00, 0.00, 20.00)"));
		}
	}

	[Fact]
	public void FinishSavesTheFirstCheckpointAndEnds()
	{
		Assert.StartsWith("level 2", Play(1, 1, "w 125"));
		Assert.Equal(0, PlayerPrefs.GetInt("Current"));
	}

	[Fact]
	public void CameraFollowsBehindAndAbove()
	{
		Assert.Contains("| camera (-6.00, 5.00,", Play(1, 0, "d 45", "w 20", "wait 200"));
	}
}
