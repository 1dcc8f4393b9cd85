/*
 * Receives PlayerInput action callbacks and turns them into state that PlayerMovement reads each
 * frame: a move direction, a held jump flag, and a run flag that changes movement speed. Mouse
 * axes go to the child camera manager every frame. The action map is chosen by scene, so controls
 * are active only in the Game scene. Skill and pause inputs act only for the owner.
 */
using Unity.Netcode;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class Player_Input : NetworkBehaviour
{
    LocoCameraManager locoCameraManager;
    
    PlayerInput playerInput;
    
    

    public PlayerValue playerData;
    PlayerAnimation playerAnimation;
    PlayerMovement playerMovement;

    [SerializeField] SkillManager skillManager;
    
    private enum RunState
    {
        holed,
        Switch
    }

    public Vector2 rotateInput;

    [SerializeField] private RunState runState;

    /// <summary>
    /// 점프 버튼 누르고 있는지
    /// </summary>
    public bool jumpPressed { get; private set; }
    public bool RunPressed { get; private set; }

    /// <summary>
    /// 키보드 움직임
    /// </summary>
    public Vector3 moveDirection = Vector3.zero;
    
    void Awake()
    {
        locoCameraManager = GetComponentInChildren<LocoCameraManager>();
    }

    void Start()
    {
        playerInput = GetComponent<PlayerInput>();
        playerAnimation = GetComponent<PlayerAnimation>();
        playerMovement = GetComponent<PlayerMovement>();
        skillManager = GetComponent<SkillManager>();

        if (SceneManager.GetActiveScene().name == "Game")
        {
            playerInput.SwitchCurrentActionMap("PlayerNomal");
        }
        else
        {
            playerInput.SwitchCurrentActionMap("UnControl");
        }
    }

    void Update()
    {
        rotateInput.x = Input.GetAxis("Mouse X");
        // Y is negated so moving the mouse up gives a negative vertical rotation input.
        rotateInput.y = Input.GetAxis("Mouse Y") * -1;
        locoCameraManager.SetRotateInputVector(rotateInput);
    }
    
    public void SetNomal()
    {
        if (playerInput)
        {
            playerInput.SwitchCurrentActionMap("PlayerNomal");
        }
    }
    #region Input

    public void Move(InputAction.CallbackContext callback)
    {
        Vector2 value = callback.ReadValue<Vector2>();
        // When movement is disabled the stored direction is zeroed, so the player does not keep
        // drifting on the last input.
        if (playerMovement.canMove)
        {
            moveDirection = new Vector3(value.x, 0, value.y);
        }
        else
        {
            moveDirection = Vector3.zero;
        }
    }
    public void Jump(InputAction.CallbackContext callback)
    {
        jumpPressed = callback.performed;
    } 
    public void Run(InputAction.CallbackContext callback)
    {
        // In holed mode running lasts while the button is held; in Switch mode each press start
        // toggles it.
        if (runState == RunState.holed)
        {
            RunPressed = callback.performed;
        }
        else if ( callback.started)
        {
            RunPressed = !RunPressed;
        }

        if (RunPressed)
        {
            // Running uses 1.5 times defaultSpeed, while not running calls SetMoveSpeed with its
            // parameter default of 1.
            playerMovement.SetMoveSpeed(playerMovement.defaultSpeed * 1.5f);
        }
        else
        {
            playerMovement.SetMoveSpeed();
        }
    }     
    public void Skill(InputAction.CallbackContext callback)
    {
        // The skill fires when the button is released, and only the owner asks the server to use
        // it.
        if (callback.canceled)
        {
            if (!IsOwner)
            {
                return;
            }
            skillManager.UseSkillServerRpc();
        }
    }
    public void Esc(InputAction.CallbackContext callback)
    {
        if (callback.performed)
        {
            if(!IsOwner) return;
            GameUI.Instance.settingUI.ShowPause();
            
            playerMovement.SetCanMove(false);
            
            
            
        }
    }
    
    #endregion

}
