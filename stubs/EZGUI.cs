// Stand-in for the EZGUI plug-in: a small working replacement with only the members the scripts call.
using UnityEngine;

public class UIPanel : MonoBehaviour { }

public class UIPanelManager : MonoBehaviour
{
	public UIPanel CurrentPanel;

	/// <summary>Makes the panel of that name the current one.</summary>
	public void BringIn(string panelName)
	{
		CurrentPanel = GameObject.Find(panelName).GetComponent<UIPanel>();
		Host.Log("panel: " + panelName);
	}
}

public class UIStateToggleBtn : MonoBehaviour
{
	public string StateName = "normal";

	public void SetToggleState(string stateName) { StateName = stateName; }
}

public class UIScrollList : MonoBehaviour
{
	public float ScrollPosition;
}
