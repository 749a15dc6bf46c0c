// Stands in for the EZ GUI widget kit: each widget keeps what is set on it, readable back.
using UnityEngine;

public class SpriteText : MonoBehaviour {
	public string Text = string.Empty;
}

public class UIButton : MonoBehaviour {
	public string Text = string.Empty;
	public bool controlIsEnabled = true;
	public Rect uvRect;
	public float width;
	public float height;

	public void SetUVs (Rect uv) {
		uvRect = uv;
	}

	public void SetSize (float width, float height) {
		this.width = width;
		this.height = height;
	}
}

public class UIStateToggleBtn : MonoBehaviour {
	public bool controlIsEnabled = true;
	public string toggleState = string.Empty;

	public void SetToggleState (string stateName) {
		toggleState = stateName;
	}
}
