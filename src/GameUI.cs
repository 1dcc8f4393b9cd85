using System.Collections;
using TMPro;
using UnityEngine;

public class GameUI : MonoBehaviour
{
    public static GameUI Instance { get; private set; }

    public SettingUI settingUI;
    public Transform LocoCharacter;
    [SerializeField] private TextMeshProUGUI T_WinMessage;

    private void Awake()
    {
        Instance = this;
        T_WinMessage.gameObject.SetActive(false);
    }

    private void Start()
    {
        DisableCursor();
    }

    public void ShowWinMessage(string team)
    {
        T_WinMessage.text = $"{team} Win";
        T_WinMessage.gameObject.SetActive(true);
        StartCoroutine(HideWinMessage());
    }

    private IEnumerator HideWinMessage()
    {
        yield return new WaitForSeconds(3f);
        T_WinMessage.gameObject.SetActive(false);
    }

    public void EnableCursor()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    public void DisableCursor()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
}
