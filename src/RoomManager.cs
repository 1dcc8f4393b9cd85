/*
 * Holds the room scene's singleton and returns to the Lobby scene when no NetworkManager exists.
 */
using System;
using Unity.Netcode;
using UnityEngine;

public class RoomManager : NetworkBehaviour
{
    public static RoomManager instance { get; private set; }
    public ulong localClientId;
    private void Awake() {
        instance = this;
        if (NetworkManager.Singleton == null)
        {
            Loader.Load(Loader.Scene.Lobby);
        }
    }
    /// <summary>
    /// Logs the local player's name and team from GameMultyPlayer's stored player data.
    /// </summary>
    private void RoomManager_OnLocalClientJoin(object sender,EventArgs e)
    {
        PlayerData playerdata = GameMultyPlayer.Instance.localPlayerdata;
        Debug.Log($"{playerdata.playerName} {playerdata.playerTeam}");
    }
}
