/*
 * Start screen that checks a nickname, then starts a network session as host or client. Both
 * buttons reject an empty name or one over 30 characters with a temporary warning. Hosting also
 * creates a lobby room and loads the room scene over the network; joining only starts the client.
 * On success this screen deactivates itself.
 */
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

public class StartUI : NetworkBehaviour
{

    [Header("Button")]
    [SerializeField] private Button B_Host;
    [SerializeField] private Button B_Client;
    [Header("Panle")]
    public GameObject P_Warring;
    [Header("InputField")]
    [SerializeField] private TMP_InputField input_PlayerName;



    private void Awake()
    {
        // The field accepts 31 characters, so the over-30 check below can be reached.
        input_PlayerName.characterLimit = 31;
        B_Host.onClick.AddListener(() =>
        {
            if (input_PlayerName.text == "")
            {
                ShowUI(P_Warring, "Please enter anick name");
                return;
            }
            if (input_PlayerName.text.Length > 30)
            {
                ShowUI(P_Warring, "Please shorten your name");
                return;
            }

            SetNickName(input_PlayerName.text);
            Debug.Log("Start Host");
            NetworkManager.Singleton.StartHost();
            GameLobby.Instance.CreateRoom(input_PlayerName.text);
            Loader.LoadNetwork(Loader.Scene.Room);
            Hide(gameObject);
        });

        B_Client.onClick.AddListener(() =>
        {
            if (input_PlayerName.text == "")
            {
                ShowUI(P_Warring, "Please enter nick name");
                return;
            }
            if (input_PlayerName.text.Length > 30)
            {
                ShowUI(P_Warring, "Please shorten your name");
                return;
            }
            SetNickName(input_PlayerName.text);
            Debug.Log("Start Client");
            NetworkManager.Singleton.StartClient();
            Hide(gameObject);
        });
    }

    /// <summary>
    /// The parameter hides the component's gameObject property; callers pass that same object.
    /// </summary>
    private void Hide(GameObject gameObject) // Hide Root
    {
        gameObject.SetActive(false);
    }
    private void ShowUI(GameObject ui, string message)
    {
        // Spawns a new warning copy under this object and destroys it after 3 seconds, so repeated
        // clicks stack copies.
        GameObject go = Instantiate(ui, transform);
        go.GetComponentInChildren<TextMeshProUGUI>().text = message;
        Destroy(go, 3);
    }

    private void SetNickName(string inputNickName)
    {
        GameMultyPlayer.Instance.SetPlayerName(inputNickName);
    }
}
