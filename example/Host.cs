// Plays the engine's part for the example and the tests: builds the scene in code (the engine's
// scene file is not written), starts its components and runs its frames at 60 a second.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    public GameObject manager;
    public GameObject eventsystem;

    static string[] se = { "Menu", "Cursor", "OK", "Gate", "Equip", "Attack1", "Attack2", "Broken", "Door", "Setup", "Pickup", "Vendor", "Error" };
    static string[] bgm = { "Mine1", "Mine2", "Mine3", "Forest1", "Forest2", "Forest3", "Tower1", "Tower2", "Tower3", "Alpine1", "Alpine2", "Alpine3",
        "TownDay", "TownEvening", "Smith", "Para", "Tavern", "King", "Minister", "General", "Merchant", "Academician", "Bishop" };
    static string[] configkeys = { "LEFT", "DOWN", "RIGHT", "UP", "OK", "CANCEL", "NOMOVE", "MISC", "OBLIQUE" };
    // the key bindings as the first boot found them
    static Dictionary<string, (KeyCode, EKeyInput_PadDir)> bindings = new Dictionary<string, (KeyCode, EKeyInput_PadDir)>();

    // each object's path and components; a parent comes before its children
    static List<string> scene()
    {
        List<string> s = new List<string> {
            "GameManager CIBBraveGameManager", "Main_Camera", "MiniMap SpriteRenderer CDrawTexture2D CMiniMap", "MapChips CMapchipManager",
            "AnimationManager CIBAnimationManager", "EventSystem", "Player SpriteRenderer CGameObjectMove CSpriteAnimation", "Character",
            "Sounds", "Sounds/SE", "Sounds/BGM", "Canvas",
            "Canvas/Title CIBUserInterface_Title", "Canvas/Title/Log Text", "Canvas/Title/PressKey Text CANFlashingText",
            "Canvas/Title/Resume CUIIBResumeDialog", "Canvas/Title/Resume/Title Text", "Canvas/Title/Resume/Outline Text", "Canvas/Title/Resume/Bonus Text",
            "Canvas/Title/Resume/Difficulty Text", "Canvas/Title/Resume/Pager", "Canvas/Title/Resume/Pager/Page Text", "Canvas/Title/Resume/OK",
            "Canvas/Title/Resume/SelectedFrame",
            "Canvas/Title/KeyConfig CUIIBKeyConfig", "Canvas/Title/KeyConfig/ExplainText Text", "Canvas/Title/KeyConfig/SelectedFrame",
            "Canvas/Title/KeyConfig/Return CUIButton",
            "Canvas/Title/Licensekey CUIIBLicensekey", "Canvas/Title/Licensekey/ExplainText Text", "Canvas/Title/Licensekey/Command",
            "Canvas/Title/Licensekey/CommandPaste", "Canvas/Title/Licensekey/CommandPaste/Text Text", "Canvas/Title/Licensekey/SelectedFrame",
            "Canvas/Town CIBUserInterface_Town", "Canvas/Town/InfoFrame CUIIBInfoFrame", "Canvas/Town/InfoFrame/Key1Image Image",
            "Canvas/Town/InfoFrame/Key2Image Image", "Canvas/Town/InfoFrame/DateText Text", "Canvas/Town/InfoFrame/CashText Text",
            "Canvas/Town/InfoFrame/KeyText Text", "Canvas/Town/InfoFrame/StatusText Text",
            "Canvas/Town/StakeholderInfo CUIIBStakeholderInfo", "Canvas/Town/StakeholderInfo/Portrait Image", "Canvas/Town/StakeholderInfo/Name Text",
            "Canvas/Town/ClientInfo CUIIBClientInfo", "Canvas/Town/ClientInfo/Portrait Image", "Canvas/Town/ClientInfo/Name Text",
            "Canvas/Town/OrderDialog CUIIBOrderDialog", "Canvas/Town/OrderDialog/Text Text", "Canvas/Town/OrderDialog/Item Text",
            "Canvas/Town/OrderDialog/Price Text", "Canvas/Town/OrderDialog/Days Text", "Canvas/Town/OrderDialog/Count Text", "Canvas/Town/OrderDialog/OK",
            "Canvas/Town/OrderDialog/Cancel", "Canvas/Town/OrderDialog/SelectedFrame", "Canvas/Town/OrderDialog/CrtUp", "Canvas/Town/OrderDialog/CrtDown",
            "Canvas/Town/CharacterInfoDialog CUIIBCharacterInfoDialog", "Canvas/Town/CharacterInfoDialog/Name Text",
            "Canvas/Town/CharacterInfoDialog/CharacterF Image", "Canvas/Town/CharacterInfoDialog/CharacterL Image",
            "Canvas/Town/CharacterInfoDialog/Outline Text", "Canvas/Town/CharacterInfoDialog/Label Text", "Canvas/Town/CharacterInfoDialog/Value Text",
            "Canvas/Town/CharacterInfoDialog/Button", "Canvas/Town/CharacterInfoDialog/SelectedFrame", "Canvas/Town/CharacterInfoDialog/Pager",
            "Canvas/Town/CharacterInfoDialog/Pager/Page Text", "Canvas/Town/Message Text",
            "Canvas/Dungeon", "Canvas/Dungeon/Location Text", "Canvas/Dungeon/Message Text", "Canvas/Dungeon/PageFrame CUIIBPageFrame",
            "Canvas/Dungeon/PageFrame/Text Text",
        };
        foreach (string n in se) s.Add("Sounds/SE/" + n + " AudioSource");
        foreach (string n in bgm) s.Add("Sounds/BGM/" + n + " AudioSource");
        for (int i = 0; i < configkeys.Length; i++)
        {
            s.Add("Canvas/Title/KeyConfig/" + configkeys[i] + " CUIButton");
            s.Add("Canvas/Title/KeyConfig/" + configkeys[i] + "/Name Text");
            s.Add("Canvas/Title/KeyConfig/" + configkeys[i] + "/Input Text");
        }
        for (int i = 1; i <= 5; i++) s.Add("Canvas/Title/Licensekey/key" + i + "text InputField CUIInputField");
        for (int i = 1; i <= 3; i++) s.Add("Canvas/Town/ClientInfo/ReliabilityLvImg" + i + " Image");
        for (int i = 1; i <= 6; i++) s.Add("Canvas/Town/ClientInfo/ReliabilityPtImg" + i + " Image");
        return s;
    }

    static Type type(string name)
    {
        return typeof(CIBBrave).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name)
            ?? typeof(GameObject).Assembly.GetType("UnityEngine.UI." + name);
    }

    public static GameObject find(string path)
    {
        string[] parts = path.Split('/', 2);
        GameObject root = GameObject.scene.Find(g => g.name == parts[0]);
        return (parts.Length == 1 || root == null) ? root : root.transform.Find(parts[1])?.gameObject;
    }

    static IEnumerable<GameObject> all(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            foreach (GameObject c in all(go.transform.GetChild(i).gameObject)) yield return c;
        }
    }

    /// <summary>
    /// A new process: the game's static tables as they start, the scene built and started, one
    /// frame run.
    /// </summary>
    public static Host boot()
    {
        Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
        // the tables the game keeps for the whole process, as a new process has them
        IBSPRITE.charimg.Clear();
        if (bindings.Count == 0)
        {
            foreach (string k in configkeys) bindings[k] = (KeyInput.get_config_keycode(k), KeyInput.get_config_paddir(k));
        }
        foreach (string k in configkeys) KeyInput.set_config(k, bindings[k].Item1, bindings[k].Item2);
        GameObject.scene.Clear();
        Time.timeSinceLevelLoad = 0;
        Input.held.Clear();
        Input.down.Clear();
        GUIUtility.systemCopyBuffer = string.Empty;

        foreach (string line in scene())
        {
            string[] words = line.Split(' ');
            string path = words[0].Replace('_', ' ');
            int cut = path.LastIndexOf('/');
            GameObject go = new GameObject(path.Substring(cut + 1));
            if (cut > 0) go.transform.SetParent(find(path.Substring(0, cut)).transform);
            for (int i = 1; i < words.Length; i++) go.AddComponent(type(words[i]));
        }
        Host host = new Host { manager = find("GameManager"), eventsystem = find("EventSystem") };
        CIBBraveGameManager gm = host.manager.GetComponent<CIBBraveGameManager>();
        gm.go_camera = find("Main Camera");
        gm.go_minimap = find("MiniMap");

        foreach (GameObject root in new List<GameObject>(GameObject.scene))
        {
            foreach (GameObject go in all(root))
            {
                if (go != host.manager) go.SendMessage("Start");
            }
        }
        host.manager.SendMessage("Start");
        host.frame();
        return host;
    }

    static void update(GameObject go)
    {
        if (!go.activeSelf) return;
        go.SendMessage("Update");
        for (int i = 0; i < go.transform.childCount; i++) update(go.transform.GetChild(i).gameObject);
    }

    public void frame()
    {
        Time.deltaTime = 1f / 60;
        Time.timeSinceLevelLoad += Time.deltaTime;
        foreach (GameObject root in new List<GameObject>(GameObject.scene)) update(root);
        Input.held.Clear();
        Input.down.Clear();
    }

    public void frames(int count)
    {
        for (int i = 0; i < count; i++) frame();
    }

    // the key held and pressed for one frame
    public void press(KeyCode key)
    {
        Input.held.Add(key);
        Input.down.Add(key);
        frame();
    }

    /// <summary>
    /// One token, then 20 frames: a config key name (UP, OK, ...) presses its bound key, key:Z
    /// that KeyCode, click:PATH clicks that CUIButton once the EventSystem is on, type:PATH=TEXT
    /// types into that input field, paste=TEXT sets the clipboard.
    /// </summary>
    public void play(string token)
    {
        if (token.StartsWith("key:"))
        {
            press(Enum.Parse<KeyCode>(token.Substring(4)));
        }
        else if (token.StartsWith("click:"))
        {
            GameObject go = find(token.Substring(6));
            if (eventsystem.activeSelf && go.activeInHierarchy) go.GetComponent<CUIButton>().OnClick();
        }
        else if (token.StartsWith("type:"))
        {
            string[] kv = token.Substring(5).Split('=', 2);
            find(kv[0]).GetComponent<InputField>().text = kv[1];
        }
        else if (token.StartsWith("paste="))
        {
            GUIUtility.systemCopyBuffer = token.Substring(6);
        }
        else
        {
            press(KeyInput.get_config_keycode(token));
        }
        frames(20);
    }

    // the active Texts (path: text) and Images (path: sprite name) under Canvas, then the Player while it is active
    public List<string> screen()
    {
        List<string> lines = new List<string>();
        foreach (GameObject go in all(find("Canvas")))
        {
            if (!go.activeInHierarchy) continue;
            string path = "Canvas";
            for (Transform t = go.transform; t.parent != null; t = t.parent) path = path.Insert(6, "/" + t.gameObject.name);
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            if (text != null) lines.Add(path + ": " + text.text);
            if (image != null) lines.Add(path + ": " + (image.sprite != null ? image.sprite.name : string.Empty));
        }
        GameObject player = find("Player");
        if (player.activeSelf)
        {
            Sprite sprite = player.GetComponent<SpriteRenderer>().sprite;
            lines.Add("Player: " + (sprite != null ? sprite.name : string.Empty) + " (" + player.transform.position.x + ", " + player.transform.position.y + ")");
        }
        return lines;
    }

    public void print()
    {
        foreach (string line in screen()) Console.WriteLine(line);
    }
}
