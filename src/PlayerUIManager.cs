/*
 * Writes a fixed-size network string into the nickname text label as a regular string.
 */
using TMPro;
using Unity.Collections;
using UnityEngine;

public class PlayerUIManager : MonoBehaviour
{ 
    [Header("Text")]
    [SerializeField] private TextMeshProUGUI T_nickName;
    
    internal void SetNameUI(FixedString64Bytes value)
    {
        T_nickName.text = value.ToString();
    }

}
