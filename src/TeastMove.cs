/*
 * Rigidbody movement driven by Player_Input. Each frame the move direction is turned relative to
 * this object's facing and applied as a force scaled by moveSpeed and frame time.
 */
using UnityEngine;

public class TeastMove : MonoBehaviour
{
    public float moveSpeed = 30;
    public Player_Input input;
    public Rigidbody rb;
    
    void Start()
    {
        input = GetComponent<Player_Input>();
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(input.moveDirection);
        Vector3 move = transform.forward * input.moveDirection.z + transform.right * input.moveDirection.x;
        TestMove(move);
    }

    void TestMove(Vector3 moveDir)
    {
        rb.AddForce(moveDir * moveSpeed * Time.deltaTime); 
    }
}
