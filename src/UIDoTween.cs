/*
 * Unity lifecycle methods are empty, so attaching this has no effect.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIDoTween : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {

    }
}
