/*
 * At start, fills a 49 by 49 grid with copies of cubePrime spaced 0.6 units apart on X and Z, then
 * destroys the template. Any collider named CubeTrigger, or its clone, that enters this trigger is
 * dropped to height -5.7.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class cubeWalkerLogic : MonoBehaviour
{
	public GameObject cubePrime;

	public virtual void Start()
	{
		// Both loops run from 1 to 49, so the grid begins one 0.6 step away from cubePrime on each
		// axis.
		for (int i = 1; i < 50; i++)
		{
			for (int j = 1; j < 50; j++)
			{
				UnityEngine.Object.Instantiate(cubePrime, new Vector3(cubePrime.transform.position.x + j * 0.6f, cubePrime.transform.position.y, cubePrime.transform.position.z + i * 0.6f), Quaternion.identity);
			}
		}
		UnityEngine.Object.Destroy(cubePrime);
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string triggerName = other.name;
		// Instantiated copies carry the "(Clone)" suffix, so both names are checked.
		if (triggerName == "CubeTrigger")
		{
			Vector3 position = other.transform.position;
			position.y = -5.7f;
			other.transform.position = position;
		}
		else if (triggerName == "CubeTrigger(Clone)")
		{
			Vector3 position = other.transform.position;
			position.y = -5.7f;
			other.transform.position = position;
		}
	}
}
