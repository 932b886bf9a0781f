/*
 * Every spawnTime seconds while spawn is true, creates a copy of spawnObject at this transform and
 * parents it here. It configures the copy through SendMessage calls to SetLife, SetMovement,
 * SetScale and SetOffset, which cubeFloater provides. Size and position get random variation.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class cubeSpawner : MonoBehaviour
{
	public bool spawn;

	public GameObject spawnObject;

	public float spawnTime;

	public float objectSize;

	public Vector3 objectMovement;

	public float objectLife;

	public float scaleRange;

	public float jitterRange;

	private float spawnCounter;

	private GameObject newObject;

	public cubeSpawner()
	{
		spawn = true;
		spawnTime = 5f;
		objectSize = 1f;
		objectMovement = new Vector3(0, 15, 0);
		objectLife = 20;
		scaleRange = 0.3f;
		jitterRange = 2f;
	}

	public virtual void Update()
	{
		if (spawn)
		{
			spawnCounter += Time.deltaTime;
			if (spawnCounter > spawnTime)
			{
				// Reset to 0 rather than reduced by spawnTime, so any overshoot in that frame is
				// dropped.
				spawnCounter = 0;
				newObject = (GameObject)UnityEngine.Object.Instantiate(spawnObject, transform.position, Quaternion.identity);
				newObject.transform.parent = transform;
				newObject.SendMessage("SetLife", objectLife);
				newObject.SendMessage("SetMovement", objectMovement);
				// One uniform scale per copy; with objectSize 1 and scaleRange 0.3, each size
				// falls between 0.7 and 1.3.
				float size = UnityEngine.Random.Range(objectSize - scaleRange, objectSize + scaleRange);
				Vector3 scaleVector = new Vector3(size, size, size);
				newObject.SendMessage("SetScale", scaleVector);
				// Each axis is jittered independently within plus or minus jitterRange;
				// cubeFloater's SetOffset applies it with Translate.
				Vector3 offsetVector = new Vector3(UnityEngine.Random.Range(-jitterRange, jitterRange), UnityEngine.Random.Range(-jitterRange, jitterRange), UnityEngine.Random.Range(-jitterRange, jitterRange));
				newObject.SendMessage("SetOffset", offsetVector);
			}
		}
	}

	public virtual void activate()
	{
		spawn = true;
	}
}
