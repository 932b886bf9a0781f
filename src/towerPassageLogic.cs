/*
 * While the saved globalTowerFactory flag is 1, Update spawns a textured cube at pathBlocks[0]
 * about every 0.3 s. iTween then moves each cube along blockPath, which Start builds from
 * pathBlocks[1] and [2], and on arrival calls KillMe here to destroy it. The jet triggers work in
 * pairs of jets: entering one starts two emitters and a sound, and leaving it stops them.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class towerPassageLogic : MonoBehaviour
{
	public GameObject[] jets;
	public GameObject spawnCube;
	public Texture[] cubeTextures;
	public GameObject[] pathBlocks;
	float spawnTimer;
	Vector3[] blockPath;
	
	public void Start()
	{
		// Needs at least three pathBlocks. The path is captured once here, so moving the blocks
		// later does not change it.
		blockPath = new Vector3[3];
		blockPath[0] = pathBlocks[1].transform.position;
		blockPath[1] = pathBlocks[2].transform.position;
		blockPath[2] = pathBlocks[2].transform.position;
	}
	
	public void Update()
	{
		if(PlayerPrefs.GetInt("globalTowerFactory", 0) == 1)
		{
			spawnTimer = spawnTimer + Time.deltaTime;
			if(spawnTimer > .3f)
			{
				// Resetting to zero drops the overshoot: with 0.02 s frames, a cube spawns every
				// 0.32 s.
				spawnTimer = 0;
				GameObject cube = (GameObject)GameObject.Instantiate(spawnCube, pathBlocks[0].transform.position, Quaternion.identity);
				cube.transform.localScale = new Vector3(6, 6, 6);
				// The int overload of Range excludes 5 and picks an index from 0 to 4, so
				// cubeTextures needs at least five entries.
				cube.renderer.material.mainTexture = cubeTextures[UnityEngine.Random.Range(0, 5)];
				// The cube is passed as the completion parameter, so KillMe destroys exactly the
				// cube that finished its path.
				iTween.MoveTo(cube, new Hashtable {{"path", blockPath}, {"speed", 50}, {"oncomplete", "KillMe"}, {"oncompletetarget", gameObject}, {"oncompleteparams", cube}, {"easetype", iTween.EaseType.linear}});
			}
		}
	}
	
	public void KillMe(GameObject jumper)
	{
		Destroy(jumper);
	}
	
    public void OnTriggerEnter(Collider other)
    {
	    string name = other.name;
	    // jets needs six entries, because trigger n drives jets 2n-2 and 2n-1.
	    if(name == ("triggerJets1")){ jets[0].particleEmitter.emit = true; jets[1].particleEmitter.emit = true ; GameObject.Find("sndSpray1").audio.Play() ; }
	    else if(name == ("triggerJets2")){ jets[2].particleEmitter.emit = true; jets[3].particleEmitter.emit = true ; GameObject.Find("sndSpray2").audio.Play() ; }
	    else if(name == ("triggerJets3")){ jets[4].particleEmitter.emit = true; jets[5].particleEmitter.emit = true ; GameObject.Find("sndSpray3").audio.Play() ; }
	}
	
    public void OnTriggerExit(Collider other)
    {
	    string name = other.name;
	    if(name == ("triggerJets1")){ jets[0].particleEmitter.emit = false; jets[1].particleEmitter.emit = false ; GameObject.Find("sndSpray1").audio.Stop() ; }
	    else if(name == ("triggerJets2")){ jets[2].particleEmitter.emit = false; jets[3].particleEmitter.emit = false ; GameObject.Find("sndSpray2").audio.Stop() ; }
	    else if(name == ("triggerJets3")){ jets[4].particleEmitter.emit = false; jets[5].particleEmitter.emit = false ; GameObject.Find("sndSpray3").audio.Stop() ; }
	}
	
	public void Main () {}
}
