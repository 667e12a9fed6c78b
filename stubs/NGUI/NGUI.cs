// Stand-in for the NGUI interface kit: only the members that the scripts in src/ and the host
// call. Nothing is drawn; the host's click reaches UIEventListener.onClick as NGUI's would.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha { get; set; } = 1f;
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;

	/// <summary>The object's listener, added on first use.</summary>
	public static UIEventListener Get (GameObject go)
	{
		return go.GetComponent<UIEventListener> () ?? go.AddComponent<UIEventListener> ();
	}
}

public class UIProgressBar : MonoBehaviour
{
	/// <summary>The bar whose change list is running, null outside it.</summary>
	public static UIProgressBar current;
	/// <summary>Run on each change of value; filled by the scene.</summary>
	public List<System.Action> onChange = new List<System.Action> ();
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			mValue = Mathf.Clamp01 (value);
			current = this;
			foreach (System.Action callback in onChange) callback ();
			current = null;
		}
	}
}

public class UISlider : UIProgressBar
{
}
