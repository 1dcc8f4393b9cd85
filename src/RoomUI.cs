/*
 * Wires the ready button to CharacterSelectReady's toggle.
 */
using TMPro;
using Unity.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RoomUI : MonoBehaviour
{
    [SerializeField] private Button B_ready;
    private void Awake() {
        B_ready.onClick.AddListener(() => {
            CharacterSelectReady.instance.SetPlayerReady();
        });
    }
}
