/*
 * Panel that stays hidden until the host's client id disconnects, then appears with a button that
 * loads the lobby scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class HostDisconnectUI : MonoBehaviour
{
    [SerializeField] private Button B_BackToLobby;

    private void Awake(){
        B_BackToLobby.onClick.AddListener(() =>
        {
            Loader.Load(Loader.Scene.Lobby);
        });
    }

    private void Start()
    {
        Unity.Netcode.NetworkManager.Singleton.OnClientDisconnectCallback += NetworkManager_OnClientDisconnectCallback;
        Hide();
    }

    private void NetworkManager_OnClientDisconnectCallback(ulong clientId)
    {
        // Only the server's own disconnect shows the panel; other clients leaving keep it hidden.
        if (clientId == Unity.Netcode.NetworkManager.ServerClientId)
        {
            Show();
        }
    }

    private void Show()
    {
        gameObject.SetActive(true);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        // Unsubscribes so the singleton does not call back into a destroyed object.
        Unity.Netcode.NetworkManager.Singleton.OnClientDisconnectCallback -= NetworkManager_OnClientDisconnectCallback;
    }
}
