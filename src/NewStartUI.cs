/*
 * Main menu: Start loads the Lobby scene and Quit closes the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewStartUI : MonoBehaviour
{
    [SerializeField] private Button B_Start;
    [SerializeField] private Button B_Quit;
    private void Awake()
    {
        B_Start.onClick.AddListener(() =>{
            Loader.Load(Loader.Scene.Lobby);
        });
        B_Quit.onClick.AddListener(() =>{
            Application.Quit();
        });
        // Resets time scale to 1 so the menu runs at normal speed even if the previous scene
        // paused time.
        Time.timeScale = 1;
    }
}
