/*
 * Returns to the NewIntro level when Escape, Space or the cInput Jump action is pressed, clearing
 * the stored globalLastLevel first on every path.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class demoCardLogic : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			PlayerPrefs.SetString("globalLastLevel", string.Empty);
			Application.LoadLevel("NewIntro");
		}
		if (Input.GetKeyDown(KeyCode.Space))
		{
			PlayerPrefs.SetString("globalLastLevel", string.Empty);
			Application.LoadLevel("NewIntro");
		}
		if (cInput.GetKeyDown("Jump"))
		{
			PlayerPrefs.SetString("globalLastLevel", string.Empty);
			Application.LoadLevel("NewIntro");
		}
	}
}
