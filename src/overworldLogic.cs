/*
 * Sets up the overworld on arrival and drives its triggers. Start fades in, chooses the spawn from
 * globalLastLevel, and then records this level as the last one. An unlisted previous level shows
 * the help card and allows the logo. When globalBeamLocked is 1 (also its default), it reveals the
 * tower and road effects. Fog is then set at once, or thinned over time on the first visit. Update
 * runs that fog animation and carries the player along z while on the tower road. Triggers fade to
 * other levels, gate the teleporter on globalTeleporter, and forward logo show/hide to LogoPoint.
 */
using System;
using UnityEngine;

[Serializable]
public class overworldLogic : MonoBehaviour
{
	/// <summary>
	/// Indices 1, 2 and 3 match LighthouseLibrary, LensRoom and TowerTeleport; index 0 is not read
	/// here, so four entries are needed.
	/// </summary>
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	public GameObject helpCard;
	/// <summary>
	/// This is set in Start only for arrivals from an unlisted level, and it gates the logo
	/// messages in both trigger handlers.
	/// </summary>
	public bool showTitle;
	public bool animateFog;
	public GameObject[] towerRoadElements;
	/// <summary>
	/// This is set on entering triggerTowerRoad and cleared on leaving it; while it is true, Update
	/// moves the player.
	/// </summary>
	private bool onRoad;
	
	public overworldLogic ()
	{
	}

	public virtual void Start()
	{
		PlayerPrefs.SetInt("DemoMode", 0);
		GameObject.Find("Faders").SendMessage("fadeinWhite");
		string lastLevel = PlayerPrefs.GetString("globalLastLevel");
		if (lastLevel == "LighthouseLibrary")
		{
			transform.position = startingPosition[1];
			transform.localEulerAngles = startingRotation[1];
		}
		else if (lastLevel == "LensRoom")
		{
			transform.position = startingPosition[2];
			transform.localEulerAngles = startingRotation[2];
		}
		else if (lastLevel == "TowerTeleport")
		{
			transform.position = startingPosition[3];
			transform.localEulerAngles = startingRotation[3];
		}
		else
		{
			showTitle = true;
			helpCard.guiTexture.enabled = true;
			helpCard.animation.Play("HelpCard");
		}
		// This comes after the read above, so the spawn choice uses the previous level, not this
		// one.
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		if (PlayerPrefs.GetInt("globalBeamLocked", 1) == 1)
		{
			UnityEngine.Object.Destroy(GameObject.Find("TowerWall"));
			GameObject.Find("TowerMesh").renderer.enabled = true;
			GameObject.Find("ParticleCloud").particleEmitter.emit = true;
			GameObject.Find("ParticleStream").particleEmitter.emit = true;
			towerRoadElements[0].particleEmitter.emit = true;
			towerRoadElements[1].renderer.enabled = true;
			towerRoadElements[2].renderer.enabled = true;
			// An absent key counts as visible, so the fog snaps to 0.001. A stored 0 starts the
			// animation once and then sets the flag, so later visits snap.
			if (PlayerPrefs.GetInt("globalTowerVisible", 1) == 1)
			{
				RenderSettings.fogDensity = 0.001f;
			}
			else
			{
				animateFog = true;
				PlayerPrefs.SetInt("globalTowerVisible", 1);
			}
		}
		if (PlayerPrefs.GetInt("globalTeleporter", 0) == 1)
		{
			GameObject.Find("particleTeleporter").particleEmitter.emit = true;
		}
	}

	public virtual void Update()
	{
		if (animateFog)
		{
			// The density falls by 0.001 per second and is clamped to 0.001. For example, from
			// 0.005 the animation takes about 4 seconds.
			RenderSettings.fogDensity -= 0.001f * Time.deltaTime;
			if (RenderSettings.fogDensity <= 0.001f)
			{
				animateFog = false;
				RenderSettings.fogDensity = 0.001f;
			}
		}
		if (onRoad)
		{
			Vector3 position = transform.position;
			// The player advances 50 world units per second along z, scaled by frame time.
			position.z += 50 * Time.deltaTime;
			transform.position = position;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string triggerName = other.name;
		if (triggerName == "triggerLighthouseEntrance")
		{
			GameObject.Find("Faders").SendMessage("fadeoutBlack", "LighthouseLibrary");
		}
		else if (triggerName == "triggerEnterTower")
		{
			GameObject.Find("Faders").SendMessage("fadeoutBlack", "TowerEntranceV4");
		}
		else if (triggerName == "triggerTeleport")
		{
			if (PlayerPrefs.GetInt("globalTeleporter", 0) == 1)
			{
				GameObject.Find("Faders").SendMessage("fadeoutWhite", "TowerTeleport");
			}
		}
		else if (triggerName == "triggerLogoArea")
		{
			if (showTitle)
			{
				GameObject.Find("LogoPoint").SendMessage("showLogo");
			}
		}
		else if (triggerName == "triggerSpeedBox")
		{
			// The speed box is matched and deliberately ignored, in both handlers.
			return;
		}
		else if (triggerName == "triggerTowerRoad")
		{
			onRoad = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		string triggerName = other.name;
		if (triggerName == "triggerSpeedBox")
		{
			return;
		}
		if (triggerName == "triggerLogoArea")
		{
			if (showTitle)
			{
				GameObject.Find("LogoPoint").SendMessage("hideLogo");
			}
		}
		else if (triggerName == "triggerTowerRoad")
		{
			onRoad = false;
		}
	}

	public virtual void Main()
	{
	}
}
