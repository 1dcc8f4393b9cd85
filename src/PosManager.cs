/*
 * Lays out the final results scene: the winning team's group is moved to the win position, then
 * each entry in the networked player list fills the next free FinalPlayer slot of its team.
 */
using System.Collections.Generic;
using Unity.Netcode;
using UnityEngine;

public class PosManager : MonoBehaviour
{
    public static PosManager instance { get; private set; }

    [SerializeField]Transform winTransform;
    [SerializeField]Transform TeamA;
    [SerializeField]Transform TeamB;

    [SerializeField]List<FinalPlayer> TeamAPlayer;
    [SerializeField]List<FinalPlayer> TeamBPlayer;

    void Awake()
    {
        instance = this;
        // Opened without a network session, the scene falls back to the Lobby.
        if (NetworkManager.Singleton == null)
        {
            Loader.Load(Loader.Scene.Lobby);
            return;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // A winTeam of TeamA moves TeamA to the win position; any other value moves TeamB.
        if(GameMultyPlayer.Instance.winTeam == Team.TeamA)
        {
            TeamA.position = winTransform.position;
        }
        else
        {
            TeamB.position = winTransform.position;
        }
        SetFinalPlayer();
    }

    private void SetFinalPlayer()
    {
        // Any team other than TeamA is placed in TeamB's slots.
        foreach(PlayerData playerData in GameMultyPlayer.Instance.playerDataNetworkList)
        {
            if(playerData.playerTeam == Team.TeamA)
            {
                // Slot lists are consumed front to back and each used slot is removed, so every
                // team needs at least as many slots as it has players.
                TeamAPlayer[0].playerData = playerData;
                TeamAPlayer[0].ShowPlayer();
                TeamAPlayer.Remove(TeamAPlayer[0]);
                continue;
            }
            else
            {
                TeamBPlayer[0].playerData = playerData;
                TeamBPlayer[0].ShowPlayer();
                TeamBPlayer.Remove(TeamBPlayer[0]);
            }
        }
    }
}
