/*
 * On a Player-tagged trigger entry, spawns bombPrefab here, waits two seconds, removes this object
 * and sends Kill to the player.
 */
using System;
using UnityEngine;

[Serializable]
public class Bombe : MonoBehaviour
{
	public GameObject bombPrefab;

	public System.Collections.IEnumerator OnTriggerEnter(Collider Other)
	{
		if (Other.gameObject.CompareTag("Player"))
		{
			Instantiate(bombPrefab, transform.position, Quaternion.identity);
			yield return new WaitForSeconds(2f);
			Destroy(gameObject);
			Other.gameObject.SendMessage("Kill");
		}
	}

	public void Main()
	{
	}
}
