/*
 * Forces the attached terrain's detail draw distance to 300 every frame, in edit mode too.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class terrainHack : MonoBehaviour
{
	public virtual void Update()
	{
		((Terrain)(GetComponent(typeof(Terrain)))).detailObjectDistance = 300;
	}
	
	public virtual void Main()
	{}
}
