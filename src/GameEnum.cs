using UnityEngine;

/// <summary>
/// The pips on each half of a tile, read as (int) pip counts (0 to 6, to 9 in the double-nine
/// sets), and the owner of a drawn tile.
/// </summary>
public class GameEnum {

	public enum UP_RANK { ZERO, ONE, TWO, THREE, FOUR, FIVE, SIX, SEVEN, EIGHT, NINE }

	public enum DOWN_RANK { ZERO, ONE, TWO, THREE, FOUR, FIVE, SIX, SEVEN, EIGHT, NINE }

	public enum PLAYER_TYPE { MyPlayer }
}
