/*
 * A marker inside a level's prefab (see StickManSpawnDef) where StickManSpawnManager places an
 * enemy, a hurdle or a kid: prefabID picks the prefab from the manager's list, and the other fields
 * set up what is spawned there. A PetrolPositions beside it gives an enemy its patrol points.
 */
using UnityEngine;

public class LevelPositionData : MonoBehaviour
{
    public enum PositionType
    {
        STANDING,
        STANDINGANGRY
    }

    public int prefabID;
    public PositionType type = PositionType.STANDING;

    // Enemy
    public float health = 100;
    public float damage = 10;
    public float runThreshold = 4.0f;
    public float ActivateAfter;
    public bool is_need_to_chase;
    public bool is_firing_enemy;
    public bool is_superMove_enemy;
    public Bonus.BonusType dropType = Bonus.BonusType.NONE;
    public int dropValue;
    public bool have_key, have_gift, have_card, have_gun, dropUniform;
    public bool hasAlertAI;
    public int aiID;
    public int[] guardsIDs = new int[0];
    public bool canReportToGuards;
    public Transform targetCellposition;

    // Hurdle
    public float Damage_cost = 10;
    public float fire_emmission_rate = 2;
    public float Twean_value_up, Twean_value_down;
    public float spike_up_time = 1, spike_down_time = 1;
    public float spikes_ball_angle = 45, spikes_ball_speed = 1;
    public bool is_around_x_axis;
    public float flame_in_time = 2, flame_out_time = 2, flame_range = 5;
    public float Tile_movement;
    public bool is_floating_tile, is_misc;
    public float floating_speed = 1;
    public float tile_drop_time = 1, tile_destroy_time = 2;

    // Kid
    public bool is_follow_player;
    public bool CollideAndFollow;
}
