/*
 * Drives one character-select slot, where characterIndex picks a player from the networked player
 * data list. Whenever that list or any ready state changes, UpdatePlayer refreshes the slot's
 * name, ready marker, body model, animation avatar and PlayerValue fields. It hides the slot when
 * no player is connected at that index. The kick button removes that player from both the lobby
 * and the network session. When RoomCamera reports the slot's client as local, the main camera is
 * moved to this slot's camera point.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectPlayer : MonoBehaviour
{
    [SerializeField] private int characterIndex;
    [SerializeField] private GameObject readyUi;
    [SerializeField] private GameObject playerObj;
    [SerializeField] private GameObject characterCamera;
    [SerializeField] private Button B_kick;
    [SerializeField] private TextMeshProUGUI T_PlayerName;
    [SerializeField] private PlayerVisual playerVisual;
    [SerializeField] private PlayerAnimation playerAnimation;
    [SerializeField] private PlayerValue playerValue;

    private void Awake()
    {
        B_kick.onClick.AddListener(() =>
        {
            // The player is looked up when the button is clicked, so the kick targets whoever
            // holds this index at that moment. The lobby is given the player id as a string, while
            // the network session is kicked by client id.
            var kickedPlayerData = GameMultyPlayer.Instance.GetPlayerDataFromPlayerIndex(characterIndex);
            GameLobby.Instance.KickPlayer(kickedPlayerData.playerId.ToString());
            GameMultyPlayer.Instance.KickPlayer(kickedPlayerData.clientId);
        });
    }

    // Start is called before the first frame update
    void Start()
    {
        GameMultyPlayer.Instance.OnPlayerDataNetworkListChanged += GameMultyPlayer_OnPlayersDataNetworkListChanged;
        CharacterSelectReady.instance.OnReadyChanged += CharacterSelectReady_OnReadyChanged;
        UpdatePlayer();
    }

    private void CharacterSelectReady_OnReadyChanged(object sender, EventArgs e)
    {
        UpdatePlayer();
    }

    private void GameMultyPlayer_OnPlayersDataNetworkListChanged(object sender, EventArgs e)
    {
        UpdatePlayer();
    }

    void UpdatePlayer()
    {
        // The connection check comes first because the player data lookup below is only made for
        // occupied indices.
        if (GameMultyPlayer.Instance.IsPlayerIndexConnected(characterIndex))
        {
            PlayerData playerData = GameMultyPlayer.Instance.GetPlayerDataFromPlayerIndex(characterIndex);
            readyUi.SetActive(playerData.isReady);
            
            T_PlayerName.text = playerData.playerName.ToString();
            playerVisual.SetPlayerOutLook(GameMultyPlayer.Instance.GetPlayerOutLook(playerData.bodyId));
            playerAnimation.SetPlayerAvatar(GameMultyPlayer.Instance.GetPlayerAvatar(playerData.bodyId));
            
            // Copies team, name and client id onto the slot's PlayerValue so the preview model
            // carries the same identity as the network data.
            playerValue.playerTeam.Value = playerData.playerTeam;
            playerValue.playerName = playerData.playerName.ToString();
            playerValue.clientId = playerData.clientId;
            
            Show();
        }
        else
        {
            Hide();
        }
    }

    private void Show()
    {
        playerObj.SetActive(true);
        var currentClientId = GameMultyPlayer.Instance.GetPlayerDataFromPlayerIndex(characterIndex).clientId;
        
        if (RoomCamera.instance.IsLocalClient(currentClientId))
        {
            Camera.main.transform.position = characterCamera.transform.position;
            Camera.main.transform.rotation = characterCamera.transform.rotation;
        }
    }
    private void Hide()
    {
        playerObj.SetActive(false);
    }
    private void OnDestroy()
    {
        GameMultyPlayer.Instance.OnPlayerDataNetworkListChanged -= GameMultyPlayer_OnPlayersDataNetworkListChanged;
        CharacterSelectReady.instance.OnReadyChanged -= CharacterSelectReady_OnReadyChanged;
    }
}
