/*
 * Shows a smoothed frame rate on a label, with rendering paced by vertical sync.
 */
using TMPro;
using UnityEngine;

public class FpsSetting : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI T_FPS;

    private float deltaTime = 0.0f;
    
    private void Start()
    {
        Application.targetFrameRate = -1;
        QualitySettings.vSyncCount = 1;
    }

    void Update()
    {
        // Moves the average 10% toward each new frame time.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
        float fps = 1.0f / deltaTime;
        T_FPS.text = string.Format("FPS: {0:0}", fps); 
    }
}
