/*
 * Groups weapons under string keys in weaponList. The dictionary is created empty, so adds and
 * lookups work at once.
 */
using System.Collections.Generic;

/// <summary>
/// This class holds the response data for weapon category list
/// </summary>
public class WeaponCategory
{
	public Dictionary<string,List<WeaponInfo>> weaponList;
	public WeaponCategory(){
		weaponList = new Dictionary<string, List<WeaponInfo>>();
	}
}
