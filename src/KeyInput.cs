using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The key or pad direction bound to each config key (UP, DOWN, LEFT, RIGHT, OK, CANCEL, NOMOVE,
/// MISC, OBLIQUE).
/// </summary>
public static class KeyInput
{
	static Dictionary<string, SConfig> configs = new Dictionary<string, SConfig>() {
		{ "UP", new SConfig { keycode = KeyCode.UpArrow } },
		{ "DOWN", new SConfig { keycode = KeyCode.DownArrow } },
		{ "LEFT", new SConfig { keycode = KeyCode.LeftArrow } },
		{ "RIGHT", new SConfig { keycode = KeyCode.RightArrow } },
		{ "OK", new SConfig { keycode = KeyCode.Z } },
		{ "CANCEL", new SConfig { keycode = KeyCode.X } },
		{ "NOMOVE", new SConfig { keycode = KeyCode.A } },
		{ "MISC", new SConfig { keycode = KeyCode.C } },
		{ "OBLIQUE", new SConfig { keycode = KeyCode.LeftShift } },
	};

	/// <summary>
	/// Its key held, or its pad direction held.
	/// </summary>
	public static bool get_button(string name)
	{
		SConfig cfg = configs[name];
		if (cfg.paddir != EKeyInput_PadDir.None && cfg.paddir == get_paddir()) {
			return true;
		}
		return Input.GetKey(cfg.keycode);
	}

	public static KeyCode get_config_keycode(string name)
	{
		return configs[name].keycode;
	}

	public static EKeyInput_PadDir get_config_paddir(string name)
	{
		return configs[name].paddir;
	}

	public static void set_config(string name, KeyCode keycode, EKeyInput_PadDir paddir)
	{
		configs[name].keycode = keycode;
		configs[name].paddir = paddir;
	}

	/// <summary>
	/// The keys pressed this frame.
	/// </summary>
	public static List<KeyCode> get_keydown()
	{
		List<KeyCode> ret = new List<KeyCode>();
		foreach (KeyCode k in Enum.GetValues(typeof(KeyCode))) {
			if (k != KeyCode.None && Input.GetKeyDown(k)) {
				ret.Add(k);
			}
		}
		return ret;
	}

	/// <summary>
	/// The pad direction held now, from the axes "Horizontal" and "Vertical" (up is positive).
	/// </summary>
	public static EKeyInput_PadDir get_paddir()
	{
		float h = Input.GetAxisRaw("Horizontal");
		float v = Input.GetAxisRaw("Vertical");
		if (v > 0) {
			return (h < 0) ? EKeyInput_PadDir.JoystickUpLeft : (h > 0) ? EKeyInput_PadDir.JoystickUpRight : EKeyInput_PadDir.JoystickUp;
		}
		if (v < 0) {
			return (h < 0) ? EKeyInput_PadDir.JoystickDownLeft : (h > 0) ? EKeyInput_PadDir.JoystickDownRight : EKeyInput_PadDir.JoystickDown;
		}
		return (h < 0) ? EKeyInput_PadDir.JoystickLeft : (h > 0) ? EKeyInput_PadDir.JoystickRight : EKeyInput_PadDir.None;
	}
}
