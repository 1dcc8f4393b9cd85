/*
 * Holds a player's networked team and power and applies the collision rule. When this player's
 * controller hits a player of another team, whichever has less power is reset to zero power and
 * respawned, and equal power changes nothing. Only the owner writes power: it drains by one every
 * minusTime seconds on the owner, and resets go through a server RPC to a client RPC that only the
 * owner acts on. Outside the Game scene the power label is hidden and Update does nothing.
 */
using TMPro;
using Unity.Collections;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerValue : NetworkBehaviour
{
    /// <summary>
    /// With default write permission only the server can set the team, which it does in
    /// OnNetworkSpawn from the player data list.
    /// </summary>
    public NetworkVariable<Team> playerTeam = new(Team.TeamA);
    
    
    [SerializeField] private PlayerUIManager playerUI;
    [SerializeField] private PlayerVisual playerVisual;

    public NetworkVariable<float> power = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Owner);
    private PlayerMovement playerMovement;
    
    public TextMeshProUGUI T_Power;

    public float maxPower = 100;

    [SerializeField] float maxFalling;

    [SerializeField] private float minusTime = 10;
    
    public string playerName;
    public ulong clientId;
    public PlayerData playerData {get; private set;}
    
    void Awake()
    {
    }
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "Game")
        {
            // The lookup uses OwnerClientId, so every copy of this object, local or remote, shows
            // its owner's data.
            playerData = GameMultyPlayer.Instance.GetPlayerDataFromClientId(OwnerClientId);
            playerVisual.SetPlayerOutLook(GameMultyPlayer.Instance.GetPlayerOutLook(playerData.bodyId));
            playerMovement = GetComponent<PlayerMovement>();

            name = playerData.playerName.ToString();
            gameObject.name = name;

            if (IsOwner)
            {
                GameManager.Instance.localPlayer = transform;
                foreach (MouseSensitivity mouseSensitivity in FindObjectsOfType<MouseSensitivity>())
                {
                    mouseSensitivity.SetSensitivity(50);
                }
                
            }

            T_Power.gameObject.SetActive(true);
            return;

        }

        T_Power.gameObject.SetActive(false);
    }

    private float countTime;
    void Update()
    {
        if (SceneManager.GetActiveScene().name != "Game")
        {
            return;
        }
        
        // Falling to or below maxFalling respawns the player, but only on the owner, matching the
        // owner-only movement code.
        if (transform.position.y <= maxFalling)
        {
            if (IsOwner)
            {
                playerMovement.SetPlayerTransform();
            }
        }

        if (IsOwner)
        {
            // With minusTime 10, power drops by one about every ten seconds and stops at zero. The
            // timer runs only on the owner.
            if (countTime < minusTime)
            {
                countTime += Time.deltaTime;
            }
            else
            {
                countTime = 0;
                if (power.Value > 0)
                {
                    MinusPower();
                }
            }
        }
        
        T_Power.text = power.Value.ToString();
        // Turns the power label toward the local player's camera so it faces their view.
        T_Power.transform.LookAt(GameManager.Instance.localPlayerCam);
    }
    public override void OnNetworkSpawn()
    {
        if (IsServer)
        {
            playerTeam.Value = GameMultyPlayer.Instance.GetPlayerDataFromClientId(OwnerClientId).playerTeam;
        }
        if (IsOwner)
        {
            playerUI.SetNameUI(GameMultyPlayer.Instance.GetPlayerDataFromClientId(OwnerClientId).playerName);
        }
    }

    public PlayerData GetPlayerData()
    {
        return playerData;
    }

    void OnNickNameChang(FixedString64Bytes oldName, FixedString64Bytes newName)
    {
        Debug.Log($"Player name {oldName} change name to {newName}");
        playerUI.SetNameUI(newName);
    }
    
    public void ReCharge()
    {
        if(!IsOwner) return;
        power.Value = maxPower;
    }
    public void MinusPower()
    {
        power.Value -= 1;
    }
    

    /// <summary>
    /// Any client may call this, because the collision that triggers it is handled on whichever
    /// machine's controller made the hit, including a reset of another player's object.
    /// </summary>
    [ServerRpc(RequireOwnership = false)]
    public void ResetPlayerServerRpc()
    {
        ResetPlayerClientRpc();
    }

    [ClientRpc]
    public void ResetPlayerClientRpc()
    {
        // Only the owner may write power and move its own controller, so every other client
        // ignores the broadcast.
        if (!IsOwner)
        {
            return;
        }
        power.Value = 0;
        playerMovement.SetPlayerTransform();
    }
    
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        PlayerValue enemyPlayer = hit.gameObject.GetComponent<PlayerValue>();
        if(!enemyPlayer) return;
        if(enemyPlayer.playerTeam.Value == playerTeam.Value) return;
        
        // Power 5 against this player's 3 resets this player, 3 against 5 resets the other player,
        // and 4 against 4 does nothing.
        if (enemyPlayer.power.Value > power.Value)
        {
            Debug.Log(enemyPlayer.name + " win");
            ResetPlayerServerRpc();
        }
        else if (enemyPlayer.power.Value < power.Value)
        {
            enemyPlayer.ResetPlayerServerRpc();
        }
    }
}
