/*
 * Debug helper whose button logs each networked player's name, team and number, and which can
 * reset the player's position.
 */
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

public class Test : NetworkBehaviour
{
    [SerializeField] PlayerMovement playerMovement;

    [SerializeField] private Button button;

    private void Start()
    {
        button.onClick.AddListener(LogPlayerData);
    }

    public void LogPlayerData()
    {
        foreach (var item in GameMultyPlayer.Instance.playerDataNetworkList)
        {
            Debug.Log($"Name: {item.playerName}, Team: {item.playerTeam}, Num: {item.playerNum}");

        }
    }

    public void ReSetPlayerPos()
    {
        // Only the owning client repositions; other peers ignore the call.
        if (IsOwner)
        {
            playerMovement.SetPlayerTransform();
        }
    }
}
