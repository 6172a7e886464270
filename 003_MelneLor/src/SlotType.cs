/// <summary>
/// Slot kinds 0 to 7; slot_enemy is 0, so it is the default value.
/// </summary>
public enum SlotType : int
{
	slot_enemy = 0,
	slot_player = 1,
	slot_reward = 2,
	slot_event = 3,
	slot_build = 4,
	slot_random = 5,
	slot_guildBox = 6,
	slot_other = 7,
}
