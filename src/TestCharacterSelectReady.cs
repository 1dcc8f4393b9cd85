/*
 * Counts ready players on the server with two network variables and loads the game when the ready
 * count reaches the player count. Clients mark themselves ready or not ready through server RPCs.
 */
using System;
using Unity.Collections;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

public class TestCharacterSelectReady : NetworkBehaviour
{
   public static TestCharacterSelectReady Instans { get; private set; }
    private void Awake()
    {
        Instans = this;
    }
    private void Start()
    {
        // The player count is sampled once at start; UpdatePlayerNum must be called when clients
        // join or leave. Only the server counts and spawns.
        if (!NetworkManager.Singleton.IsServer) return;
        playerNum.Value = NetworkManager.Singleton.ConnectedClientsIds.Count;
        GetComponent<NetworkObject>().Spawn();
    }
    private void Update()
    {
        Debug.Log(readyPlayer.Value);
    }
    [ServerRpc(RequireOwnership = false)]
    public void SetPlayerReadyServerRpc()
    {
        // Each call adds one, and nothing checks whether the same client has already counted
        // itself.
        readyPlayer.Value++;
        CheckPlayerReady();
    }
    [Rpc(SendTo.Server)]
    public void SetPlayerNotReadyRpc()
    {
        // The count is lowered without a lower bound, and no scene check follows.
        readyPlayer.Value--;
    }
    public void UpdatePlayerNum()
    {
        playerNum.Value = NetworkManager.Singleton.ConnectedClientsIds.Count;
    }
    public NetworkVariable<int> playerNum = new NetworkVariable<int>();
    public NetworkVariable<int> readyPlayer = new NetworkVariable<int>();
    private void CheckPlayerReady()
    {
        // The check uses greater-than-or-equal: with playerNum 2, the second ready call makes
        // readyPlayer 2 and loads the game. If playerNum is still 0, the first call already
        // triggers the load.
        if(readyPlayer.Value >= playerNum.Value)
        {
            GameLobby.Instance.DeleteRoom();
            Loader.LoadNetwork(Loader.Scene.Game);
        }
    }
    public event EventHandler OnReadyChange;
}
