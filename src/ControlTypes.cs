/// <summary>
/// Two input schemes; an unset field defaults to Buttons, value 0.
/// </summary>
public enum ControlTypes {
	Buttons,
	Accelerometer
}
