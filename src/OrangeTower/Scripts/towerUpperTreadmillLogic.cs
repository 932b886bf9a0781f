using UnityEngine;

[System.Serializable]
public class towerUpperTreadmillLogic : MonoBehaviour
{
	public float inputPower = 0;
	public float powerLevel = 0;
	
	void Update () {
	
		//runs up in five seconds, drains back slowly
		if (inputPower > 0) powerLevel = Mathf.Min(powerLevel + inputPower * 2 * Time.deltaTime, 10);
		else powerLevel = Mathf.Max(powerLevel - 0.05f * Time.deltaTime, 0);
	}
}
