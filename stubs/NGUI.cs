// Stand-in for the NGUI widget library (not rebuilt): the widgets only hold what the scripts
// set; the host prints them. A click reaches a script as the message OnClick, sent by the host.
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
