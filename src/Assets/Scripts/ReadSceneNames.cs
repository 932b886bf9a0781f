/*
 * A component that only holds a serialized list of scene names.
 */
using UnityEngine;

[System.Serializable]
public class ReadSceneNames : MonoBehaviour {

	public string[] scenes;
}
