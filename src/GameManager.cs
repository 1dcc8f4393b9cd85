/*
 * Runs a match scene: it spawns a player object for every connected client once a scene load
 * completes on the server, keeps per-team round scores, and routes the settings sliders to the
 * local player's look speed. A scored round freezes the local player, asks the server to tell
 * every client to unfreeze after three seconds, and loads the Final scene once either team reaches
 * maxScore.
 */
using System;
using Unity.Netcode;
using UnityEngine;
using System.Collections;

public class GameManager : NetworkBehaviour
{
    [Header("Local Player")]
    public Transform localPlayer;
    public Transform localPlayerCam;

    [Header("PlayerPrefab")]
    [SerializeField]private Transform playerPrefab;


    [Header("Score")]
    public int TeamAScore;
    public int TeamBScore;
    public int maxScore = 3;

    [Header("SettingUI")]
    [SerializeField] private MouseSensitivity mouseXSensitivity;
    [SerializeField] private MouseSensitivity mouseYSensitivity;



    public static GameManager Instance { get; private set; }

    public event EventHandler OnScoreChanged;
   


    private void Awake()
    {
        // Assigned unconditionally, so the most recently awoken GameManager is the one other
        // scripts reach.
        Instance = this;
        // With no NetworkManager the Start scene is loaded, but Awake carries on, so the
        // subscriptions below still run.
        if (NetworkManager.Singleton == null)
        {
            Loader.Load(Loader.Scene.Start);
        }


        // Slider changes write straight into the local player's PlayerMovement, so localPlayer
        // must be set before a slider moves.
        mouseXSensitivity.OnMouseSensitivityChanged +=OnMouseXSensitivityChanged;
        mouseYSensitivity.OnMouseSensitivityChanged += OnMouseYSensitivityChanged;
       
        
       
    }
    
    public override void OnNetworkSpawn() {
        if(IsServer){
            // Only the server spawns players, once for each completed scene load event.
            NetworkManager.Singleton.SceneManager.OnLoadEventCompleted += Network_OnLoadEventCompleted;
        }
        
    }

    

    public override void OnDestroy()
    {
        // The network manager outlives this scene: a later Game scene must not run this handler too.
        if (NetworkManager.Singleton != null)
        {
            NetworkManager.Singleton.SceneManager.OnLoadEventCompleted -= Network_OnLoadEventCompleted;
        }
        base.OnDestroy();
    }

    private void Network_OnLoadEventCompleted(string sceneName, UnityEngine.SceneManagement.LoadSceneMode loadSceneMode, System.Collections.Generic.List<ulong> clientsCompleted, System.Collections.Generic.List<ulong> clientsTimedOut) {
        // Each connected client gets a fresh prefab instance as its player object; the true
        // argument makes it be destroyed with the scene.
        foreach(ulong id in NetworkManager.Singleton.ConnectedClientsIds) {
            Transform player = Instantiate(playerPrefab);
            player.GetComponent<NetworkObject>().SpawnAsPlayerObject(id, true);
        }
    }

    /// <summary>
    /// Runs as a coroutine on the calling peer: announces the winner, raises that team's score in
    /// this instance only, freezes and repositions the local player, and triggers the network-wide
    /// restart. Example: at 2 to 1, a TeamA point makes TeamAScore 3, which reaches the default
    /// maxScore of 3, so after the 3-second wait this peer loads Final.
    /// </summary>
    public IEnumerator AddScore(Team team) {
        // Any value other than TeamA takes the TeamB branch.
        if(team == Team.TeamA)
        {
            GameUI.Instance.ShowWinMessage(team.ToString());
            TeamAScore++;
            GameMultyPlayer.Instance.winTeam = Team.TeamA;

            var playerMove = localPlayer.GetComponent<PlayerMovement>();
            playerMove.SetCanMove(false);
            playerMove.SetPlayerTransform();

            ReStartGameServerRpc();
            
        }
        else
        {
            GameUI.Instance.ShowWinMessage(team.ToString());
            TeamBScore++;
            GameMultyPlayer.Instance.winTeam = Team.TeamB;
            var playerMove = localPlayer.GetComponent<PlayerMovement>();
            playerMove.SetCanMove(false);
            playerMove.SetPlayerTransform();
            ReStartGameServerRpc();
        }
        OnScoreChanged?.Invoke(this, EventArgs.Empty);

        yield return new WaitForSeconds(3f);

        if(TeamAScore >= maxScore || TeamBScore >= maxScore)
        {
            Loader.Load(Loader.Scene.Final);
            GameUI.Instance.EnableCursor();
        }
    }
    /// <summary>
    /// RequireOwnership set to false lets any client, not only this object's owner, trigger the
    /// restart.
    /// </summary>
    [ServerRpc(RequireOwnership =false)]
    public void ReStartGameServerRpc()
    {
       ReStartGameClientRpc();
    }

    [ClientRpc]
    private void ReStartGameClientRpc()
    {
        StartCoroutine(ReStartGame());
    }

    /// <summary>
    /// Each client re-enables its own local player's movement 3 seconds after receiving the RPC;
    /// this wait runs alongside the one in AddScore.
    /// </summary>
    IEnumerator ReStartGame()
    {
        yield return new WaitForSeconds(3f);
        localPlayer.GetComponent<PlayerMovement>().SetCanMove(true);
    }
     private void OnMouseXSensitivityChanged(float value)
    {
        localPlayer.GetComponent<PlayerMovement>().rotationSpeed_H = value;
    }
    private void OnMouseYSensitivityChanged(float value)
    {
        localPlayer.GetComponent<PlayerMovement>().rotationSpeed_V = value;
    }


   
}
