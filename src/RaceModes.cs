/// <summary>
/// Five race modes; an unset RaceModes field defaults to Race, value 0.
/// </summary>
public enum RaceModes {
	Race,
	Obstacles,
	Coins,
	OneVsOne,
	Tutorial
}
