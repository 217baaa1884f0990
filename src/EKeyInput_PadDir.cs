/// <summary>
/// Pad directions, None when centred, with the four diagonals kept separate.
/// </summary>
public enum EKeyInput_PadDir
{
	None,
	JoystickUp,
	JoystickDown,
	JoystickLeft,
	JoystickRight,
	JoystickUpLeft,
	JoystickUpRight,
	JoystickDownLeft,
	JoystickDownRight,
}
