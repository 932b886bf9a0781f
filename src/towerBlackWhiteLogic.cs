/*
 * Emits 7000 particles at start. The first time triggerPedestal is entered, it lowers the pedestal
 * piece over four seconds and stores globalSecretPedestal3 as 1, then plays a shatter and gives
 * the particles an upward random force.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class towerBlackWhiteLogic : MonoBehaviour
{
	public ParticleEmitter particleSet;
	
	public ParticleAnimator particleAnim;
	
	private bool pedestalOn;//false	
	
	public GameObject pedestalPiece;
	
	public virtual void Start()
	{
		particleSet.Emit(7000);
	}
	
	public virtual void Update()
	{}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.name == "triggerPedestal")
			if (!(pedestalOn))
			{
				// The flag is set before the four-second wait, so re-entering during the wait does
				// not start the sequence again.
				pedestalOn = true;
				iTween.MoveTo(pedestalPiece, iTween.Hash("y", -.6f, "islocal", true, "time", 4, "easetype", iTween.EaseType.linear));
				GameObject.Find("sndGlow").audio.Play();
				PlayerPrefs.SetInt("globalSecretPedestal3", 1);
				yield return new WaitForSeconds(4);
				
				GameObject.Find("sndShatter").audio.Play();
				particleAnim.rndForce = new Vector3(0,10,0);
			}
	}
	
	public virtual void Main()
	{}
}
