/*
 * Character-selection button: clicking it sets the local player's body to this button's bodyId and
 * clears their ready flag. Each time the player data list changes, the button for the currently
 * chosen body is enlarged and disabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectButton : MonoBehaviour
{
    [SerializeField] private int bodyId;
    [SerializeField] private Image image;
    private Button button;

    private void Awake()
    {
        button = GetComponent<Button>();

        button.onClick.AddListener(() =>
        {
            GameMultyPlayer.Instance.ChangePlayerBodyId(bodyId);
            CharacterSelectReady.instance.SetPlayerNotReady();
        });
    }

    void Start()
    {
        GameMultyPlayer.Instance.OnPlayerDataNetworkListChanged += GameMultyPlayer_OnPlayerDataNetworkListChanged;
        
        UpdateIsSelected();
    }

    private void GameMultyPlayer_OnPlayerDataNetworkListChanged(object sender, EventArgs e)
    {
        UpdateIsSelected();
    }

    void UpdateIsSelected()
    {
        // Only buttons whose bodyId matches the local player's are scaled to 1.5 and made
        // non-interactive, so the same body cannot be picked again. All other buttons go back to
        // scale 1 and become clickable.
        if (GameMultyPlayer.Instance.GetPlayerData().bodyId == bodyId)
        {
            transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            GetComponent<Button>().interactable = false;
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
            GetComponent<Button>().interactable = true;
        }
    }
    private void OnDestroy()
    {
        GameMultyPlayer.Instance.OnPlayerDataNetworkListChanged -= GameMultyPlayer_OnPlayerDataNetworkListChanged;
    }
}
