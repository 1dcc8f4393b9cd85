/*
 * Drives a player's first-person view from look input: only the owning client swaps the scene's
 * main camera for this camera and its audio listener. Each frame while movement is allowed, it
 * turns the whole body horizontally and tilts the head vertically. Input arrives through
 * SetRotateInputVector and is held until replaced.
 */
using Unity.Netcode;
using UnityEngine;

public class LocoCameraManager : NetworkBehaviour
{

   [SerializeField] public Transform cameraAnchorPoint;
    Vector2 rotateInput;
    private float cameraRotateX;
    private float cameraRotateY;

    public Camera locoCamera;

    public AudioListener audioListener;

    [SerializeField] private PlayerMovement playerMovement;


    private void Awake() {
        locoCamera = GetComponent<Camera>();
        audioListener = GetComponent<AudioListener>();
        playerMovement = GetComponentInParent<PlayerMovement>();
    }

    void Start()
    {
        // Non-owners skip this, so their camera and listener stay as set in the prefab.
        if(Camera.main != null && IsOwner)
        {
            Camera.main.enabled = false;
            this.locoCamera.enabled = true;
            audioListener.enabled = true;
            GameManager.Instance.localPlayerCam = locoCamera.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsOwner) return;

        if (playerMovement.canMove)
        {
            // Pitch accumulates and is clamped to -90..50 degrees, while yaw is a per-frame delta
            // applied with Rotate. Example: input y of 1, rotationSpeed_V of 2 and deltaTime of
            // 0.02 add 0.4 degrees.
            cameraRotateX = cameraRotateX + (rotateInput.y* Time.deltaTime * playerMovement.rotationSpeed_V * 10f);
            cameraRotateX = Mathf.Clamp(cameraRotateX, -90f, 50f);
            cameraRotateY = rotateInput.x * Time.deltaTime * playerMovement.rotationSpeed_H * 10f;
            playerMovement.WholeBody.transform.Rotate(Vector3.up, cameraRotateY);

            playerMovement.Haed.transform.localRotation = Quaternion.Euler(cameraRotateX, 0f, 0f);
        }

    }

    public void SetRotateInputVector(Vector2 rotateInput)
    {
        this.rotateInput = rotateInput;
    }

    private void OnDestroy()
    {
       
    }
}
