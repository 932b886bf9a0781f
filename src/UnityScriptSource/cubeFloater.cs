/*
 * Moves its object by moveVector per second and destroys it once life seconds have passed; the Set
 * methods are SendMessage targets that let a spawner configure each new copy.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class cubeFloater : MonoBehaviour
{
	public Vector3 moveVector;

	public float life;

	private float counter;

	public cubeFloater()
	{
		life = 10f;
	}

	public virtual void Start()
	{
		counter = 0;
	}

	public virtual void Update()
	{
		transform.Translate(moveVector * Time.deltaTime);
		// counter starts at 0 in Start, so with life 10 the object is removed on the first frame
		// where accumulated time exceeds 10 s.
		counter += Time.deltaTime;
		if (counter > life)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void SetScale(Vector3 newScale)
	{
		transform.localScale = newScale;
	}

	public virtual void SetOffset(Vector3 offset)
	{
		transform.Translate(offset);
	}

	public virtual void SetLife(float newLife)
	{
		life = newLife;
	}

	public virtual void SetMovement(Vector3 newTrans)
	{
		moveVector = newTrans;
	}
}
