// Stand-in for the NGUI interface library (not NGUI itself): labels, sprites, buttons with their
// onClick, the UI camera, AddChild, Localization read from Resources/Localization.csv, and tweens
// that move, scale and fade on the engine's frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float alpha = 1f;
	public int width = 100;
}

/// <summary>A method of a behaviour, called by a button's click.</summary>
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute () => Engine.Call (target, methodName);
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	void OnClick ()
	{
		if (isEnabled)
			foreach (EventDelegate d in onClick)
				d.Execute ();
	}
}

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera;
}

public static class NGUITools
{
	/// <summary>A copy of prefab under parent, at the parent's origin.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate (prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
}

public static class Localization
{
	static Dictionary<string, string> table;

	/// <summary>The English text of key; an unknown key gives the key.</summary>
	public static string Get (string key)
	{
		table ??= File.ReadLines (Path.Combine (AppContext.BaseDirectory, "Resources", "Localization.csv"))
			.Skip (1).Where (l => l.Contains (','))
			.ToDictionary (l => l.Substring (0, l.IndexOf (',')), l => l.Substring (l.IndexOf (',') + 1));
		return table.TryGetValue (key, out string text) ? text : key;
	}
}

/// <summary>Plays while enabled. A single play ends disabled and sends callWhenFinished to its
/// object; Loop and PingPong go on.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong
	}

	public Style style;
	public float duration = 1f;
	public string callWhenFinished;
	float elapsed;

	public void PlayForward ()
	{
		elapsed = 0f;
		enabled = true;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float f = duration > 0f ? elapsed / duration : 1f;
		if (style == Style.Once && f >= 1f) {
			Sample (1f);
			enabled = false;
			if (callWhenFinished != null)
				gameObject.SendMessage (callWhenFinished);
			return;
		}
		f %= style == Style.PingPong ? 2f : 1f;
		Sample (f > 1f ? 2f - f : f);
	}

	protected abstract void Sample (float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample (float f) => transform.localPosition = from + (to - from) * f;
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample (float f) => transform.localScale = from + (to - from) * f;
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample (float f) => GetComponent<UISprite> ().alpha = from + (to - from) * f;
}
