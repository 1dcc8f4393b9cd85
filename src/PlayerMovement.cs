/*
 * Owner-only locomotion on a CharacterController. Each frame it checks for ground with a sphere,
 * moves along the Player_Input direction, tilts the Body with sideways input, and applies gravity
 * and jumps through a separate vertical velocity, passing movement and jump state to
 * PlayerAnimation. In the Game scene the owner finds the Power under their team's spawn object and
 * is placed at its spawn point. SetPlayerTransform handles respawns, SetCanMove freezes movement
 * input and SetMoveSpeed sets the running speed.
 */
using Unity.Netcode;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Random = System.Random;

public class PlayerMovement : NetworkBehaviour
{
    Player_Input playerInput;
    Rigidbody rb;

    CharacterController characterController;
    PlayerAnimation playerAnimation;

    PlayerValue playerValue;

    [SerializeField] Power power;
    
    [Header("RotateData")]
    public GameObject Haed; 
    public GameObject Body; 
    public GameObject WholeBody;
    public float rotationSpeed_V = 1f;
    public float rotationSpeed_H = 1f;

    Vector2 rotateInput;
    
    [Header("MoveData")]
    [SerializeField] float CcMoveSpeed = 1f;
    public float rbMoveSpeed = 20f;

    public float defaultSpeed =1;

    Vector3 velocity;
    
    public bool canMove { get; private set; } = false;
    

    [Header("Jump")] public bool isGrounded;  
    [SerializeField]public float gravity = -9.81f;
    public LayerMask groundMask;  
    public float jumpHeight = 3f;  
    public Transform groundCheck;  
    public float groundCheckDistance = 0.1f;
    
    [Header("material")]
    public Material player;
    public Material enemy;

    [Header("Spawn")] 
    public float spawnRange = 3f;
    
    #region Unity
    void Start()
    {
        playerInput = FindObjectOfType<Player_Input>();
        rb = GetComponent<Rigidbody>();
        characterController = GetComponent<CharacterController>();
        playerAnimation = GetComponent<PlayerAnimation>();
        playerValue = GetComponent<PlayerValue>();

        Haed.transform.localRotation = Quaternion.Euler(0,0,0);

        // defaultSpeed keeps the inspector speed so running can scale from it even after
        // SetMoveSpeed has changed CcMoveSpeed.
        defaultSpeed = CcMoveSpeed;

        SetCanMove(true);
        
        if (SceneManager.GetActiveScene().name == "Game")
        {
            if (IsOwner)
            {
                // Spawn objects are found by the team name followed by Spawn, so a team of TeamA
                // looks up the tag TeamASpawn.
                power = GameObject.FindGameObjectWithTag($"{playerValue.playerData.playerTeam}Spawn").GetComponentInChildren<Power>();
                SetPlayerTransform();
            }
        }
    }
    public override void OnNetworkSpawn()
    {
        Debug.Log("PlayerMovement Spawned");
    }
    void Update()
    {
        if(!IsOwner) return;
        GameUI.Instance.LocoCharacter = transform;
        
        isGrounded = Physics.CheckSphere(groundCheck.position, groundCheckDistance, groundMask);
        if (isGrounded && velocity.y < 0)
        {
            // A small negative value instead of zero keeps the controller pressed against the
            // ground, rather than letting gravity build up while standing.
            velocity.y = -2f;
        }

        if (canMove)
        {
            Vector3 move = transform.forward * playerInput.moveDirection.z + transform.right * playerInput.moveDirection.x;
            // The factor of 10 means that at CcMoveSpeed 1, full forward input covers 10 units per
            // second.
            characterController.Move(move * CcMoveSpeed * 10 * Time.deltaTime);

            if (playerInput.moveDirection.x != 0f)
            {
                // With a lerp factor of 1 the result is just the target. So sideways input of 1
                // tilts the body to 50 degrees, and -0.5 tilts it to -25.
                float modifiedY =
                    Mathf.Lerp(Body.transform.rotation.y, 50f * playerInput.moveDirection.x, 1f);
                Body.transform.localEulerAngles = new Vector3(0, modifiedY, 0);
            }
            else
            {
                Body.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        
        playerAnimation.SetMoveAnimation(playerInput.moveDirection.x, playerInput.moveDirection.z);
        
        velocity.y += gravity * Time.deltaTime;
        characterController.Move(velocity * Time.deltaTime);

        if (isGrounded && playerInput.jumpPressed)
        {
            // Launch speed follows v = sqrt(2gh): with jumpHeight 3 and gravity -9.81 this is
            // sqrt(58.86), about 7.67 units per second upward.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
        }

        if ((characterController.collisionFlags & CollisionFlags.Sides) != 0)
        {
            Debug.Log("hit");
        }
         
        
        SetPlayerAnimation(isGrounded);
    }
    #endregion
    
 
    public void SetCanMove(bool NewCanMove)
    {
        canMove = NewCanMove;
    } 
    public void SetPlayerTransform()
    {
        Debug.Log("SetPlayerTransform");
        // An enabled CharacterController keeps its own position and would undo the teleport, so it
        // is switched off around the move.
        characterController.enabled = false;
        Transform Point = power.GetSpawnPosition();
        transform.position = Point.position;
        transform.rotation = Point.rotation;
        characterController.enabled = true;
    }
    
    #region Speed
    public void SetMoveSpeed(float speed = 1f)
    {
        CcMoveSpeed = speed;
        CcMoveSpeed = Mathf.Lerp(CcMoveSpeed, speed, 1f);
    } 
    public float GetMoveSpeed()
    {
        return CcMoveSpeed;
    }
    #endregion
    
    
    void SetPlayerAnimation(bool isGrounded)
    {
        if (playerInput.jumpPressed & isGrounded)
        {
            playerAnimation.SetJump();
        }
        else
        {
            playerAnimation.SetLanded();
        }
    }
}
