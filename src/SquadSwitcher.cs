/*
 * A struct whose four toggle methods have empty bodies, so calling them does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public struct SquadSwitcher
{
	public void ToggleToSquadMember1()
	{
	}

	public void ToggleToSquadMember2()
	{

	}

	public void ToggleToSquadMember3()
	{

	}

	public void ToggleToSquadMember4()
	{

	}
}
