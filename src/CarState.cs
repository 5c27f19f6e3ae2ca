/// <summary>
/// Three car states; as in any C# enum, an unset field defaults to Locked, value 0.
/// </summary>
public enum CarState {
	Locked,
	Unlocked,
	Purchased
}
