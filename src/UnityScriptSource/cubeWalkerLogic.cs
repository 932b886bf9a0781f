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
		for (int i = 1; i < 50; i++)
		{
			for (int j = 1; j < 50; j++)
			{
				UnityEngine.Object.Instantiate(cubePrime, new Vector3(cubePrime.transform.position.x + (float)j * 0.6f, cubePrime.transform.position.y + 0, cubePrime.transform.position.z + (float)i * 0.6f), Quaternion.identity);
			}
		}
		UnityEngine.Object.Destroy(cubePrime);
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string text = other.name;
		if (text == "CubeTrigger")
		{
			float num = -5.7f;
			Vector3 position = other.transform.position;
			position.y = num;
			other.transform.position = position;
		}
		else if (text == "CubeTrigger(Clone)")
		{
			float num5 = -5.7f;
			Vector3 position2 = other.transform.position;
			position2.y = num5;
			other.transform.position = position2;
		}
	}
}
