/*
 * Runs a trigger-driven puzzle room with a power orb, six flames, a fan and a chute. A startup
 * trigger grows the orb and lights the flames one by one. After that, ring and chute triggers
 * toggle the fan and the gate, and six pedestal triggers each toggle one flame. Every pedestal
 * toggle calls CheckCode, which solves the room only when the flames match a fixed pattern and the
 * fan and gate are both on; solving starts the chute. Update then spawns cubes that iTween moves
 * along cached paths, and KillMe destroys each cube when its tween finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gardenEarthTempleLogic : MonoBehaviour
{
	public GameObject powerOrb;
	public GameObject lightning;
	public GameObject fanBlade;
	public GameObject chuteBlock;
	/// <summary>
	/// Index 0 is the cube spawn point, indexes 1 and 4 start the paths, and 2, 3, 5 and 6 end
	/// them, so the array needs at least seven entries.
	/// </summary>
	public GameObject[] pathBlocks;
	/// <summary>
	/// Six flames; flames[i] belongs to the fire flag numbered i+1.
	/// </summary>
	public GameObject[] flames;
	public GameObject beam;
	public GameObject spawnCube;
	/// <summary>
	/// Cube textures are picked with the integer Random.Range(0,5), whose upper bound is exclusive,
	/// so only indexes 0 to 4 are used and at least five textures are needed.
	/// </summary>
	public Texture[] cubeTextures;
	public GameObject mysticParticle;
	public GameObject mysticPedestal;
	public GameObject[] pedestalMeshes;
	public GameObject lightBridge;
	public GameObject higherSpawnPlane;
	/// <summary>
	/// Element 0 goes with the fan ring trigger and element 1 with the chute trigger, in both this
	/// array and newPedestalRings.
	/// </summary>
	public GameObject[] newPedestals;
	public GameObject[] newPedestalRings;
	private float spawnTimer;
	/// <summary>
	/// 0 before startup and 1 while the puzzle is live; success sets 2. Every trigger branch needs
	/// 0 or 1, so after success no trigger does anything.
	/// </summary>
	private int levelState;
	private int activeCommand;
	private int activeMech;
	/// <summary>
	/// gateState and fanState are 0/1 toggles owned by the chute and ring triggers. chuteState
	/// becomes 1 only when CheckCode succeeds, and that turns on cube spawning.
	/// </summary>
	private int gateState;
	private int fanState;
	private int chuteState;
	/// <summary>
	/// Each route has two points. A and B start at pathBlocks[1] and are used while the fan is on;
	/// E and F start at pathBlocks[4] and are used while it is off.
	/// </summary>
	private Vector3[] blockPathA;
	private Vector3[] blockPathB;
	private Vector3[] blockPathE;
	private Vector3[] blockPathF;
	/// <summary>
	/// The flags start true and are set true again as startup lights each flame, so they match the
	/// lit flames before any pedestal toggles one.
	/// </summary>
	private bool fire1active = true;
	private bool fire2active = true;
	private bool fire3active = true;
	private bool fire4active = true;
	private bool fire5active = true;
	private bool fire6active = true;
	
	/// <summary>
	/// Path positions are copied once here, so path blocks moved later do not change the cube
	/// routes.
	/// </summary>
	public void Start (){
		blockPathA = new Vector3[2];
		blockPathA[0] = pathBlocks[1].transform.position;
		blockPathA[1] = pathBlocks[2].transform.position;
		blockPathB = new Vector3[2];
		blockPathB[0] = pathBlocks[1].transform.position;
		blockPathB[1] = pathBlocks[3].transform.position;
		blockPathE = new Vector3[2];
		blockPathE[0] = pathBlocks[4].transform.position;
		blockPathE[1] = pathBlocks[5].transform.position;
		blockPathF = new Vector3[2];
		blockPathF[0] = pathBlocks[4].transform.position;
		blockPathF[1] = pathBlocks[6].transform.position;
	}
	
	public void Update (){
		// Spawning runs only after CheckCode succeeds.
		if(chuteState == 1){
			spawnTimer += Time.deltaTime;
			if(spawnTimer > 0.3f){
				// The timer resets to zero instead of subtracting 0.3, so any time past 0.3 s is
				// lost. Cubes appear on the first frame whose running total goes above 0.3 s.
				spawnTimer=0;
				GameObject thisCube = (GameObject)Instantiate(spawnCube, pathBlocks[0].transform.position, Quaternion.identity);
				thisCube.transform.localScale = new Vector3(6,6,6);
				thisCube.renderer.material.mainTexture = cubeTextures[UnityEngine.Random.Range(0,5)];
				// routeRand is 0 or 1, which picks between the two routes of the current fan set.
				int routeRand = Random.Range(0, 2);
				if(routeRand == 0){
					if(fanState == 1){
						// When the tween ends, iTween calls KillMe on this object and passes the
						// cube, so every spawned cube is destroyed at the end of its path.
						iTween.MoveTo(thisCube,iTween.Hash("path",blockPathA,"speed",200,"oncomplete","KillMe", "oncompletetarget",gameObject, "oncompleteparams",thisCube, "easetype",iTween.EaseType.easeInOutCirc));
					}else{
						iTween.MoveTo(thisCube,iTween.Hash("path",blockPathE,"speed",200,"oncomplete","KillMe", "oncompletetarget",gameObject, "oncompleteparams",thisCube, "easetype",iTween.EaseType.easeInOutCirc));
					}
				}
				if(routeRand == 1){
					if(fanState == 1){
						iTween.MoveTo(thisCube,iTween.Hash("path",blockPathB,"speed",200,"oncomplete","KillMe", "oncompletetarget",gameObject, "oncompleteparams",thisCube, "easetype",iTween.EaseType.easeInOutCirc));
					}else{
						iTween.MoveTo(thisCube,iTween.Hash("path",blockPathF,"speed",200,"oncomplete","KillMe", "oncompletetarget",gameObject, "oncompleteparams",thisCube, "easetype",iTween.EaseType.easeInOutCirc));
					}
				}
			}
		}
	}
	
	public void KillMe (GameObject jumper){
		Destroy(jumper);
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this handler as a coroutine, which lets the startup
	/// sequence wait between steps.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider other){
		var name = other.name;
		if (name == "triggerStartup"){
			if(levelState == 0){
				GameObject.Find("sndHit1").audio.Play();
				GameObject.Find("sndMysticGrow").audio.Play();
				GameObject.Find("sndElectric").audio.Play();
				Instantiate(mysticParticle, mysticPedestal.transform.position, Quaternion.identity);
				// levelState is set before the first wait. Re-entering the startup trigger during
				// the sequence does nothing, but the other triggers work at once.
				levelState = 1;
				iTween.ScaleTo(powerOrb, iTween.Hash ("scale", new Vector3 (1,1,1), "time", 6, "easetype", iTween.EaseType.easeInOutCirc));
				lightning.particleEmitter.emit=true;
				// The 6 s wait matches the orb's 6 s scale tween. Flames then light at 6, 7, 8, 9,
				// 10 and 11 seconds.
				yield return new WaitForSeconds(6);
				fire1active = true;
				flames[0].particleEmitter.emit=true;
				flames[0].audio.Play();
				GameObject.Find("sndFlameIgnite").audio.Play();
				yield return new WaitForSeconds(1);
				fire2active = true;
				flames[1].particleEmitter.emit=true;
				flames[1].audio.Play();
				GameObject.Find("sndFlameIgnite").audio.Play();
				yield return new WaitForSeconds(1);
				fire3active = true;
				flames[2].particleEmitter.emit=true;
				flames[2].audio.Play();
				GameObject.Find("sndFlameIgnite").audio.Play();
				yield return new WaitForSeconds(1);
				fire4active = true;
				flames[3].particleEmitter.emit=true;
				flames[3].audio.Play();
				GameObject.Find("sndFlameIgnite").audio.Play();
				yield return new WaitForSeconds(1);
				fire5active = true;
				flames[4].particleEmitter.emit=true;
				flames[4].audio.Play();
				GameObject.Find("sndFlameIgnite").audio.Play();
				yield return new WaitForSeconds(1);
				fire6active = true;
				flames[5].particleEmitter.emit=true;
				flames[5].audio.Play();
				GameObject.Find("sndFlameIgnite").audio.Play();
			}
		}
		if(name == "triggerMachineRing"){
			if(levelState == 1){
				GameObject.Find("sndHit1").audio.Play();
				// The pedestal flashes grey and fades back to its color over 1 s to show the hit.
				iTween.ColorFrom(newPedestals[0],new Color(0.5f,0.5f,0.5f,1),1);
				if(fanState == 0){
					// Turning the fan on spins it in a loop, hides and disables the light bridge,
					// enables the higher spawn plane, turns off the fan's collider and raises ring
					// 0 to local y 0.9. The else branch undoes each of these.
					fanState = 1;
					iTween.RotateBy(fanBlade, iTween.Hash("y",-1,  "speed",300,"easetype", iTween.EaseType.easeInOutCirc, "looptype",iTween.LoopType.loop));
					lightBridge.renderer.enabled = false;
					lightBridge.collider.enabled = false;
					higherSpawnPlane.collider.enabled = true;
					fanBlade.collider.enabled = false;
					iTween.MoveTo(newPedestalRings[0], iTween.Hash("y", 0.9f, "islocal",true,"time",1,"easetype", iTween.EaseType.easeInOutCirc));
				}else{
					fanState = 0;
					// Stop ends the looping rotation that was started when the fan was turned on.
					iTween.Stop(fanBlade);
					lightBridge.renderer.enabled = true;
					lightBridge.collider.enabled = true;
					higherSpawnPlane.collider.enabled = false;
					fanBlade.collider.enabled = true;
					iTween.MoveTo(newPedestalRings[0], iTween.Hash("y", 0.3f, "islocal",true,"time",1,"easetype", iTween.EaseType.easeInOutCirc));
				}
			}
		}
		if(name == "triggerMachineChute"){
			if(levelState == 1){
				GameObject.Find("sndHit1").audio.Play();
				iTween.ColorFrom(newPedestals[1],new Color(0.5f,0.5f,0.5f,1),1);
				if(gateState == 0){
					gateState = 1;
					// Opening moves the chute block to y -28 and closing moves it back to y -55.
					// Each move takes 4 s, while the ring moves take 1 s.
					iTween.MoveTo(chuteBlock, iTween.Hash("y", -28, "time",4,"easetype", iTween.EaseType.easeInOutCirc));
					iTween.MoveTo(newPedestalRings[1], iTween.Hash("y", 0.9f, "islocal",true,"time",1,"easetype", iTween.EaseType.easeInOutCirc));
				}else{
					gateState = 0;
					iTween.MoveTo(chuteBlock, iTween.Hash("y", -55, "time",4,"easetype", iTween.EaseType.easeInOutCirc));
					iTween.MoveTo(newPedestalRings[1], iTween.Hash("y", 0.3f, "islocal",true,"time",1,"easetype", iTween.EaseType.easeInOutCirc));
				}
			}
		}
		if(name == "triggerPedestal1"){
			if(levelState == 1){
				iTween.ColorFrom(pedestalMeshes[0],new Color(0.5f,0.5f,0.5f,1),1);
				GameObject.Find("sndHit1").audio.Play();
				// Each pedestal flips one flame's flag, particles and loop sound. Only lighting a
				// flame plays the ignite sound.
				if(!fire1active){
					fire1active = true;
					flames[0].particleEmitter.emit=true;
					flames[0].audio.Play();
					GameObject.Find("sndFlameIgnite").audio.Play();
				}else{
					fire1active = false;
					flames[0].particleEmitter.emit=false;
					flames[0].audio.Stop();
				}
				// The pattern is checked after every toggle, so the puzzle is solved on the press
				// that completes it.
				CheckCode();
			}
		}
		if(name == "triggerPedestal2"){
			if(levelState == 1){
				iTween.ColorFrom(pedestalMeshes[1],new Color(0.5f,0.5f,0.5f,1),1);
				GameObject.Find("sndHit1").audio.Play();
				if(!fire2active){
					fire2active = true;
					flames[1].particleEmitter.emit=true;
					flames[1].audio.Play();
					GameObject.Find("sndFlameIgnite").audio.Play();
				}else{
					fire2active = false;
					flames[1].particleEmitter.emit=false;
					flames[1].audio.Stop();
				}
				CheckCode();
			}
		}
		if(name == "triggerPedestal3"){
			if(levelState == 1){
				iTween.ColorFrom(pedestalMeshes[2],new Color(0.5f,0.5f,0.5f,1),1);
				GameObject.Find("sndHit1").audio.Play();
				if(!fire3active){
					fire3active = true;
					flames[2].particleEmitter.emit=true;
					flames[2].audio.Play();
					GameObject.Find("sndFlameIgnite").audio.Play();
				}else{
					fire3active = false;
					flames[2].particleEmitter.emit=false;
					flames[2].audio.Stop();
				}
				CheckCode();
			}
		}
		if(name == "triggerPedestal4"){
			if(levelState == 1){
				iTween.ColorFrom(pedestalMeshes[3],new Color(0.5f,0.5f,0.5f,1),1);
				GameObject.Find("sndHit1").audio.Play();
				if(!fire4active){
					fire4active = true;
					flames[3].particleEmitter.emit=true;
					flames[3].audio.Play();
					GameObject.Find("sndFlameIgnite").audio.Play();
				}else{
					fire4active = false;
					flames[3].particleEmitter.emit=false;
					flames[3].audio.Stop();
				}
				CheckCode();
			}
		}
		if(name == "triggerPedestal5"){
			if(levelState == 1){
				iTween.ColorFrom(pedestalMeshes[4],new Color(0.5f,0.5f,0.5f,1),1);
				GameObject.Find("sndHit1").audio.Play();
				if(!fire5active){
					fire5active = true;
					flames[4].particleEmitter.emit=true;
					flames[4].audio.Play();
					GameObject.Find("sndFlameIgnite").audio.Play();
				}else{
					fire5active = false;
					flames[4].particleEmitter.emit=false;
					flames[4].audio.Stop();
				}
				CheckCode();
			}
		}
		if(name == "triggerPedestal6"){
			if(levelState == 1){
				iTween.ColorFrom(pedestalMeshes[5],new Color(0.5f,0.5f,0.5f,1),1);
				GameObject.Find("sndHit1").audio.Play();
				if(!fire6active){
					fire6active = true;
					flames[5].particleEmitter.emit=true;
					flames[5].audio.Play();
					GameObject.Find("sndFlameIgnite").audio.Play();
				}else{
					fire6active = false;
					flames[5].particleEmitter.emit=false;
					flames[5].audio.Stop();
				}
				CheckCode();
			}
		}
	}
	
	public void CheckCode (){
		// The target pattern is flames 1, 4 and 6 lit with 2, 3 and 5 out. Any other pattern does
		// nothing.
		if(fire1active == true && fire2active == false && fire3active == false && fire4active == true && fire5active == false && fire6active == true){
			// A correct pattern with the fan or gate off counts as a failure. For example,
			// fanState 1 with gateState 0 plays the fail sound and relights all six flames, so the
			// pattern must be entered again.
			if(fanState == 1 && gateState == 1){
				levelState = 2;
				// The PlayerPrefs flag saves the solved state beyond this scene.
				PlayerPrefs.SetInt("globalGardenTempleEarth", 1);
				GameObject.Find("GardenSymbol").SendMessage("revealSymbol", 2);
				chuteState = 1;
			}else{
				Debug.Log("Fan : "+fanState);
				Debug.Log("Cute : "+gateState);
				GameObject.Find("sndFail").audio.Play();
				// The flags are reset together with the emitters and sounds so that state and
				// visuals stay in step.
				fire1active = true;
				fire2active = true;
				fire3active = true;
				fire4active = true;
				fire5active = true;
				fire6active = true;
				flames[0].particleEmitter.emit=true;
				flames[1].particleEmitter.emit=true;
				flames[2].particleEmitter.emit=true;
				flames[3].particleEmitter.emit=true;
				flames[4].particleEmitter.emit=true;
				flames[5].particleEmitter.emit=true;
				flames[0].audio.Play();
				flames[1].audio.Play();
				flames[2].audio.Play();
				flames[3].audio.Play();
				flames[4].audio.Play();
				flames[5].audio.Play();
			}
		}
	}
	
}
