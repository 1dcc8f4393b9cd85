using Unity.Services.Lobbies;
using Unity.Services.Lobbies.Models;
using UnityEngine;

/// <summary>
/// The room on the Lobby service; service errors are caught and logged.
/// </summary>
public class GameLobby : MonoBehaviour
{
    public static GameLobby Instance { get; private set; }

    private const int MaxPlayers = 4;
    private Lobby joinedLobby;

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public async void CreateRoom(string roomName)
    {
        try
        {
            joinedLobby = await LobbyService.Instance.CreateLobbyAsync(roomName, MaxPlayers);
        }
        catch (LobbyServiceException e)
        {
            Debug.Log(e.Message);
        }
    }

    public Lobby GetRoom()
    {
        return joinedLobby;
    }

    public async void DeleteRoom()
    {
        if (joinedLobby == null) return;
        try
        {
            await LobbyService.Instance.DeleteLobbyAsync(joinedLobby.Id);
            joinedLobby = null;
        }
        catch (LobbyServiceException e)
        {
            Debug.Log(e.Message);
        }
    }

    public async void KickPlayer(string playerId)
    {
        if (joinedLobby == null) return;
        try
        {
            await LobbyService.Instance.RemovePlayerAsync(joinedLobby.Id, playerId);
        }
        catch (LobbyServiceException e)
        {
            Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// The room is created by the host, whose player id is the room's host id.
    /// </summary>
    public async void LeaveLobby()
    {
        if (joinedLobby == null) return;
        try
        {
            await LobbyService.Instance.RemovePlayerAsync(joinedLobby.Id, joinedLobby.HostId);
            joinedLobby = null;
        }
        catch (LobbyServiceException e)
        {
            Debug.Log(e.Message);
        }
    }
}
