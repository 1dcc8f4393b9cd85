/*
 * Keeps a slider and a text field in sync for one sensitivity value and raises an event when it
 * changes. Slider moves rewrite the field text, while a committed field entry is parsed, clamped
 * and pushed into the slider.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MouseSensitivity : MonoBehaviour
{
    [SerializeField] private Slider slider;
    [SerializeField] private float sensitivity = 20f;
    [SerializeField] private TMP_InputField inputField;

    public event Action<float> OnMouseSensitivityChanged;

    private void Start()
    {
        Initialize();
        inputField.onEndEdit.AddListener(OnInputFieldValueChanged);
        slider.onValueChanged.AddListener(OnSliderValueChanged);
    }

    void Initialize()
    {
        // Runs before this class attaches its listeners, so neither of its handlers runs for these
        // initial values.
        slider.value = sensitivity;
        inputField.text = sensitivity.ToString("0.0");
    }

    /// <summary>
    /// 設定滑鼠靈敏度，預設50
    /// </summary>
    /// <param name="value"></param>
    public void SetSensitivity(float value = 50)
    {
        sensitivity = value;
        OnMouseSensitivityChanged?.Invoke(sensitivity);
    }

    private void OnSliderValueChanged(float value)
    {
        inputField.text = value.ToString("0.0");
        SetSensitivity(value);
    }

    private void OnInputFieldValueChanged(string input)
    {
        if (float.TryParse(input, out float value))
        {
            // Out-of-range entries snap to the slider bounds; 500 with a 0–100 slider becomes 100.
            value = Mathf.Clamp(value, slider.minValue, slider.maxValue);
            slider.value = value;
            SetSensitivity(value);
        }
        else
        {
            Debug.Log("輸入無效");
        }
    }
}
