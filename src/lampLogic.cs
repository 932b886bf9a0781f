/*
 * Pins the lamp to the Player-tagged object at the gap it had when startFollow ran, until
 * stopFollow, and can aim it at the LightSystem object.
 */
using UnityEngine;

[System.Serializable]
public class lampLogic : MonoBehaviour
{
	private bool following = false;
	private Vector3 offset;
	private GameObject player;
	
	public void startFollow ()
	{
		player = GameObject.FindWithTag("Player");
		offset = transform.position - player.transform.position;
		following = true;
	}
	
	public void stopFollow ()
	{
		following = false;
	}
	
	public void watchDiamond ()
	{
		transform.LookAt(GameObject.Find("LightSystem").transform.position);
	}
	
	public void Update ()
	{
		if (following == true)
			transform.position = player.transform.position + offset;
	}
}
