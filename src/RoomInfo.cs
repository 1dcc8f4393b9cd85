/*
 * Shows the current room's name and join code, read from GameLobby when the UI starts.
 */
using TMPro;
using Unity.Services.Lobbies.Models;
using UnityEngine;
using UnityEngine.UI;

public class RoomInfo : MonoBehaviour
{
    [SerializeField] private TMP_Text T_RoomName;
    [SerializeField] private TMP_InputField T_RoomCode;
    private void Start() {
        Lobby lobby = GameLobby.Instance.GetRoom();
            T_RoomName.text = "Room: " + lobby.Name;
            T_RoomCode.text = "Code: " + lobby.LobbyCode;
    }
}
