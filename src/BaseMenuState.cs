using UnityEngine;

/// <summary>
/// A menu screen. Its state id is its GameObject's name. While enabled it listens to
/// MenuStateManager: entering a state turns on the state whose id matches and turns the others
/// off, and OnGUI draws the screen only while it is on.
/// </summary>
public class BaseMenuState : MonoBehaviour
{
	public GUISkin guiSkin0;
	public bool m_on;
	protected string m_stateID;

	public virtual void OnEnable()
	{
		m_stateID = gameObject.name;
		MenuStateManager.onEnterState += onEnterState;
	}

	public virtual void OnDisable()
	{
		MenuStateManager.onEnterState -= onEnterState;
	}

	public virtual void onEnterState(string stateID)
	{
		m_on = stateID.Equals(m_stateID);
	}

	void OnGUI()
	{
		if(m_on)
		{
			onGUI();
		}
	}

	public virtual void onGUI()
	{
	}

	/// <summary>
	/// Enters the state on the given GameObject, which turns this one off.
	/// </summary>
	public void swapObjects(GameObject go)
	{
		MenuStateManager.enterStateUsingGameObject(go);
	}
}
