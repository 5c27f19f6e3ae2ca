/// <summary>
/// Five car classes; an unset CarType field defaults to Sport, value 0.
/// </summary>
public enum CarType {
	Sport,
	SS,
	GT,
	Formula,
	Classic
}
