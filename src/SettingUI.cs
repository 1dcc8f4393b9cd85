/*
 * Drives the pause menu and movement settings panels by tweening them in and out, and toggles the
 * cursor through GameUI when that singleton exists. The leave button exits the lobby before
 * loading the start scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingUI : MonoBehaviour
{
    [SerializeField] GameObject pauseList;
    [SerializeField] GameObject moveSettingUI;

    [SerializeField] private Button B_Leave;


    private void Awake()
    {
        B_Leave.onClick.AddListener(() =>
        {

            GameLobby.Instance.LeaveLobby();
            Loader.Load(Loader.Scene.Start);
        });

        // Both panels start active here; later visibility is left to the tween calls.
        pauseList.SetActive(true);
        moveSettingUI.SetActive(true);
    }

    public void ShowPause()
    {
        pauseList.GetComponent<DoTween_Panel>().PanelDoTweenOut();
        if (!GameUI.Instance) { return; }
        GameUI.Instance.EnableCursor();
    }

    public void HidePause()
    {
        var roomUI = FindObjectsOfType<DoTween_RoomUI>();
        pauseList.GetComponent<DoTween_Panel>().PanelUIDoTweenBack();
        foreach (var item in roomUI)
        {
            item.StartDoTween();
        }
        // Without a GameUI instance the room UI tweens still play, but the cursor and movement
        // steps are skipped.
        if (!GameUI.Instance) { return; }
        GameUI.Instance.DisableCursor();
        GameUI.Instance.LocoCharacter.GetComponent<PlayerMovement>().SetCanMove(true);
    }

    public void ShowMoveSetting()
    {
        moveSettingUI.GetComponent<DoTween_Panel>().PanelDoTweenOut();
        if (!GameUI.Instance) { return; }
        GameUI.Instance.EnableCursor();
    }

    public void HideMoveSetting()
    {
        moveSettingUI.GetComponent<DoTween_Panel>().PanelUIDoTweenBack();
    }
}
