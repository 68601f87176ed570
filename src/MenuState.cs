/*
 * Base class for menu states: an ID plus enter, exit and back hooks.
 */
using UnityEngine;

public class MenuState : MonoBehaviour
{
	protected StateID stateID;
	[HideInInspector]
	public StateID backID;

	public StateID ID
	{
		get { return stateID; }
	}

	public virtual void OnEnter()
	{ }

	public virtual void OnExit()
	{ }

	public virtual void OnBack()
	{ }
}
