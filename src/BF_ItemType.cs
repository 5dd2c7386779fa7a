/// <summary>
/// Kinds of collectible. Each name matches an "AnimItem" prefab loaded by BF_ItemController.
/// </summary>
public enum BF_ItemType
{
	Bat,
	BonusTime,
	Bubz,
	BATS
}
