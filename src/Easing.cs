/*
 * Easing curves for tweens, plus enums naming the curve shape and how a tween repeats. Each curve
 * takes elapsed time t, start b, total change c and duration d. changeValue, changeVector2 and
 * changeVector3 compute c as to minus from and apply the chosen curve to each component. t is not
 * clamped, so t outside 0..d extrapolates past the endpoints; d must be non-zero.
 */
using UnityEngine;

public enum EaseType
{
	Linear,
	EaseInQuad,
	EaseOutQuad
}

public enum TweenType
{
	Once,
	Loop,
	PingPong
}

public static class Easing
{
	public static float changeValue( float from, float to, float t, float d, EaseType type )
	{
		float c = to - from;

		switch( type )
		{
			case EaseType.Linear:
				return Easing.Linear( t, from, c, d );
			case EaseType.EaseInQuad:
				return Easing.EaseInQuad( t, from, c, d );
			case EaseType.EaseOutQuad:
				return Easing.EaseOutQuad( t, from, c, d );
		}

		// An EaseType not listed above yields 0 here, and a zero vector in the vector versions,
		// rather than from.
		return 0;
	}

	public static Vector2 changeVector2( Vector2 from, Vector2 to, float t, float d, EaseType type )
	{
		float cx = to.x - from.x;
		float cy = to.y - from.y;
		float x, y;

		switch( type )
		{
			case EaseType.Linear:
				x = Easing.Linear( t, from.x, cx, d );
				y = Easing.Linear( t, from.y, cy, d );
				break;
			case EaseType.EaseInQuad:
				x = Easing.EaseInQuad( t, from.x, cx, d );
				y = Easing.EaseInQuad( t, from.y, cy, d );
				break;
			case EaseType.EaseOutQuad:
				x = Easing.EaseOutQuad( t, from.x, cx, d );
				y = Easing.EaseOutQuad( t, from.y, cy, d );
				break;
			default:
				x = 0;
				y = 0;
				break;
		}

		return new Vector2( x, y );
	}

	public static Vector3 changeVector3( Vector3 from, Vector3 to, float t, float d, EaseType type )
	{
		float cx = to.x - from.x;
		float cy = to.y - from.y;
		float cz = to.z - from.z;
		float x, y, z;

		switch( type )
		{
			case EaseType.Linear:
				x = Easing.Linear( t, from.x, cx, d );
				y = Easing.Linear( t, from.y, cy, d );
				z = Easing.Linear( t, from.z, cz, d );
				break;
			case EaseType.EaseInQuad:
				x = Easing.EaseInQuad( t, from.x, cx, d );
				y = Easing.EaseInQuad( t, from.y, cy, d );
				z = Easing.EaseInQuad( t, from.z, cz, d );
				break;
			case EaseType.EaseOutQuad:
				x = Easing.EaseOutQuad( t, from.x, cx, d );
				y = Easing.EaseOutQuad( t, from.y, cy, d );
				z = Easing.EaseOutQuad( t, from.z, cz, d );
				break;
			default:
				x = 0;
				y = 0;
				z = 0;
				break;
		}

		return new Vector3( x, y, z );
	}

	#region Easing Equations

	// Linear
	// Expressed as y = ax + b (where a is c/d and b = b)
	public static float Linear( float t, float b, float c, float d )
	{
		// Worked example: t = d/2 gives b + c/2.
		return c * t / d + b;
	}


	// EaseIn Quad
	public static float EaseInQuad( float t, float b, float c, float d )
	{
		// Quadratic start, slow at first: t/d = 0.5 gives b + 0.25c.
		float a = c;
		t = t / d;

		return a * t * t + b;
	}


	// EaseOut Quad
	public static float EaseOutQuad( float t, float b, float c, float d )
	{
		float a = -c;
		t = t / d;

		// Mirror of EaseInQuad: t/d = 0.5 gives -c·0.5·(-1.5) = 0.75c above b, and t = d lands
		// exactly on b + c with zero slope.
		return a * t * ( t - 2 ) + b;
	}

	#endregion
}
