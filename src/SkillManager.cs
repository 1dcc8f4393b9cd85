/*
 * Runs a player's skill on every client. The server RPC relays to a client RPC, and each client's
 * UseSkill starts a timed coroutine chosen by the current skill value, which SetSkill assigns.
 * Ninja fades the body's materials out and back in; Clon spawns a walking copy that later
 * dissolves; Faster doubles move speed for a while.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Unity.Netcode;
using UnityEngine;

public class SkillManager : NetworkBehaviour
{
    [SerializeField] private Skill skill;
    [SerializeField] private GameObject body;
    private void Start() {
    }
    [ServerRpc(RequireOwnership = false)]
    public void UseSkillServerRpc()
    {
        UseSkillClientRpc();
    }
    [ClientRpc]
    private void UseSkillClientRpc()
    {
        UseSkill();
    }
    public void UseSkill()
    {
        // A skill value with no matching case does nothing.
        switch(skill)
        {
            case Skill.Ninja:
                StartCoroutine(Skill_Ninja());
                break;
            case Skill.Clon:
                StartCoroutine(Skill_Clon());
                break;
            case Skill.Faster:
                StartCoroutine(Skill_Faster());
                break;
            default:
                break;
        }
    }
    public void SetSkill(Skill skill)
    {
        this.skill = skill;
    }
    #region SKillNinja 
    /// <summary>
    /// Holds the renderers captured at start so RestoreNinja reverses the same set.
    /// </summary>
    List<SkinnedMeshRenderer> renderers = new List<SkinnedMeshRenderer>();
    IEnumerator Skill_Ninja()
    {
        StartNinja();
        yield return new WaitForSeconds(3);
        RestoreNinja();
    }
    private void StartNinja()
    {
        renderers.Clear();
        renderers.AddRange(body.GetComponentsInChildren<SkinnedMeshRenderer>());
        foreach (var meshRenderer in renderers)
        {
            foreach (var material in meshRenderer.materials)
            {
                // Tweens each material's dissolve value to 1 over one second; the return to 0
                // starts three seconds after this begins.
                material.DOFloat(1,"_Dissolve",1);
            }
        }
        // The power text is hidden for the duration so only the faded body remains.
        GetComponent<PlayerValue>().T_Power.gameObject.SetActive(false);
    }
    private void RestoreNinja()
    {
        foreach (var meshRenderer in renderers)
        {
            foreach (var material in meshRenderer.materials)
            {
                material.DOFloat(0,"_Dissolve",1);
            }
        }
        GetComponent<PlayerValue>().T_Power.gameObject.SetActive(true);
    }
    #endregion
    #region SKillClon
    IEnumerator Skill_Clon()
    {
        // Copies the first child of the first child, which is assumed to be the model carrying the
        // Animator and SetSkill.
        var clon = Instantiate(transform.GetChild(0).GetChild(0).gameObject);
        // The copied SetSkill is removed from the clone.
        Destroy(clon.GetComponent<SetSkill>());
        clon.transform.position = body.transform.position;
        clon.transform.rotation = body.transform.rotation;
        
        Animator animator = clon.GetComponent<Animator>();
        // The clone's Animator is switched on, since SetSkill disables it on the model.
        animator.enabled = true;
        // A Vertical value of 1 makes the clone walk forward for three seconds.
        animator.SetFloat("Vertical",1);
        yield return new WaitForSeconds(3);

        List<SkinnedMeshRenderer> meshRenderer = new List<SkinnedMeshRenderer>();
        meshRenderer.AddRange(clon.GetComponentsInChildren<SkinnedMeshRenderer>());
        foreach (var meshRender in meshRenderer)
        {
            meshRender.material.DOFloat(1,"_Dissolve",1);
        }
        // The clone dissolves over one second and is destroyed four seconds after the dissolve
        // starts.
        Destroy(clon,4);
    }
    #endregion 
    #region SKillFast
    IEnumerator Skill_Faster()
    {
        StartFaster();
        yield return new WaitForSeconds(5);
        RestoreFaster();
    }
    private void StartFaster()
    {
        GetComponent<PlayerMovement>().SetMoveSpeed(2f);
    }
    private void RestoreFaster()
    {
        // Sets speed back to 1 instead of to the earlier value, so overlapping uses end at 1.
        GetComponent<PlayerMovement>().SetMoveSpeed(1f);
    }
    #endregion
}
