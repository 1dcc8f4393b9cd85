/*
 * When this object wakes, it destroys the NetworkManager, GameMultyPlayer and GameLobby objects
 * that are present, so their state does not carry over.
 */
using Unity.Netcode;
using UnityEngine;

public class StartCleanUp : MonoBehaviour
{
    private void Awake() {
        if (NetworkManager.Singleton != null)
            {
            Destroy(NetworkManager.Singleton.gameObject);
            }
            if (GameMultyPlayer.Instance != null)
            { 
                Destroy(GameMultyPlayer.Instance.gameObject);
            }
            if (GameLobby.Instance != null)
            { 
                Destroy(GameLobby.Instance.gameObject);
            }
    }
}
