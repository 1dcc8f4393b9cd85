using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    [SerializeField] private Animator animator;

    public void SetMoveAnimation(float x, float z)
    {
        animator.SetFloat("Horizontal", x);
        animator.SetFloat("Vertical", z);
    }

    public void SetJump()
    {
        animator.SetBool("Jump", true);
    }

    public void SetLanded()
    {
        animator.SetBool("Jump", false);
    }

    public void SetPlayerAvatar(Avatar avatar)
    {
        animator.avatar = avatar;
    }

    public void SetWin()
    {
        animator.SetTrigger("Win");
    }

    public void SetLose()
    {
        animator.SetTrigger("Lose");
    }

    public void SetApplyRootMotion(bool applyRootMotion)
    {
        animator.applyRootMotion = applyRootMotion;
    }
}
