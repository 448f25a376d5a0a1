/*
 * Holds one weapon entry: its id, name, count and type, its price and discount, and whether it is
 * unlocked.
 */
using System;

/// <summary>
/// This class holds the response data for weapon info 
/// </summary>
public class WeaponInfo : ICloneable
{
	public long id=0;
	public string name;
	public double count=0;
	public int type=0;
	public int cash_god=0;
	public double buyingAmount=0;
	public int discount=0;
	public double discountedbuyingAmount=0;
	public bool isUnlocked=false;

	/// <summary>
	/// Clone and ShallowCopy both copy every field through MemberwiseClone. The copy shares the
	/// name string.
	/// </summary>
	public object Clone ()
	{
		return this.MemberwiseClone ();
	}

	public WeaponInfo ShallowCopy ()
	{
		return (WeaponInfo)this.MemberwiseClone ();
	}
}
