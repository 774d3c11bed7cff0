using UnityEngine;

/// <summary>
/// A text that shows for ttl seconds, then removes itself.
/// </summary>
public class FloatingText : MonoBehaviour
{
	public float ttl = 1.0f;
	public Rect textRect = new Rect(0.35f, 0.4f, 0.30f, 0.1f);
	protected string m_text;

	public void init(string str, Vector3 pos)
	{
		m_text = str;
		transform.position = pos;
		Destroy(gameObject, ttl);
	}

	void OnGUI()
	{
		GUI.Label(GUIHelper.screenRect(textRect), m_text);
	}
}
