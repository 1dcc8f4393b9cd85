/*
 * Turns the room camera to face one of two sides based on the parity of the local client id.
 */
using Unity.Netcode;
using UnityEngine;

public class RoomCamera : NetworkBehaviour
{
    public static RoomCamera instance {get; private set;}
    [SerializeField] private PlayerData playerData;
    private void Awake() {
        instance = this;
    }
    private void Start() {
        SetCameraTransfrom();
    }
    public void SetCameraTransfrom()
    {
        // Even ids, including 0, face 180 degrees; odd ids face 0 degrees. For example, client 3
        // faces 0.
        if (NetworkManager.Singleton.LocalClientId % 2 == 0)
        {
            transform.rotation = Quaternion.Euler(0,180,0);
        }else
        {
            transform.rotation = Quaternion.Euler(0,0,0);
        }
    }
    public bool IsLocalClient(ulong clientId)
    {
        if (clientId == NetworkManager.Singleton.LocalClientId)
        {
            return true;
        }
        return false;
    }
}
