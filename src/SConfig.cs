using UnityEngine;

/// <summary>
/// config data for unity editor
/// </summary>
internal class SConfig
{
    // config -------------

    // key
    public UnityEngine.KeyCode keycode = KeyCode.Escape;
    // padinput
    public EKeyInput_PadDir paddir;
}
