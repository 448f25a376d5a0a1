/*
 * Inspector settings for one hazard prefab; its field groups match the settings of spike_tiles,
 * pendulum_oscilation, dragon_head, TileMovement and drop_tiles, in that order.
 */
using UnityEngine;

public class hurdlesData : MonoBehaviour
{
    public int prefabID;
    public float Damage_cost;
    /// <summary>
    /// The only field with a default; every other field starts at zero or false.
    /// </summary>
    public float fire_emmission_rate = 2.0f;

    public float Twean_value_up;
    public float Twean_value_down;
    public float spike_up_time;
    public float spike_down_time;

    public float spikes_ball_angle;
    public float spikes_ball_speed;
    public bool is_around_x_axis;

    public float flame_in_time;
    public float flame_out_time;
    public float flame_range;

    public float Tile_movement;
    public bool is_floating_tile;
    public bool is_misc;
    public float floating_speed;

    public float tile_drop_time;
    public float tile_destroy_time;
}
