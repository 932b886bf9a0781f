using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class towerFactoryLogic : MonoBehaviour
{
	public GameObject powerOrb;
	
	public GameObject monolith;
	
	private bool ballReady;//false	
	
	private bool animating;//false	
	
	private float spawnTimer;//0	
	
	private int spawnIndex;//0	
	
	private Vector3[] tunnelPath;
	
	public GameObject spawnObject;
	
	public GameObject[] spawnPoints;
	
	public GameObject[] tunnelPoints;
	
	public GameObject fakeOrb;
	
	public Texture[] cubeTextures;
	
	public GameObject[] lightningBalls;
	
	public GameObject secretDoor;
	
	public virtual void Start()
	{
		powerOrb.renderer.enabled = false;
		// The tunnel positions are copied once here, so moving tunnelPoints later does not change
		// the cube route.
		tunnelPath = new Vector3[2];
		tunnelPath[0] = tunnelPoints[0].transform.position;
		tunnelPath[1] = tunnelPoints[1].transform.position;
		// A saved win restarts the machine on load, and Win sees the flag already at 1, so it
		// skips the symbol reveal.
		if (PlayerPrefs.GetInt("globalTowerFactory", 0) == 1)
			Win();
	}
	
	public virtual IEnumerator ShowBall()
	{
		// The flag is read only at the start, so once it is 1 the orb sequence does not run.
		if (PlayerPrefs.GetInt("globalTowerFactory", 0) == 0)
		{
			GameObject.Find("sndMonolith").audio.Play();
			fakeOrb.renderer.enabled = true;
			
			yield return new WaitForSeconds(3);
			
			iTween.MoveTo(fakeOrb, iTween.Hash("y", powerOrb.transform.position.y, "time", 3, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(fakeOrb, iTween.Hash("scale", powerOrb.transform.localScale, "time", 3, "easetype", iTween.EaseType.linear));
			
			yield return new WaitForSeconds(3);
			
			fakeOrb.renderer.enabled = false;
			powerOrb.renderer.enabled = true;
			ballReady = true;	
		}		
	}
	
	public virtual void Update()
	{
		if (animating)
		{
			spawnTimer += Time.deltaTime;
			// Resetting to 0 drops the overshoot, so spawns are slightly over one second apart.
			// spawnIndex cycles the points, e.g. 0, 1, 2, 0 with three, so cube names repeat.
			if (spawnTimer > 1)
			{
				spawnTimer = 0;
				
				GameObject newCube = (GameObject)(UnityEngine.Object.Instantiate(spawnObject, spawnPoints[spawnIndex].transform.position, Quaternion.identity));
				newCube.name = "Cube" + spawnIndex;
				newCube.transform.localScale = new Vector3(7,7,7);
				// Completion calls CubeMachineStage here with the cube, which chains to KillMe, so
				// these strings must match the method names.
				iTween.MoveTo(newCube, iTween.Hash("y", 50, "speed", 50, "easetype", iTween.EaseType.linear, "oncomplete", "CubeMachineStage", "oncompletetarget", gameObject, "oncompleteparams", newCube));
				
				spawnIndex++;
				if (spawnIndex >= spawnPoints.Length)
					spawnIndex = 0;
			}
		}
	}
	
	public virtual void CubeMachineStage(GameObject cube)
	{
		iTween.MoveTo(cube, iTween.Hash("path", tunnelPath, "speed", 50, "easetype", iTween.EaseType.linear, "oncomplete", "KillMe", "oncompletetarget", gameObject, "oncompleteparams", cube));
	}
	
	public virtual void KillMe(GameObject jumper)
	{
		UnityEngine.Object.Destroy(jumper);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.name == "triggerFireBall")
		{
			if (ballReady)
			{
				GameObject.Find("sndFireBall").audio.Play();
				powerOrb.SendMessage("FireBall");
			}
		}
		else if (other.name == "triggerSecretDoor")
			if (PlayerPrefs.GetInt("globalSecretPedestal2", 0) == 1)
				iTween.MoveTo(secretDoor, iTween.Hash("y", -2.2f, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.name == "triggerSecretDoor")
			if (PlayerPrefs.GetInt("globalSecretPedestal2", 0) == 1)
				iTween.MoveTo(secretDoor, iTween.Hash("y", 0, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
	}
	
	public virtual void Win()
	{
		GameObject.Find("sndMachine").audio.Play();
		animating = true;
		powerOrb.renderer.enabled = false;
		ballReady = false;
		if (PlayerPrefs.GetInt("globalTowerFactory", 0) == 0)
			GameObject.Find("TowerLowerSymbol").SendMessage("revealSymbol", 2);
		PlayerPrefs.SetInt("globalTowerFactory", 1);
	}
	
	public virtual void Main()
	{}
}
