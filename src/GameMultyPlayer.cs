using System;
using System.Collections.Generic;
using Unity.Netcode;
using UnityEngine;

/// <summary>
/// The session's player list. The server keeps one entry per connected client and changes only the
/// sender's entry in its ServerRpcs; every client reads the synced list.
/// </summary>
public class GameMultyPlayer : NetworkBehaviour
{
    public static GameMultyPlayer Instance { get; private set; }

    public event EventHandler OnPlayerDataNetworkListChanged;
    public NetworkList<PlayerData> playerDataNetworkList;
    public Team winTeam;

    [SerializeField] private List<GameObject> playerOutLooks;
    [SerializeField] private List<Avatar> playerAvatars;

    private string playerName;

    public PlayerData localPlayerdata => GetPlayerData();

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        playerDataNetworkList = new NetworkList<PlayerData>();
        playerDataNetworkList.OnListChanged += PlayerDataNetworkList_OnListChanged;
    }

    private void PlayerDataNetworkList_OnListChanged(NetworkListEvent<PlayerData> changeEvent)
    {
        OnPlayerDataNetworkListChanged?.Invoke(this, EventArgs.Empty);
    }

    public override void OnNetworkSpawn()
    {
        if (IsServer)
        {
            NetworkManager.Singleton.OnClientConnectedCallback += NetworkManager_OnClientConnectedCallback;
            NetworkManager.Singleton.OnClientDisconnectCallback += NetworkManager_OnClientDisconnectCallback;
        }
        else
        {
            SetPlayerNameServerRpc(playerName);
        }
    }

    private void NetworkManager_OnClientConnectedCallback(ulong clientId)
    {
        int playerNum = playerDataNetworkList.Count;
        playerDataNetworkList.Add(new PlayerData
        {
            clientId = clientId,
            playerNum = playerNum,
            playerTeam = playerNum % 2 == 0 ? Team.TeamA : Team.TeamB,
            playerName = clientId == NetworkManager.Singleton.LocalClientId ? playerName : "",
        });
    }

    private void NetworkManager_OnClientDisconnectCallback(ulong clientId)
    {
        int index = GetPlayerDataIndexFromClientId(clientId);
        if (index >= 0)
        {
            playerDataNetworkList.RemoveAt(index);
        }
    }

    /// <summary>
    /// The local nickname: the host's own entry carries it, a client sends it when it spawns.
    /// </summary>
    public void SetPlayerName(string playerName)
    {
        this.playerName = playerName;
    }

    [ServerRpc(RequireOwnership = false)]
    public void SetPlayerNameServerRpc(string playerName, ServerRpcParams serverRpcParams = default)
    {
        ChangeSenderData(serverRpcParams, data => { data.playerName = playerName; return data; });
    }

    public void ChangePlayerBodyId(int bodyId)
    {
        ChangePlayerBodyIdServerRpc(bodyId);
    }

    [ServerRpc(RequireOwnership = false)]
    public void ChangePlayerBodyIdServerRpc(int bodyId, ServerRpcParams serverRpcParams = default)
    {
        ChangeSenderData(serverRpcParams, data => { data.bodyId = bodyId; return data; });
    }

    public void SetPlayerReady(bool isReady)
    {
        SetPlayerReadyServerRpc(isReady);
    }

    [ServerRpc(RequireOwnership = false)]
    public void SetPlayerReadyServerRpc(bool isReady, ServerRpcParams serverRpcParams = default)
    {
        ChangeSenderData(serverRpcParams, data => { data.isReady = isReady; return data; });
        if (isReady)
        {
            CharacterSelectReady.instance.CheckPlayerReady();
        }
    }

    private void ChangeSenderData(ServerRpcParams serverRpcParams, Func<PlayerData, PlayerData> change)
    {
        int index = GetPlayerDataIndexFromClientId(serverRpcParams.Receive.SenderClientId);
        if (index < 0) return;
        playerDataNetworkList[index] = change(playerDataNetworkList[index]);
    }

    public void KickPlayer(ulong clientId)
    {
        NetworkManager.Singleton.DisconnectClient(clientId);
    }

    public PlayerData GetPlayerData()
    {
        return GetPlayerDataFromClientId(NetworkManager.Singleton.LocalClientId);
    }

    public PlayerData GetPlayerDataFromClientId(ulong clientId)
    {
        int index = GetPlayerDataIndexFromClientId(clientId);
        return index < 0 ? default : playerDataNetworkList[index];
    }

    private int GetPlayerDataIndexFromClientId(ulong clientId)
    {
        for (int i = 0; i < playerDataNetworkList.Count; i++)
        {
            if (playerDataNetworkList[i].clientId == clientId)
            {
                return i;
            }
        }
        return -1;
    }

    public PlayerData GetPlayerDataFromPlayerIndex(int playerIndex)
    {
        return playerDataNetworkList[playerIndex];
    }

    public bool IsPlayerIndexConnected(int playerIndex)
    {
        return playerIndex < playerDataNetworkList.Count;
    }

    public int GetEnemyNum()
    {
        int enemyNum = 0;
        foreach (PlayerData playerData in playerDataNetworkList)
        {
            if (playerData.playerTeam != localPlayerdata.playerTeam)
            {
                enemyNum++;
            }
        }
        return enemyNum;
    }

    public GameObject GetPlayerOutLook(int bodyId)
    {
        return playerOutLooks[bodyId];
    }

    public Avatar GetPlayerAvatar(int bodyId)
    {
        return playerAvatars[bodyId];
    }
}
