/*
 * Tracks which players are ready on the character-select screen and starts the game scene once
 * everyone is. The local toggle stores the flag, passes it to GameMultyPlayer.SetPlayerReady and
 * raises OnReadyChanged so UI can refresh. A separate server RPC path records readiness per sender
 * client id, mirrors it to every client through a client RPC, and loads the game when every
 * connected id is marked ready. CheckPlayerReady makes the same decision from GameMultyPlayer's
 * player data list instead of the dictionary.
 */
using System;
using System.Collections.Generic;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectReady : NetworkBehaviour
{
   public static CharacterSelectReady instance { get; private set; }
    private void Awake()
    {
        // The last instance to wake becomes the static instance used by RoomUI and others.
        instance = this;
        if (!TryGetComponent(out NetworkObject networkObject))
        {
            Debug.LogError("NetworkObject component is missing!");
        }
        // The dictionary is created here so that IsPlayerReady and the RPCs, which only run after
        // Awake, always find it.
        playerReadyDictionary = new Dictionary<ulong, bool>();
    }
    private Dictionary<ulong, bool> playerReadyDictionary;
    [SerializeField] private List<Button> characterSelectButtons;
    public bool isReady;
    private void Start()
    {
        Debug.Log(gameObject.name);
        CharacterSelectButton[] characters = FindObjectsOfType<CharacterSelectButton>();
        foreach (CharacterSelectButton character in characters)
        {
            // Buttons found in the scene are appended to any already assigned in the Inspector, so
            // a button set in both places appears twice.
            characterSelectButtons.Add(character.GetComponent<Button>());
        }
    }
    public void SetPlayerNotReady()
    {
        // Returns early when already not ready, so no update is sent and no event is raised for a
        // repeated call.
        if (!isReady)
            return;
        isReady = false;
        GameMultyPlayer.Instance.SetPlayerReady(isReady);
        OnReadyChanged?.Invoke(this,EventArgs.Empty);
    }
    public void SetPlayerReady()
    {
        // Flips the flag rather than setting it, so each button press alternates between ready and
        // not ready.
        isReady = !isReady;
        GameMultyPlayer.Instance.SetPlayerReady(isReady);
        OnReadyChanged?.Invoke(this,EventArgs.Empty);
    }
    [ServerRpc(RequireOwnership = false)]
    private void SetPlayerReadyServerRpc(ServerRpcParams serverRpcParams = default)
    {
        Debug.Log("Server");
        ulong clientId = serverRpcParams.Receive.SenderClientId;
        SetPlayerReadyClientRpc(clientId);
        Debug.Log($"{clientId} SetPlayerReadyServerRpc");
        if (!playerReadyDictionary.ContainsKey(clientId))
        {
            Debug.LogError("No Client");
        }
        // The sender is marked ready whether or not it was already in the dictionary; the
        // missing-entry case is only logged.
        playerReadyDictionary[serverRpcParams.Receive.SenderClientId] = true;
        bool allClientsReady = true;
        foreach (ulong _clientId in NetworkManager.Singleton.ConnectedClientsIds)
        {
            // An id with no entry counts as not ready, so a client that never sent this RPC blocks
            // the scene load.
            if (!playerReadyDictionary.ContainsKey(_clientId) || !playerReadyDictionary[_clientId])
            {
                allClientsReady = false;
                Debug.Log($"No {_clientId} connected clients");
                break;
            }
        }
        if (allClientsReady)
        {
            Debug.Log("allClientsReady");
            GameLobby.Instance.DeleteRoom();
            Loader.LoadNetwork(Loader.Scene.Game);
        }
        else
        {
            Debug.Log("ClientsNotReady");
        }
    }
    [ClientRpc]
    private void SetPlayerReadyClientRpc(ulong clientId)
    {
        Debug.Log("SetPlayerReadyClientRpc");
        // Runs on every client, so each local dictionary records the same ready ids as the
        // server's.
        playerReadyDictionary[clientId] = true;

        OnReadyChanged?.Invoke(this, EventArgs.Empty);
    }
    public bool IsPlayerReady(ulong clientId)
    {
        return playerReadyDictionary.ContainsKey(clientId) && playerReadyDictionary[clientId];
    }
    public void CheckPlayerReady()
    {
        bool allClientsReady = true;
        foreach (PlayerData playerData in GameMultyPlayer.Instance.playerDataNetworkList)
        {
            if (!playerData.isReady)
            {
                allClientsReady = false;
                break;
            }
        }
        // An empty player data list leaves allClientsReady true, so the room is deleted and the
        // game loads straight away.
        if (allClientsReady)
        {
            GameLobby.Instance.DeleteRoom();
            Loader.LoadNetwork(Loader.Scene.Game);
        }
    }
    public event EventHandler OnReadyChanged;
}
