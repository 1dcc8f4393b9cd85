/*
 * Shows one avatar slot on the final results screen: ShowPlayer activates the slot, applies the
 * outlook and avatar looked up from playerData.bodyId, and plays a win or lose animation depending
 * on whether the player's team equals GameMultyPlayer.Instance.winTeam.
 */
using Unity.Netcode;
using UnityEngine;

public class FinalPlayer : MonoBehaviour
{
    [SerializeField] private int playerNum;
    [SerializeField] private GameObject playerObj;
    [SerializeField] private PlayerVisual playerVisual;
    [SerializeField] private PlayerAnimation playerAnimation;

    /// <summary>
    /// Filled in by PosManager just before it calls ShowPlayer; both lookups below read it.
    /// </summary>
    public PlayerData playerData;
    // Start is called before the first frame update
    void Start()
    {
    }
    public void ShowPlayer()
    {
        playerObj.SetActive(true);
        SetPlayerOutLook();
        SetPlayerAnimation();
    }

    private void SetPlayerOutLook()
    {
        playerVisual.SetPlayerOutLook(GameMultyPlayer.Instance.GetPlayerOutLook(playerData.bodyId));
    }

    public void SetPlayerAnimation()
    {
        playerAnimation.SetPlayerAvatar(GameMultyPlayer.Instance.GetPlayerAvatar(playerData.bodyId));
        if(playerData.playerTeam == GameMultyPlayer.Instance.winTeam)
            playerAnimation.SetWin();
        else
            playerAnimation.SetLose();
        playerAnimation.SetApplyRootMotion(true);
    }
}
