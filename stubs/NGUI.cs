// Stand-in for the NGUI widget library (not rebuilt): the widgets only hold what the scripts
// set; the host prints them. A click reaches a script as the message OnClick, sent by the host;
// UIButtonMessage hands it on to another object.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour { }

/// <summary>Hands a click on its object on: sends functionName to target with the clicked object.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick() { target.SendMessage(functionName, gameObject); }
}
