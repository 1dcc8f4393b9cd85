using System;
using System.Globalization;
using System.Linq;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: registers the scenes, loads "Start", then turns each typed command into
/// clicks, keys and network events and runs a frame (0.02 s) after it.
/// </summary>
public static class Program
{
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null && Run(line)) { }
    }

    /// <summary>Registers the scenes once, then opens the Start scene.</summary>
    public static void Start()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (!Engine.Scenes.ContainsKey("Start")) Scenes.Register();
        SceneManager.LoadScene("Start");
        Engine.Frame(FrameTime);
    }

    /// <summary>Runs one command and the frame after it; false on quit.</summary>
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "click":
                    var button = Find(words[1]).GetComponent<Button>();
                    if (button.interactable) button.onClick.Invoke();
                    break;
                case "type":
                    var input = Find(words[1]).GetComponent<TMP_InputField>();
                    input.text = string.Join(" ", words.Skip(2));
                    input.onEndEdit.Invoke(input.text);
                    break;
                case "slide":
                    Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2]);
                    break;
                case "hover":
                    foreach (var handler in Find(words[1]).GetComponents<IPointerEnterHandler>()) handler.OnPointerEnter(new PointerEventData());
                    break;
                case "unhover":
                    foreach (var handler in Find(words[1]).GetComponents<IPointerExitHandler>()) handler.OnPointerExit(new PointerEventData());
                    break;
                case "key":
                    Key(words[1], Enum.Parse<InputActionPhase>(words[2], true),
                        words.Length > 4 ? new Vector2(float.Parse(words[3]), float.Parse(words[4])) : Vector2.zero);
                    break;
                case "mouse":
                    Engine.Axes["Mouse X"] = float.Parse(words[1]);
                    Engine.Axes["Mouse Y"] = float.Parse(words[2]);
                    break;
                case "wait":
                    frames = Math.Max(1, (int)Math.Round(float.Parse(words[1]) / FrameTime));
                    break;
                case "show":
                    Show();
                    break;
                case "join":
                    ulong id = NetworkManager.Singleton.ConnectRemoteClient();
                    GameMultyPlayer.Instance.SetPlayerNameServerRpc(string.Join(" ", words.Skip(1)), Sender(id));
                    Debug.Log($"client {id} joined");
                    break;
                case "remote":
                    Remote(ulong.Parse(words[1]), words.Skip(2).ToArray());
                    break;
                case "load":
                    SceneManager.LoadScene(words[1]);
                    break;
                default:
                    Debug.Log("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        for (int i = 0; i < frames; i++) Engine.Frame(FrameTime);
        Engine.Axes.Clear();
        return true;
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static ServerRpcParams Sender(ulong clientId) => new ServerRpcParams { Receive = new ServerRpcReceiveParams { SenderClientId = clientId } };

    /// <summary>The local player's input actions, while its action map is PlayerNomal.</summary>
    static void Key(string action, InputActionPhase phase, Vector2 value)
    {
        var input = Object.FindObjectsOfType<Player_Input>().FirstOrDefault(p => p.IsOwner);
        if (!input || input.GetComponent<PlayerInput>().currentActionMap?.name != "PlayerNomal")
        {
            Debug.Log("no player takes input now");
            return;
        }
        var context = new InputAction.CallbackContext(phase, value);
        switch (action)
        {
            case "Move": input.Move(context); break;
            case "Jump": input.Jump(context); break;
            case "Run": input.Run(context); break;
            case "Skill": input.Skill(context); break;
            case "Esc": input.Esc(context); break;
            default: Debug.Log("unknown action: " + action); break;
        }
    }

    /// <summary>A remote client's messages, and its player's synced state.</summary>
    static void Remote(ulong id, string[] words)
    {
        var multiplayer = GameMultyPlayer.Instance;
        switch (words[0])
        {
            case "ready": multiplayer.SetPlayerReadyServerRpc(true, Sender(id)); break;
            case "body": multiplayer.ChangePlayerBodyIdServerRpc(int.Parse(words[1]), Sender(id)); break;
            case "leave": NetworkManager.Singleton.DisconnectClient(id); break;
            case "at":
                PlayerOf(id).transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
                break;
            case "power": PlayerOf(id).power.Value = float.Parse(words[1]); break;
            default: Debug.Log("unknown remote message: " + words[0]); break;
        }
    }

    static PlayerValue PlayerOf(ulong id) =>
        Object.FindObjectsOfType<NetworkObject>().First(o => o.IsPlayerObject && o.OwnerClientId == id).GetComponent<PlayerValue>();

    /// <summary>The active scene, each active object with its text, then each player.</summary>
    public static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (var root in Object.FindObjectsOfType<Transform>().Where(t => !t.parent)) Show(root, 1);
        foreach (var player in Object.FindObjectsOfType<PlayerValue>().Where(p => p.GetComponent<NetworkObject>()))
            Console.WriteLine($"player {player.name}: client {player.OwnerClientId}, at {player.transform.position}, power {player.power.Value}, {player.playerTeam.Value}");
    }

    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        string text = t.GetComponent<TMP_Text>()?.text ?? t.GetComponent<TMP_InputField>()?.text;
        Console.WriteLine(new string(' ', depth * 2) + t.name + (string.IsNullOrEmpty(text) ? "" : ": " + text.Replace("\n", " | ")));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
