/*
 * A struct whose methods have empty bodies, so calls through Instance do nothing. OnDummyHit is a
 * static delegate, null until something subscribes to it.
 */
using UnityEngine;
using UnityEngine.UI;

public struct PlayerController
{
	public static PlayerController Instance;

	public static System.Action OnDummyHit;

	public void StartSloMo (Image _breatherBar)
	{

	}

	public void OnZoomValueChanged (float _zoomValue)
	{
		
	}

	public void OnZoomIn (float _zoomValue)	{ 

	}

	public void OnZoomOut (float _zoomValue) { 

	}
}
