/*
 * Holds inspector settings: a prefab index limited to 0–2, and follow flags.
 */
using UnityEngine;

public class kids_data : MonoBehaviour
{
	[Range(0, 2)]
	public int prefabID;
	public bool is_follow_player;
	public bool CollideAndFollow;
}
