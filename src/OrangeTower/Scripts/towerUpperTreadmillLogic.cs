using UnityEngine;

[System.Serializable]
public class towerUpperTreadmillLogic : MonoBehaviour
{
	public float inputPower = 0;
	public float powerLevel = 0;

	void Update () {

		if (inputPower > 0) powerLevel = Mathf.Min(powerLevel + inputPower * Time.deltaTime, 10);
		else powerLevel = Mathf.Max(powerLevel - Time.deltaTime, 0);
	}
}
