// Stand-in for the NGUI plug-in's widgets that the options menu uses: a new value is handed on to the
// receiver's function (eventReceiver + functionName, set in the scene), as NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetEvents : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName;

	protected void Notify(object value)
	{
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICheckbox : UIWidgetEvents
{
	public bool isChecked;

	public void Set(bool state)
	{
		isChecked = state;
		Notify(state);
	}
}

public class UISlider : UIWidgetEvents
{
	float value = 1;

	public float sliderValue
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); Notify(this.value); }
	}
}

public class UIPopupList : UIWidgetEvents
{
	public List<string> items = new List<string>();
	string current;

	public string selection
	{
		get { return current; }
		set { current = value; Notify(value); }
	}
}

/// <summary>
/// This stub only stores text; NGUI's label also renders it.
/// </summary>
public class UILabel : MonoBehaviour
{
	public string text = "";
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		foreach (Transform child in go.transform) SetActive(child.gameObject, state);
		go.SetActive(state);
	}
}
